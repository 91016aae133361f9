/*
 * Handles the main menu's Credits button: while interaction is allowed and this button's enabler
 * is on, releasing the jump pad button or Return shows the credits object and hides the main menu.
 */
using UnityEngine;

public class MainMenu_Credits : MonoBehaviour {

    public GameObject mainMenu;
    public GameObject credits;

    private SettingButtonEnabler enabler;

    private void OnEnable()
    {
        enabler = GetComponent<SettingButtonEnabler>();
    }
    void Update () {
        if (!MainMenuExplorer.canInteract)
        {
            return;
        }
        if (enabler.enabled)
        {
            if (Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return))
            {
                DetectAndroidTV.buttonPressed = true;
                DoButton();
            }
        }
	}

    public void DoButton()
    {
        credits.SetActive(true);
        mainMenu.SetActive(false);
    }
}
