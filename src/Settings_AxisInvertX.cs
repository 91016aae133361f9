/*
 * Toggles horizontal look inversion through AxisInvertManager and labels the row from
 * GameManager.horAxisMult: 1 shows DISABLED, -1 shows ENABLED.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_AxisInvertX : MonoBehaviour {

	public SettingsMenuExplorer menuExplorer;
	public MainMenuExplorer menuExplorerMain;

	public AxisInvertManager axisManager;
	public Text axisText;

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

	void Update () {

		if(enabler.enabled)
		{
			
			if(Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical")== 0)
			{
				
				// GetKeyUp fires once per release, so holding the key toggles the setting only
				// once.
				if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					DoButton();
				}
			}
		}

	}

	/// <summary>
	/// Public, so other code can trigger the same toggle, sound and relabel as the confirm key.
	/// </summary>
	public void DoButton(){

		axisManager.ToggleInverHorAxis();
		
		//play audio if explorer is not null
		if(menuExplorer != null){
			menuExplorer.PlayMoveTwo();
		}
		
		//play audio if explorer is not null - For main menu.
		if(menuExplorerMain != null){
			menuExplorerMain.PlayMoveTwo();
		}
		
		UpdateText();
		
	}

	/// <summary>
	/// Any multiplier other than 1 or -1 leaves the label unchanged.
	/// </summary>
	public void UpdateText(){
		//Set the text
		if(GameManager.horAxisMult == 1){
			axisText.text = "DISABLED";
		} else if (GameManager.horAxisMult == -1) {
			axisText.text = "ENABLED";
		}
	}

}
