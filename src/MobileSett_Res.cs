/*
 * Cycles a resolution setting through four levels and saves the index under "keyResolution"
 * outside the editor. It passes the matching ResMode to the scene's SetResOnAwake, applies it with
 * SetRes, and labels the level in the current language. Start and OnEnable both reload the saved
 * index and refresh the label, so the menu shows the stored choice each time it opens. Input is
 * either joystick button 2 or, when doWithButton is off, Return or the pad jump button. The second
 * path also needs the SettingButtonEnabler to be enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileSett_Res : MonoBehaviour
{	
	
	public Text resText;
	
	[Space(10)]
	public bool doWithButton;
	
	SettingButtonEnabler enabler;
	
	SetResOnAwake resManager;
	
	/// <summary>
	/// Index 0 to 3 stands for High, Mid, Low and VeryLow. In the editor the saved value is never
	/// read, so the index starts at 0.
	/// </summary>
	int resIndex;
	
	void Start()
	{
	
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (resManager == null){ resManager = FindObjectOfType<SetResOnAwake>(); }
			if (PlayerPrefs.HasKey("keyResolution") && ! Application.isEditor)
			{ resIndex = PlayerPrefs.GetInt("keyResolution"); }
			UpdateText();
	
	}
	
	void OnEnable()
	{
		
		
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (resManager == null){ resManager = FindObjectOfType<SetResOnAwake>(); }
			if (PlayerPrefs.HasKey("keyResolution") && ! Application.isEditor)
			{ resIndex = PlayerPrefs.GetInt("keyResolution"); }
			UpdateText();
		
	}
	
	void Update()
	{
	
		if (doWithButton)
		{
			if (Input.GetKeyUp(KeyCode.JoystickButton2))
			{	
				DetectAndroidTV.buttonPressed = true;
				DoButton();
			}
		}
		else
		{
			// Both axes must read exactly zero, so a confirm press made while a direction is held
			// does not change the setting.
			if (enabler.enabled && Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("Vertical") == 0)
			{
				if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
				{
					DoButton();
				}
			}
		}
	
	}
	
	public void DoButton ()
	{
	
			// Step and wrap: 0 becomes 1, 2 becomes 3, and 3 becomes 4, which the next check
			// resets to 0. The visible order is therefore 0, 1, 2, 3, 0.
			if (resIndex <= 4)
			{ resIndex += 1; }
			
			if (resIndex == 4)
			{ resIndex = 0; }
			
			if (!Application.isEditor)
			{ PlayerPrefs.SetInt("keyResolution", resIndex); }
			
			if (resIndex == 0)
			{ resManager._resMode = SetResOnAwake.ResMode.High; }
			if (resIndex == 1)
			{ resManager._resMode = SetResOnAwake.ResMode.Mid; }
			if (resIndex == 2)
			{ resManager._resMode = SetResOnAwake.ResMode.Low; }
			if (resIndex == 3)
			{ resManager._resMode = SetResOnAwake.ResMode.VeryLow; }
			
			// The label is refreshed from the new index before SetRes changes the screen
			// resolution.
			UpdateText();
			resManager.SetRes();
			
			
			
	
	}
	
	void UpdateText()
	{
	
		// Only the English and Italian branches set text. With any other language the label keeps
		// its previous value.
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English)
		{
			if (resIndex == 0)
			{ resText.text = "High"; }
			if (resIndex == 1)
			{ resText.text = "Medium"; }
			if (resIndex == 2)
			{ resText.text = "Low"; }
			if (resIndex == 3)
			{ resText.text = "Very Low";}
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
		{
			
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
		{
			if (resIndex == 0)
			{ resText.text = "Alta"; }
			if (resIndex == 1)
			{ resText.text = "Media"; }
			if (resIndex == 2)
			{ resText.text = "Bassa"; }
			if (resIndex == 3)
			{ resText.text = "Molto Bassa";}
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
		{
			
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
		{
			
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
		{
			
		}
	
	}
	
}
