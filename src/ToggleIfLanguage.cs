/*
 * Activates the object that matches FPH_LanguageManager.gameLanguage, either on Start when
 * doOnStart is set or when other code calls DoToggle. Objects are only switched on, never off.
 * Objects for other languages must therefore start inactive, and a second call after a language
 * change leaves the earlier object active too.
 */
using UnityEngine;

public class ToggleIfLanguage : MonoBehaviour {
	[Header("Do OnStart")]
	public bool doOnStart;

	[Header("Objects")]
	public GameObject italianObj;
	public GameObject englishObj;
	public GameObject frenchObj;
	public GameObject germanObj;
	public GameObject russianObj;
	public GameObject spanishObj;
	
	// Use this for initialization
	void Start () {
		if (doOnStart) {
			DoToggle ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A language outside these six checks activates nothing.
	/// </summary>
	public void DoToggle() {
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English) {
			englishObj.SetActive(true);
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian) {
			italianObj.SetActive(true);
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French) {
			frenchObj.SetActive(true);
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German) {
			germanObj.SetActive(true);
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian) {
			russianObj.SetActive(true);
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish) {
			spanishObj.SetActive(true);
		}
	}
}
