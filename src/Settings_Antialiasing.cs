using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Antialiasing row: left and right step through six presets (0..5) and apply each one straight
/// away.
/// </summary>
public class Settings_Antialiasing : MonoBehaviour {

	public SettingsMenuExplorer menuExplorer;
	public MainMenuExplorer menuExplorerMain;

	public AntialiasingManager antiaMngr;
	public Text antiaMngrText;
	[HideInInspector]
	public bool selected;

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
		//Set the text
		if(antiaMngr.aliasingInt == 0){
			antiaMngrText.text = "DISABLED";
		}
		
		if(antiaMngr.aliasingInt == 1){
			antiaMngrText.text = "EXTREME PERFORMANCE";
		}
		
		if(antiaMngr.aliasingInt == 2){
			antiaMngrText.text = "PERFORMANCE";
		}
		
		if(antiaMngr.aliasingInt == 3){
			antiaMngrText.text = "DEFAULT";
		}
		
		if(antiaMngr.aliasingInt == 4){
			antiaMngrText.text = "QUALITY";
		}
		
		if(antiaMngr.aliasingInt == 5){
			antiaMngrText.text = "EXTREME QUALITY";
		}
	}

	void Update () {
	
		if(enabler.enabled || selected)
		{

			// Both "Horizontal" and DPad_X step only while the vertical axes are centred.
			if((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X")<0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
			{
				// moved allows one step per push; it resets only when both horizontal axes return
				// to 0.
				if (moved == false)
				{
					moved = true;
					
					//play audio if explorer is not null
					if(menuExplorer != null){
						menuExplorer.PlayMoveTwo();
					}
					
					//play audio if explorer is not null - For main menu.
					if(menuExplorerMain != null){
						menuExplorerMain.PlayMoveTwo();
					}
					
					antiaMngr.aliasingInt--;
					// Clamp keeps the preset within 0..5, e.g. left at 0 stays at 0 but still
					// plays the sound and reapplies.
					antiaMngr.aliasingInt = Mathf.Clamp(antiaMngr.aliasingInt, 0, 5);
					
					//Set the ani
					antiaMngr.SetAntialiasing();
					
					UpdateText();
					
				}
				
			} else if ((Input.GetAxisRaw("Horizontal") > 0 || Input.GetAxisRaw("DPad_X")>0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
			{
				if (moved == false)
				{
					moved = true;
					
					//play audio if explorer is not null
					if(menuExplorer != null){
						menuExplorer.PlayMoveTwo();
					}
					
					//play audio if explorer is not null - For main menu.
					if(menuExplorerMain != null){
						menuExplorerMain.PlayMoveTwo();
					}
					
					antiaMngr.aliasingInt++;
					antiaMngr.aliasingInt = Mathf.Clamp(antiaMngr.aliasingInt, 0, 5);
					
					//Set the ani
					antiaMngr.SetAntialiasing();
					
					UpdateText();
				}
				
			} else if(Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("DPad_X") == 0 && moved)
			{
				moved = false;
			}

		}

	}

}
