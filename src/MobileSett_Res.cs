using UnityEngine;
using UnityEngine.UI;

public class MobileSett_Res : MonoBehaviour
{	
	
	public Text resText;
	
	[Space(10)]
	public bool doWithButton;
	
	SettingButtonEnabler enabler;
	
	SetResOnAwake resManager;
	
	int thisInt;
	
	void Start()
	{
	
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (resManager == null){ resManager = FindObjectOfType<SetResOnAwake>(); }
			if (PlayerPrefs.HasKey("keyResolution") && ! Application.isEditor)
			{ thisInt = PlayerPrefs.GetInt("keyResolution"); }
			UpdateText();
	
	}
	
	void OnEnable()
	{
		
		
			if (enabler == null)
			{enabler = GetComponent<SettingButtonEnabler>();}
			if (resManager == null){ resManager = FindObjectOfType<SetResOnAwake>(); }
			if (PlayerPrefs.HasKey("keyResolution") && ! Application.isEditor)
			{ thisInt = PlayerPrefs.GetInt("keyResolution"); }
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
	
			if (thisInt <= 4)
			{ thisInt += 1; }
			
			if (thisInt == 4)
			{ thisInt = 0; }
			
			if (!Application.isEditor)
			{ PlayerPrefs.SetInt("keyResolution", thisInt); }
			
			if (thisInt == 0)
			{ resManager._resMode = SetResOnAwake.ResMode.High; }
			if (thisInt == 1)
			{ resManager._resMode = SetResOnAwake.ResMode.Mid; }
			if (thisInt == 2)
			{ resManager._resMode = SetResOnAwake.ResMode.Low; }
			if (thisInt == 3)
			{ resManager._resMode = SetResOnAwake.ResMode.VeryLow; }
			
			UpdateText();
			resManager.SetRes();
			
			
			
	
	}
	
	void UpdateText()
	{
	
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English)
		{
			if (thisInt == 0)
			{ resText.text = "High"; }
			if (thisInt == 1)
			{ resText.text = "Medium"; }
			if (thisInt == 2)
			{ resText.text = "Low"; }
			if (thisInt == 3)
			{ resText.text = "Very Low";}
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
		{
			
		}
		if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
		{
			if (thisInt == 0)
			{ resText.text = "Alta"; }
			if (thisInt == 1)
			{ resText.text = "Media"; }
			if (thisInt == 2)
			{ resText.text = "Bassa"; }
			if (thisInt == 3)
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
