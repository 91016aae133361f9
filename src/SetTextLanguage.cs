/*
 * Puts one of six Inspector strings into the sibling Text, chosen by
 * FPH_LanguageManager.gameLanguage. The text is set once on the first Start or OnEnable. After
 * that, Update re-applies it whenever FPH_LanguageManager.langInt differs from the cached
 * thisLangInt.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class SetTextLanguage : MonoBehaviour {

	public string textIta;
	public string textEng;
	public string textFr;
	public string textGer;
	public string textRu;
	public string textSpa;

	/// <summary>
	/// Set after the first SetLanguageText, so later OnEnable calls skip it and rely on Update.
	/// </summary>
	private bool done;

	//get Components
	private Text textComp;

	//Store Current Language Int
	int thisLangInt;

	void OnEnable () {
	
		if(!done)
		{
			SetLanguageText();
		}

	}

	void Start () {

		if(!done)
		{
			SetLanguageText();
		}
		
	}

	void Update () {

		//Update this local int when language changes
		if(FPH_LanguageManager.langInt != thisLangInt)
		{
			// SetLanguageText then writes thisLangInt again from the enum value it matched.
			thisLangInt = FPH_LanguageManager.langInt;

			SetLanguageText();
		}

	}

	void SetLanguageText(){

		// RequireComponent guarantees a Text component here; if gameLanguage matches no case, the
		// text stays as it was.
		textComp = GetComponent<Text>();
		
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English)
		{
			textComp.text = textEng;
			thisLangInt = 0;
		}
		
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
		{
			textComp.text = textSpa;
			thisLangInt = 1;
		}
		
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
		{
			textComp.text = textIta;
			thisLangInt = 2;
		}
		
		
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
		{
			textComp.text = textGer;
			thisLangInt = 3;
		}
		
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
		{
			textComp.text = textFr;
			thisLangInt = 4;
		}
		
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
		{
			textComp.text = textRu;
			thisLangInt = 5;
		}

		done = true;

	}

}
