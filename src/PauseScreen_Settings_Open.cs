using UnityEngine;

public class PauseScreen_Settings_Open : MonoBehaviour
{
    public GameObject PauseUI_Main;
    public GameObject PauseUI_Settings;
    public GameObject PauseUI_Settings_XboxPS4;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SettingsButton_Open() {
        // Xbox One and PS4 get the gamepad settings panel; every other platform gets
        // PauseUI_Settings. The main pause panel is hidden either way.
        if( (Application.platform == RuntimePlatform.XboxOne) || (Application.platform == RuntimePlatform.PS4) ) {
            PauseUI_Main.SetActive( false );
            PauseUI_Settings_XboxPS4.SetActive( true );
        } else {
            PauseUI_Main.SetActive( false );
            PauseUI_Settings.SetActive( true );
        }
    }
}
