/*
 * Drives one entry in a grid of unlockable items: it shows a locked or unlocked sprite from a
 * saved flag, greys itself out unless selected, and opens its linked object on confirm.
 * Extra_Selector turns this entry's SettingButtonEnabler on when it is highlighted and calls
 * SelectDreaMini or DeselectDreaMini. Update acts only while that enabler is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Extra_SelectDreaMini : MonoBehaviour {

    [Space]
    public bool first;

    [Space]
    public Sprite lockedSprite;

    [Space]
    public GameObject currentDreaMini;

    [HideInInspector]
    public Image _image;
    [HideInInspector]
    public Material _mat;
    [HideInInspector]
    public bool unlocked;
    private Sprite unlockedSprite;
    private SettingButtonEnabler enabler;
    [Space]
    public string varName = "keyDreaMini0";

    void Start()
    {
        if (enabler == null)
        {
            enabler = GetComponent<SettingButtonEnabler>();
        }
        if (_image == null)
        {
            _image = GetComponent<Image>();
        }
        if (_mat == null)
        {
            // Works on a copy of the material, so setting _GrayscaleAmount greys only this image
            // and not every image sharing the original.
            _mat = Instantiate(_image.material);
        }
        if (!first)
        {
            _mat.SetFloat("_GrayscaleAmount", 1);
        }
        _image.material = _mat;

        // Captures the sprite assigned in the scene before it can be replaced by lockedSprite.
        if (unlockedSprite == null)
        {
            unlockedSprite = _image.sprite;
        }

        if (!Application.isEditor)
        {
            if (PlayerPrefs.HasKey(varName))
            {
                // A stored 1 unlocks and a stored 0 locks; any other stored value leaves the
                // sprite and unlocked as they were.
                switch (PlayerPrefs.GetInt(varName))
                {
                    case 0:
                        _image.sprite = lockedSprite;
                        unlocked = false;
                        break;
                    case 1:
                        _image.sprite = unlockedSprite;
                        unlocked = true;
                        break;
                }
            }
            else
            {
                _image.sprite = lockedSprite;
                unlocked = false;
            }
        }
        else
        {
            _image.sprite = unlockedSprite;
            unlocked = true;
        }
    }

    void Update()
    {
        if (!enabler.enabled)
        {
            return;
        }

        // Confirm counts only while every movement axis is at rest, so a release during navigation
        // does not open the item.
        if (Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("Shield_Hor") == 0 && Input.GetAxisRaw("Shield_Ver") == 0)
        {
            if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0))
            {
               OpenDreaMini();
            }
        }
    }

    public void SelectDreaMini()
    {
        _mat.SetFloat("_GrayscaleAmount", 0);
    }

    public void DeselectDreaMini()
    {
        _mat.SetFloat("_GrayscaleAmount", 1);
    }

    public void OpenDreaMini()
    {
        // Builds require the item to be unlocked, while in the editor the lock is ignored.
        if (!Application.isEditor)
        {
            if (!currentDreaMini.activeSelf && unlocked)
            {
                currentDreaMini.SetActive(true);
            }
        }
        else
        {
            if (!currentDreaMini.activeSelf)
            {
                currentDreaMini.SetActive(true);
            }
        }
    }
}
