/*
 * Cycles the game language through six indices, stores the choice under "keyLang" in PlayerPrefs,
 * shows the matching name in langText and tells FPH_LanguageManager to apply it. Confirm works and
 * the label outline turns red only while this entry's SettingButtonEnabler is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettMain_Language : MonoBehaviour
{

	public Text langText;

	private SettingButtonEnabler enabler;
	private int currLangInt;

	private FPH_LanguageManager langMngr;

	private void Start()
	{
		enabler = GetComponent<SettingButtonEnabler>();
		langMngr = FindObjectOfType<FPH_LanguageManager>();
	}

	private void OnEnable()
	{
		// With no saved key, currLangInt keeps its current value (0 on first enable) and the label
		// keeps its scene text.
		if (PlayerPrefs.HasKey("keyLang"))
		{
			currLangInt = PlayerPrefs.GetInt("keyLang");
			SetTextLang();
		}
	}

	private void Update()
	{
		if (enabler.enabled)
		{
			if (Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetKeyUp(KeyCode.Return))
			{
				DoButton();
			}

			// The outline is repainted every frame here, independently of MainMenuExplorer's
			// highlighting of the button itself.
			langText.GetComponent<Outline>().effectColor = Color.red;
		}
		else
		{
			langText.GetComponent<Outline>().effectColor = Color.black;
		}
	}

	public void DoButton()
	{
		currLangInt++;

		// Wraps past the last language, for example 5 becomes 6 and is then set to 0. The clamp
		// then pulls any negative saved value up to 0.
		if (currLangInt > 5)
		{
			currLangInt = 0;
		}
		currLangInt = Mathf.Clamp(currLangInt, 0, 5);

		//Save language choice
		PlayerPrefs.SetInt("keyLang", currLangInt);
		langMngr.SetLanguage();
		SetTextLang();
	}

	private void SetTextLang()
	{
		//Text change
		switch (currLangInt)
		{
			case 0:
				langText.text = "ENGLISH";
				break;
			case 1:
				langText.text = "ESPAÑOL";
				break;
			case 2:
				langText.text = "ITALIANO";
				break;
			case 3:
				langText.text = "DEUTSCH";
				break;
			case 4:
				langText.text = "FRANÇAIS";
				break;
			case 5:
				langText.text = "РУССКИЙ";
				break;
		}
	}


}
