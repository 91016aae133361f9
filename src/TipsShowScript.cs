/*
 * Shows a localized tip in a UI panel for a set time, then hides it. ShowTips picks one of two
 * coroutines according to showWithDelay. Each coroutine writes the string for
 * FPH_LanguageManager.gameLanguage into tipsText, scales tipsUi up to 0.7, waits hideTipsAfter
 * seconds, scales it back to zero, and clears the text. Only the no-delay path reads useItween;
 * the delayed path always tweens with DOTween.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using DG.Tweening;

public class TipsShowScript : MonoBehaviour {
	public RectTransform tipsUi;
	public Text tipsText;

	public bool useItween;
	public bool showWithDelay;
	public float delay = 1f;
	public float hideTipsAfter = 2.3f;
	
	public string tips_English;
	public string tips_Italian;
	public string tips_Spanish;
	public string tips_German;
	public string tips_French;
	public string tips_Japanese;
	public string tips_Chinese;
	public string tips_Russian;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each call starts a new coroutine without stopping one that is already running.
	/// </summary>
	public void ShowTips() {
		if (showWithDelay) {
			StartCoroutine("ShowTips_Delay");
		} else {
			StartCoroutine("ShowTips_NoDelay");
		}
	}

	IEnumerator ShowTips_NoDelay() {
		// The checks are independent ifs. A language that matches none of these six leaves
		// tipsText holding whatever text it already had.
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English) {
			tipsText.text = tips_English;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian) {
			tipsText.text = tips_Italian;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish) {
			tipsText.text = tips_Spanish;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German) {
			tipsText.text = tips_German;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French) {
			tipsText.text = tips_French;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian) {
			tipsText.text = tips_Russian;
		}

		if (useItween) {
			iTween.ScaleTo (tipsUi.gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.4f);
		} else {
			tipsUi.DOScale(0.7f, 0.4f);
		}

		// The hide begins hideTipsAfter seconds after the grow tween starts. With the defaults,
		// the panel is at full size for about 1.9 s (2.3 − 0.4).
		yield return new WaitForSeconds (hideTipsAfter);
		
		if (useItween) {
			iTween.ScaleTo (tipsUi.gameObject, new Vector3(0f, 0f, 0f), 0.4f);
		} else {
			tipsUi.DOScale(0f, 0.4f);
		}
		
		// The 0.5 s wait covers the 0.4 s shrink, so the text is cleared only after the panel has
		// reached zero scale.
		yield return new WaitForSeconds (0.5f);
		
		tipsText.text = string.Empty;
	}

	/// <summary>
	/// This runs the same steps as ShowTips_NoDelay after waiting delay seconds, but always uses
	/// DOTween.
	/// </summary>
	IEnumerator ShowTips_Delay() {
		yield return new WaitForSeconds (delay);

		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English) {
			tipsText.text = tips_English;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian) {
			tipsText.text = tips_Italian;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish) {
			tipsText.text = tips_Spanish;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German) {
			tipsText.text = tips_German;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French) {
			tipsText.text = tips_French;
		}
		if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian) {
			tipsText.text = tips_Russian;
		}

		tipsUi.DOScale(0.7f, 0.4f);

		yield return new WaitForSeconds (hideTipsAfter);

		tipsUi.DOScale(0f, 0.4f);

		yield return new WaitForSeconds (0.5f);

		tipsText.text = string.Empty;
	}
}
