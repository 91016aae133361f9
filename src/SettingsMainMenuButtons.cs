/*
 * Makes one pause-menu button respond to confirm input. While its SettingButtonEnabler is enabled,
 * the pad jump button or Return triggers DoButton. Back and Resume buttons also respond to
 * joystick button 1 or Escape whether or not they are selected. DoButton plays the confirm sound
 * and then either calls GameManager.TogglePauseStase or asks SettingsMenuExplorer to switch
 * submenu. It then turns this button's enabler off so the old selection stops responding.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMainMenuButtons : MonoBehaviour {

	public ButtonType buttonTYpe;

	public SettingsMenuExplorer menuExplorer;

	//Component Refereneces
	SettingButtonEnabler enabler;
	
	void OnEnable () {
		// Update reads enabler every frame, so this object must carry a SettingButtonEnabler.
		enabler = GetComponent<SettingButtonEnabler>(); 
	}

	void Update () {
		if(enabler.enabled) {
			if(Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return)) {
				DoButton ();
			}
		}
		// This check is not gated by the enabler, so every active Back or Resume button fires on
		// the same key release.
		if(buttonTYpe == ButtonType.Back || buttonTYpe == ButtonType.Resume) {
			if(Input.GetKeyUp(KeyCode.JoystickButton1) || Input.GetKeyUp(KeyCode.Escape)) {
				DoButton ();
			}
		}
	}

	public void DoButton () {
		menuExplorer.PlayMoveTwo();
		if(buttonTYpe == ButtonType.Resume) {
			// Resume does nothing while the first controller submenu entry is active.
			if(!menuExplorer.consoleControllerMenuObj[0].activeSelf) {
				enabler.enabled = false;
				GameManager.TogglePauseStase();
			}
		} else if(buttonTYpe == ButtonType.Restart) {
			menuExplorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Restart);
			enabler.enabled = false;
		} else if(buttonTYpe == ButtonType.Controller) {
			menuExplorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Controller);
			enabler.enabled = false;
		} else if(buttonTYpe == ButtonType.Video) {
			menuExplorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Video);
			enabler.enabled = false;
		} else if(buttonTYpe == ButtonType.Back) {
			menuExplorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Main);
			enabler.enabled = false;
		} else if(buttonTYpe == ButtonType.Exit) {
			menuExplorer.SetCurrentMenu(SettingsMenuExplorer.CurrentMenu.Exit);
			enabler.enabled = false;
		}
	}

	/// <summary>
	/// The order must match how buttons are assigned in the inspector, which stores the value as an
	/// index.
	/// </summary>
	public enum ButtonType {Resume, Restart, Controller, Video, Back, Exit};
} //Main component closure
