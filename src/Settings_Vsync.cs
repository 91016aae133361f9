using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads and steps the vsync setting through VsyncManager, and only while this row's
/// SettingButtonEnabler is enabled or its selection screen marks it selected.
/// </summary>
public class Settings_Vsync : MonoBehaviour {

	public SettingsMenuExplorer menuExplorer;
	public MainMenuExplorer menuExplorerMain;

	public VsyncManager vsyncMngr;
	public Text vsyncMngrText;

	[HideInInspector]public bool selected;
	bool moved;

	//Component refereneces
	SettingButtonEnabler enabler;

	void Start () {
		if(enabler == null) { enabler = GetComponent<SettingButtonEnabler>(); }

		UpdateText();
	}

	void OnEnable () {
		if(enabler == null) { enabler = GetComponent<SettingButtonEnabler>(); }

		UpdateText();
	}

	/// <summary>
	/// Only vSyncCount values 0 and 1 are mapped, so any other count leaves the previous text in
	/// place.
	/// </summary>
	public void UpdateText () {
		switch(QualitySettings.vSyncCount) {
			case 0:
				vsyncMngrText.text = "DISABLED";
				break;
			case 1:
				vsyncMngrText.text = "ENABLED";
				break;
		}
	}

	void Update () {
		if(enabler.enabled || selected) {
			// A left stick or D-pad press counts only while both vertical axes are at zero.
			if((Input.GetAxisRaw("Horizontal") < 0  || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0) {
				if(!moved) {
					moved = true;
					if(menuExplorer != null) { menuExplorer.PlayMoveTwo (); }
					if(menuExplorerMain != null) { menuExplorerMain.PlayMoveTwo (); }
					vsyncMngr.vsyncInt--;
					// The clamp keeps vsyncInt at 0 or 1, so repeated presses past either end only
					// replay the sound.
					vsyncMngr.vsyncInt = Mathf.Clamp(vsyncMngr.vsyncInt, 0, 1);
					vsyncMngr.SetVsync();
					UpdateText();
				}
			} else if((Input.GetAxisRaw("Horizontal") > 0  || Input.GetAxisRaw("DPad_X") > 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0) {
				if(!moved) {
					moved = true;
					if(menuExplorer != null) { menuExplorer.PlayMoveTwo (); }
					if(menuExplorerMain != null) { menuExplorerMain.PlayMoveTwo (); }
					vsyncMngr.vsyncInt++;
					vsyncMngr.vsyncInt = Mathf.Clamp(vsyncMngr.vsyncInt, 0, 1);
					vsyncMngr.SetVsync();
					UpdateText();
				}
			} else if(Input.GetAxisRaw("Horizontal") == 0  && Input.GetAxisRaw("DPad_X") == 0 && moved) {
				moved = false;
			}
		}
	}
} //Main component closure
