/*
 * Starts the fade-out on the word group that matches the current game language when DoHide is
 * called, and leaves the other groups alone. Each language has its own Dreamzone_ShowWords
 * reference, and the one for the active language must be assigned.
 */
using UnityEngine;

public class Dreamzone_HideIfLanguage : MonoBehaviour 
{
	///<summary>
	///Objects
	///<summary>
	[Header("Objects")]
	public Dreamzone_ShowWords italianObj;
	public Dreamzone_ShowWords englishObj;
	public Dreamzone_ShowWords frenchObj;
	public Dreamzone_ShowWords germanObj;
	public Dreamzone_ShowWords russianObj;
	public Dreamzone_ShowWords spanishObj;

	void Start () 
	{
		
	}

	void Update () 
	{
		
	}

	/// <summary>
	/// The checks are separate ifs, but gameLanguage holds one value, so at most one group hides
	/// per call.
	/// </summary>
	public void DoHide()
	{
		//English
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English)
		{
			englishObj.StartHiding();
		}

		//Italian
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
		{
			italianObj.StartHiding();
		}

		//French
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
		{
			frenchObj.StartHiding();
		}

		//German
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
		{
			germanObj.StartHiding();
		}

		//Russian
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
		{
			russianObj.StartHiding();
		}

		//Spanish
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
		{
			spanishObj.StartHiding();
		}
	}
}
