/*
 * Shows the back-button prompt that fits the platform and input device, and on platforms other
 * than Xbox One, Switch and PS4 returns from this screen to the main menu when Escape or joystick
 * button 1 is released. Start picks the icon once, so a joystick plugged in later does not change
 * it. Update polls the keys each frame and calls ResetPosition_End, which activates the main menu
 * and deactivates this screen.
 */
using UnityEngine;

public class Extra_Back : MonoBehaviour {

    public GameObject mainMenu;

    [Space]
    public GameObject backIconPC;
    public GameObject backIconXbox;
    public GameObject backIconPS4;
    public GameObject backIconSwitch;

    void Start()
    {
        // Exactly one icon ends up active per platform; a connected joystick on other platforms
        // shows the Xbox icon, and with none the PC icon.
        if (Application.platform == RuntimePlatform.XboxOne)
        {
            backIconXbox.SetActive(true);
            backIconPC.SetActive(false);
            backIconPS4.SetActive(false);
            backIconSwitch.SetActive(false);
        }
        else if (Application.platform == RuntimePlatform.Switch)
        {
            backIconSwitch.SetActive(true);
            backIconPC.SetActive(false);
            backIconXbox.SetActive(false);
            backIconPS4.SetActive(false);
        }
        else if (Application.platform == RuntimePlatform.PS4)
        {
            backIconPS4.SetActive(true);
            backIconPC.SetActive(false);
            backIconXbox.SetActive(false);
            backIconSwitch.SetActive(false);
        }
        else if(string.Concat(Input.GetJoystickNames()).Length > 0)
        {
            backIconXbox.SetActive(true);
            backIconPC.SetActive(false);
            backIconPS4.SetActive(false);
            backIconSwitch.SetActive(false);
        }
        else
        {
            backIconPC.SetActive(true);
            backIconXbox.SetActive(false);
            backIconPS4.SetActive(false);
            backIconSwitch.SetActive(false);
        }
    }

    void Update()
    {
        // Consoles skip the key polling entirely, so on them this screen closes only through a
        // direct call to ResetPosition_End.
        if (Application.platform == RuntimePlatform.XboxOne)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.Switch)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.PS4)
        {
            return;
        }
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.JoystickButton1))
        {
            ResetPosition_End();
        }
    }

    public void ResetPosition_End()
    {
        mainMenu.SetActive(true);
        gameObject.SetActive(false);
    }
}
