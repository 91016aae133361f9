using UnityEngine;

/// <summary>
/// Reset button for control settings: resets through SaveManager, then refreshes each linked option
/// label.
/// </summary>
public class Reset_Controller : MonoBehaviour {

	public SaveManager _saveManager;
	[Space]
	public Settings_SensPad sensPad;
	public Settings_SensMouse sensMouse;
	public Settings_AxisInvertX axisInvX;
	public Settings_AxisInvertY axisInvY;

	//Private
	SettingButtonEnabler enabler;
	
	void Start () {
		
		if(enabler == null)
		{
			enabler = GetComponent<SettingButtonEnabler>();
		}
		
	}

	void OnEnable () {

		if(enabler == null)
		{
			enabler = GetComponent<SettingButtonEnabler>();
		}

	}

	void Update () {

		// Reacts only while its SettingButtonEnabler is set, so just the highlighted menu row
		// responds.
		if(enabler.enabled)
		{

			//If the Hor and Ver is at 0
			if(Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
			{

				//Button Enter
				if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					//Calls save manager to reset the controls
					_saveManager.ResetController();

					//Set the string in the options
					if(sensPad != null)
					{
						sensPad.UpdateText();
					}

					if(sensMouse != null)
					{
						sensMouse.UpdateText();
					}

					if(axisInvX != null)
					{
						axisInvX.UpdateText();
					}

					if(axisInvY != null)
					{
						axisInvY.UpdateText();
					}

				}


			}

		}
		
		
	}

}
