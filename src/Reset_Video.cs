using UnityEngine;

/// <summary>
/// Reset button for video settings: SaveManager resets the values, then each linked label reads
/// them again.
/// </summary>
public class Reset_Video : MonoBehaviour {

	public SaveManager _saveManager;
	[Space]
	public Settings_Gamma settGamma;
	public Settings_Antialiasing settAA;
	public Settings_Ssao settAO;
	public Settings_MotionBlur settBlur;
	public Settings_SSR settSSR;
	public Settings_FullScreen settFull;
	public Settings_Vsync settSync;
	public Settings_Shadow settShad;
	public Settings_Anisotropic settAniso;
	public Settings_Texture settText;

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

		// Only the row whose enabler flag is set reacts; every settings row checks the same flag.
		if(enabler.enabled)
		{

			//If the Hor and Ver is at 0
			if(Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
			{

				//Button Enter
				if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					//Calls save manager to reset the video settings
					_saveManager.ResetVideo();

					//Set the string in the options
					if(settGamma != null)
					{
						settGamma.UpdateText();
					}
					
					if(settAA != null)
					{
						settAA.UpdateText();
					}
					
					if(settAO != null)
					{
						settAO.UpdateText();
					}
					
					if(settBlur != null)
					{
						settBlur.UpdateText();
					}
					
					if(settSSR != null)
					{
						settSSR.UpdateText();
					}
					
					// The screen switches when the frame ends, so the label follows the manager.
					if(settFull != null)
					{
						settFull.fullScreenText.text = settFull.fullScreenMngr.fullscreenModeInt == 1 ? "ENABLED" : "DISABLED";
					}
					
					if(settSync != null)
					{
						settSync.UpdateText();
					}
					
					if(settShad != null)
					{
						settShad.UpdateText();
					}

					if(settAniso != null)
					{
						settAniso.UpdateText();
					}

					if(settText != null)
					{
						settText.UpdateText();
					}

				}

			}

		}


	}

}
