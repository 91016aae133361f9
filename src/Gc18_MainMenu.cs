/*
 * Moves a highlight through mainMenuObj with vertical input and stops at both ends instead of
 * wrapping. The selected entry gets a red Outline and an enabled SettingButtonEnabler; every other
 * entry gets black and a disabled one. GC18_NewGame reads that enabled flag to decide whether to
 * react to confirm input.
 */
using UnityEngine;
using UnityEngine.UI;

public class GC18_MainMenu : MonoBehaviour
{
    /// <summary>
    /// The default of 0 means Start highlights the first entry.
    /// </summary>
    int menuPosition;

    public GameObject[] mainMenuObj;

    [Space]
    public AudioClip moveMenuFx;

    bool moved;
    AudioSource sourceMove;

    // Use this for initialization
	void Start ()
    {
        sourceMove = GetComponent<AudioSource>();	
        HighlightSelection();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetAxisRaw("Vertical") < 0 && Input.GetAxisRaw("Horizontal") == 0)
        {
            if (!moved)
            {
                moved = true;
                sourceMove.PlayOneShot(moveMenuFx);
                menuPosition++;
                // The clamp keeps the index in range: with 3 entries, pressing down at 2 gives 3,
                // which is clamped back to 2.
                menuPosition = Mathf.Clamp(menuPosition, 0, mainMenuObj.Length - 1);
                HighlightSelection();
            }
        }

        else if (Input.GetAxisRaw("Vertical") > 0 && Input.GetAxisRaw("Horizontal") == 0)
        {
            if (!moved)
            {
                moved = true;
                sourceMove.PlayOneShot(moveMenuFx);
                menuPosition--;
                menuPosition = Mathf.Clamp(menuPosition, 0, mainMenuObj.Length - 1);
                HighlightSelection();
            }
        }

        else if (Input.GetAxisRaw("Vertical") == 0 && moved)
        {
            moved = false;
        }
	}

    void HighlightSelection()
    {
        // Every entry needs both an Outline and a SettingButtonEnabler, because each is fetched
        // and used without a null check.
        for(int i = 0; i < mainMenuObj.Length; i ++)
        {
            if(i == menuPosition)
            {
                mainMenuObj[i].GetComponent<Outline>().effectColor = Color.red;
                mainMenuObj[i].GetComponent<SettingButtonEnabler>().enabled = true;
            }
            else
            {
                mainMenuObj[i].GetComponent<Outline>().effectColor = Color.black;
                mainMenuObj[i].GetComponent<SettingButtonEnabler>().enabled = false;
            }
        }
    }
}
