/*
 * Handles the main menu's Settings button: while interaction is allowed and its enabler is on, a
 * released confirm key opens the main settings menu, then disables the enabler so further releases
 * are ignored.
 */
using UnityEngine;

public class MainMenu_Settings : MonoBehaviour {

    public MainMenuExplorer menuExplorer;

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
        menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.SettingsMain);
        enabler.enabled = false;
    }
}
