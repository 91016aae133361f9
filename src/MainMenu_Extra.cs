/*
 * Handles the main menu's Extras button: while MainMenuExplorer allows interaction and this
 * button's enabler is on, releasing the jump pad button or Return activates the extras screen and
 * deactivates the main menu.
 */
using UnityEngine;

public class MainMenu_Extra : MonoBehaviour {

    public MainMenuExplorer menuExplorer;
    [Space]
    public GameObject mainMenu;
    public GameObject extra;

    private SettingButtonEnabler enabler;

    private void OnEnable()
    {
        enabler = GetComponent<SettingButtonEnabler>();
    }

    void Update()
    {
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
        extra.SetActive(true);
        mainMenu.SetActive(false);
    }
}
