/*
 * Toggles motion blur when Return or the pad jump button is released while no movement axis is
 * held. After the toggle it plays the move sound and relabels from blurMngr.blurInt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_MotionBlur : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public MotionBloorManager blurMngr;

    public Text motionBlurSettText;

    [HideInInspector]
    public bool selected;

    SettingButtonEnabler enabler;

    bool moved;

    void Start()
    {
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Fetch and print text fields
        UpdateText();
    }

    void OnEnable()
    {
        // Enabler
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Update Text
        UpdateText();
    }

    public void UpdateText()
    {
        // Only 0 and 1 have labels. Any other value leaves the previous text in place.
        switch (blurMngr.blurInt)
        {
            case 0:
                motionBlurSettText.text = "DISABLED";
                break;

            case 1:
                motionBlurSettText.text = "ENABLED";
                break;
        }
    }

    void Update()
    {
        if (enabler.enabled || selected)
        {
            // Requiring both raw axes at rest stops a confirm press made while steering through
            // the menu from also toggling this row.
            if (Input.GetAxisRaw("Horizontal") == 0  && Input.GetAxisRaw("Vertical") == 0)
            {
                // GetKeyUp is true only on the release frame, so holding the key toggles once and
                // no latch is needed.
                if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
                {
                    blurMngr.ToggleBlur();

                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    UpdateText();
                }
            }
        }
    }


}
