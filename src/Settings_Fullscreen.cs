/*
 * Toggles fullscreen through FullScreenManger.fullscreenModeInt and labels the row. UpdateText
 * reports Screen.fullScreen as it is. After a toggle, UpdateTextToggle prints the opposite of that
 * reading, treating the request as not yet applied in the current frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_FullScreen : MonoBehaviour {

	public SettingsMenuExplorer menuExplorer;
	public MainMenuExplorer menuExplorerMain;

	public FullScreenManger fullScreenMngr;
	public Text fullScreenText;
	
	bool moved;

	//Private
	SettingButtonEnabler enabler;

	void Start () {

		if(enabler == null)
		{
			enabler = GetComponent<SettingButtonEnabler>();
		}

		UpdateText();
	}

	void OnEnable () {

		if(enabler == null)
		{
			enabler = GetComponent<SettingButtonEnabler>();
		}

		UpdateText();
	}

	public void UpdateText(){

		var isFullScreen = Screen.fullScreen;
		
		if(isFullScreen == false)
		{
			fullScreenText.text = "DISABLED";
		}
		
		if(isFullScreen == true)
		{
			fullScreenText.text = "ENABLED";
		}

	}

	/// <summary>
	/// Inverted on purpose: if Screen.fullScreen still reads true right after a toggle, the label
	/// shows DISABLED.
	/// </summary>
	public void UpdateTextToggle(){
		
		var isFullScreen = Screen.fullScreen;
		
		if(isFullScreen == false)
		{
			fullScreenText.text = "ENABLED";
		}
		
		if(isFullScreen == true)
		{
			fullScreenText.text = "DISABLED";
		}
		
	}


	void Update () {
		
		if(enabler.enabled)
		{

			if(Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") ==0)
			{


				//Button Enabler
				if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{

					// Flips 1 to 0 and 0 to 1; any other value is left as it is, and
					// ToggleFullScreen still runs.
					if(fullScreenMngr.fullscreenModeInt == 1)
					{
						fullScreenMngr.fullscreenModeInt = 0;

					} else if (fullScreenMngr.fullscreenModeInt == 0)
					{
						fullScreenMngr.fullscreenModeInt = 1;
					}


					//Set the FullScreen
					fullScreenMngr.ToggleFullScreen();
					
					//play audio if explorer is not null
					if(menuExplorer != null){
						menuExplorer.PlayMoveTwo();
					}
					
					//play audio if explorer is not null - For main menu.
					if(menuExplorerMain != null){
						menuExplorerMain.PlayMoveTwo();
					}

					UpdateTextToggle();

				}

			}

		}

	}
	
	
}
