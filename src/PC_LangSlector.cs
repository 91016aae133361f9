/*
 * Runs a first-launch language picker, then loads the main menu. Start checks for the keyLang
 * PlayerPrefs entry: if it exists, Start hides the picker and calls StartFade at once. If it does
 * not, Start shows the pad icons when a joystick reports a name. Update steps langIndex between 0
 * and 5 on left/right input and refreshes arrows and labels through SetTextLang. A confirm press
 * stores the index, hides the UI and calls StartFade, which pulses the loading image and hands off
 * to LoadMainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class PC_LangSlector : MonoBehaviour {

	[Header("Loading UI")]
	public Image loadingSprite;

	[Space]
	public Text currLanguageText;
	public Text languageText;
	public Text confirmText;

	[Space]
	public GameObject resSett;
	public GameObject qualitySett;
	public GameObject shadowSett;

	[Space]
	public GameObject backIconXbox;
	public GameObject resIconXbox;
	public GameObject qualityIconXbox;
	public GameObject shadowIconXbox;

	[Space]
	public GameObject rightArrow;
	public GameObject leftArrow;

	/// <summary>
	/// Selected language, kept in 0–5 by clamping; its order matches the thisLangInt values set in
	/// SetTextLanguage.
	/// </summary>
	int langIndex;
	/// <summary>
	/// Set when an axis first leaves zero, so one push moves one step; cleared only when all three
	/// horizontal axes read zero.
	/// </summary>
	bool moved;

	/// <summary>
	/// Once true, Update returns immediately, so no further input or second confirm is handled.
	/// </summary>
	bool done;
	bool clicked;
	void Start () {

		if(PlayerPrefs.HasKey("keyLang"))
		{
			// A saved language means the picker is skipped: the labels, icons, settings and arrows
			// are cleared and loading starts in the same frame.
			done = true;

			currLanguageText.text = string.Empty;
			languageText.text = string.Empty;
			confirmText.text = string.Empty;

			backIconXbox.SetActive(false);
			resIconXbox.SetActive(false);
			qualityIconXbox.SetActive(false);
			shadowIconXbox.SetActive(false);

			resSett.SetActive(false);
			qualitySett.SetActive(false);
			shadowSett.SetActive(false);

			rightArrow.SetActive(false);
			leftArrow.SetActive(false);
			
			StartFade();
			
		}//Closes "if first play" is done
		else{

			// Concatenating the joystick names gives a non-empty string when any connected pad
			// reports a name.
			if(string.Concat(Input.GetJoystickNames()).Length > 0)
			{
				backIconXbox.SetActive(true);
				resIconXbox.SetActive(true);
				qualityIconXbox.SetActive(true);
				shadowIconXbox.SetActive(true);
			} else {
				backIconXbox.SetActive(false);
				resIconXbox.SetActive(false);
				qualityIconXbox.SetActive(false);
				shadowIconXbox.SetActive(false);
			}

		}

	}

	void Update () {

	if(done)
		{
			return;
		}

		// The arrows show which way the index can still move: at 0 only right, at 5 only left.
		if(langIndex == 0)
		{
			rightArrow.SetActive(true);
			leftArrow.SetActive(false);

		} else if(langIndex > 0 && langIndex < 5){

			rightArrow.SetActive(true);
			leftArrow.SetActive(true);

		} else if(langIndex == 5){

			rightArrow.SetActive(false);
			leftArrow.SetActive(true);

		}

		if(Input.GetAxis("Horizontal")>0 || Input.GetAxis("Shield_Hor")>0 || Input.GetAxis("Shield_DPad_Hor")>0)
		{
			if(!moved)
			{

				moved = true;
				langIndex++;
				// Example: at 5 a right push gives 6, which is clamped back to 5, and the same
				// label is written again.
				langIndex = Mathf.Clamp(langIndex, 0,5);

				//Updates the string on player prefs
				if(!Application.isEditor)
				{
					// Written only outside the Editor, so in the Editor this script never stores
					// keyLang and the picker shows each run.
					PlayerPrefs.SetInt("keyLang", langIndex);
				}
				SetTextLang();

			}

		}

		if(Input.GetAxis("Horizontal")<0 || Input.GetAxis("Shield_Hor")<0 || Input.GetAxis("Shield_DPad_Hor")<0)
		{
			if(!moved)
			{
				
				moved = true;
				langIndex--;
				langIndex = Mathf.Clamp(langIndex, 0,5);

				//Updates the string on player prefs
				if(!Application.isEditor)
				{
					PlayerPrefs.SetInt("keyLang", langIndex);
				}
				SetTextLang();
				
			}
			
		}

		if(Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Shield_Hor") == 0 && Input.GetAxis("Shield_DPad_Hor") == 0 && moved)
		{
			moved = false;
		}

		//Save and load Game
		if(Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0))
		{
			
			//Updates the string on player prefs
			if(!Application.isEditor)
			{
				// Confirm fires on key release and saves the current index, which is 0 if the
				// player never moved.
				PlayerPrefs.SetInt("keyLang", langIndex);
			}
			
			//Set Done
			done = true;
			
			currLanguageText.text = string.Empty;
			languageText.text = string.Empty;
			confirmText.text = string.Empty;
			
			backIconXbox.SetActive(false);
			resIconXbox.SetActive(false);
			qualityIconXbox.SetActive(false);
			shadowIconXbox.SetActive(false);

			resSett.SetActive(false);
			qualitySett.SetActive(false);
			shadowSett.SetActive(false);

			rightArrow.SetActive(false);
			leftArrow.SetActive(false);
			
			StartFade();
			
		}
		
	}

	void StartFade(){

		loadingSprite.gameObject.SetActive(true);
		//pulse the sprite
		loadingSprite.DOFade(0.0f, 1.0f).SetLoops(-1, LoopType.Yoyo);

		// The scene load is asynchronous, so the looping fade keeps animating until the new scene
		// replaces this one.
		LoadMainMenu();

	}

	void LoadMainMenu(){

		// With no unlock flag saved, the locked menu loads; a stored 0 also loads it, and 1 loads
		// the full menu.
		if(PlayerPrefs.HasKey("keyGameUnlocked"))
		{

			int int_Unlocked = PlayerPrefs.GetInt("keyGameUnlocked");

			if(int_Unlocked == 0)
			{
				SceneManager.LoadSceneAsync("01_MainMenu_LOCKED");

			}

			if(int_Unlocked == 1)
			{
				SceneManager.LoadSceneAsync("01_MainMenu");

			}

		} else {

			//load "locked" scene
			SceneManager.LoadSceneAsync("01_MainMenu_LOCKED");

		}

	}

	void SetTextLang(){

		// Each case sets all three labels; letters outside ASCII are built from Unicode escapes.
		switch(langIndex)
		{

		case 0:
			currLanguageText.text = "LANGUAGE:";
			languageText.text = "ENGLISH";
			confirmText.text = "CONFIRM";
			break;

		case 1:
			currLanguageText.text = "IDIOMA:";
			languageText.text = "ESPA"+'\u00D1'+"OL";
			confirmText.text = "CONFIRMAR";
			break;

		case 2:
			currLanguageText.text = "LINGUA:";
			languageText.text = "ITALIANO";
			confirmText.text = "CONFERMA"; 
			break;

		case 3:
			currLanguageText.text = "SPRACHE:";
			languageText.text = "DEUTSCH";
			confirmText.text = "BEST"+'\u00C4'+"TIGEN";
			break;

		case 4:
			currLanguageText.text = "LANGUE:";
			languageText.text = "FRAN"+'\u00C7'+"AIS";
			confirmText.text = "CONFIRMER";
			break;

		case 5:
			currLanguageText.text = "\u042F\u0417\u042B\u041A:";
			languageText.text = "\u0420\u0423\u0421\u0421\u041A\u0418\u0419";
			confirmText.text = "\u041F\u041E\u0414\u0422\u0412\u0415\u0420\u0414\u0418\u0422\u042C";
			break;

		}

	}

}
