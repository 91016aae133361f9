/*
 * Shows and toggles anisotropic filtering. A confirm press while both axes are centred calls the
 * manager, plays a menu sound and relabels the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_Anisotropic : MonoBehaviour {

	public SettingsMenuExplorer menuExplorer;
	public MainMenuExplorer menuExplorerMain;

	public AnisotropicManager anisoMngr;
	public Text anisoText;
	[HideInInspector]
	public bool selected;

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

		// Enable (per texture) and ForceEnable both show as enabled.
		if(QualitySettings.anisotropicFiltering == AnisotropicFiltering.Disable)
		{
			anisoText.text = "DISABLED";
		}
		
		if(QualitySettings.anisotropicFiltering != AnisotropicFiltering.Disable)
		{
			anisoText.text = "ENABLED";
		}

	}

	void Update () {
		
		// selected lets other code activate this row without the enabler flag.
		if(enabler.enabled || selected)
		{

			// Confirm only counts while both axes rest, so a key release during navigation does
			// not toggle the setting.
			if(Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical")== 0)
			{
				
				if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					anisoMngr.ToggleAniso();
					
					//play audio if explorer is not null
					if(menuExplorer != null)
					{
						menuExplorer.PlayMoveTwo();
					}
					
					//play audio if explorer is not null - For main menu.
					if(menuExplorerMain != null)
					{
						menuExplorerMain.PlayMoveTwo();
					}
					
					// The label is read back from QualitySettings rather than the manager, so it
					// shows the state actually applied.
					UpdateText();
				}
			}
		}


	}
}
