/*
 * Handles the main menu's Quit button: a released confirm key asks MainMenuExplorer for its Quit
 * menu, then turns off the enabler so Update stops listening until something re-enables it.
 */
using UnityEngine;

public class MainMenu_Quit : MonoBehaviour {

    public MainMenuExplorer menuExplorer;

    private SettingButtonEnabler enabler;

    private void OnEnable()
    {
        enabler = GetComponent<SettingButtonEnabler>();
    }

    void Update () {
        if (enabler.enabled)
        {
            if (Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return))
            {
                DoButton();
            }
        }
	}

    private void DoButton()
    {
        menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Quit);
        enabler.enabled = false;
    }
}
