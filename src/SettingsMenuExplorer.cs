/*
 * Drives keyboard and pad navigation in the pause menu. Update sums three vertical and three
 * horizontal axes. A purely vertical push moves menuPosition one step within currentArray, and
 * moved latches so a held stick moves the cursor only once until the vertical sum returns to zero.
 * HighlightSelection paints the chosen entry's outline red and enables only that entry's
 * SettingButtonEnabler, which is what lets the entry's own script respond. SetCurrentMenu points
 * currentArray at a submenu array, shows that group, hides the other side groups and highlights
 * again from the top.
 */
using UnityEngine;

public class SettingsMenuExplorer : MonoBehaviour {

	[HideInInspector] public CurrentMenu currentMenu;

	/// <summary>
	/// moveMenu01 plays on each cursor step. moveMenu02 plays through PlayMoveTwo, which other
	/// scripts call for confirms and value changes.
	/// </summary>
	[Space (10)]
	public AudioClip moveMenu01;
	public AudioClip moveMenu02;

	/// <summary>
	/// Shown by the Controller, Restart and Exit branches and hidden by Main.
	/// </summary>
	public GameObject rightBackground;

	/// <summary>
	/// Every entry in these arrays needs an Outline and a SettingButtonEnabler, which
	/// HighlightSelection fetches.
	/// </summary>
	[Space (10)]
	public GameObject[] mainMenuObj;
	/// <summary>
	/// Index 0 also serves as the open/closed test for this group, both here and in
	/// SettingsMainMenuButtons, so the array must not be empty.
	/// </summary>
	[Space (10)]
	public GameObject[] consoleControllerMenuObj;
	[Space (10)]
	public GameObject[] restartMenuObj;
	public GameObject restartText;
	[Space (10)]
	public GameObject[] exitMenuObj;
	public GameObject exitText;

	//Component References
	AudioSource sourceMove;

	/// <summary>
	/// Index into currentArray, kept in the range 0 to Length-1 by the clamps.
	/// </summary>
	int menuPosition;
	bool moved;

	/// <summary>
	/// Holds one of the arrays above, not a copy, so highlighting acts on the live submenu objects.
	/// </summary>
	GameObject[] currentArray;

	void Start () {
		currentArray = mainMenuObj;
		// HighlightSelection does not use audio, so it can run before sourceMove is fetched.
		HighlightSelection();

		sourceMove = GetComponent<AudioSource>();
	}
	
	void Update () {
		if(GameManager.static_canPause) {
			// Summing lets the stick or keys and both D-pad axes drive the cursor, and opposite
			// inputs cancel out.
			float verticalValue = Input.GetAxis("Vertical") + Input.GetAxis("DPad_Y") + Input.GetAxis("Shield_DPad_Ver");
			float horValue = Input.GetAxis("Horizontal") + Input.GetAxis("DPad_X") + Input.GetAxis("Shield_DPad_Hor");
			// Down (a negative sum) increases the index. Any horizontal input blocks the move, so
			// a diagonal push does nothing.
			if(verticalValue < 0 && horValue == 0) {
				if(!moved) {
					moved = true;
					sourceMove.PlayOneShot (moveMenu01);
					menuPosition++;
					// Example: with 4 entries at position 3, down gives 4, which clamps back to 3;
					// the step sound has already played.
					menuPosition = Mathf.Clamp(menuPosition, 0, currentArray.Length-1);
					HighlightSelection ();
				}
			} else if (verticalValue > 0 && horValue == 0) {
				if(!moved) {
					moved = true;
					sourceMove.PlayOneShot (moveMenu01);
					menuPosition--;
					menuPosition = Mathf.Clamp(menuPosition, 0, currentArray.Length-	1);
					HighlightSelection();
				}
			} else if(verticalValue == 0 && moved) {
				moved = false;
			}
		}
	}

	void HighlightSelection () {
		// Concatenating the names lets empty entries add nothing, so highlighting runs only with a
		// named joystick, or in the editor.
		if(string.Concat(Input.GetJoystickNames()).Length > 0 || Application.isEditor) {
			// Only the entry at menuPosition keeps its enabler on, so only the selected button
			// reacts to confirm.
			for (int i = 0; i < currentArray.Length; i++) {
				if(i == menuPosition) {
					currentArray[i].GetComponent<UnityEngine.UI.Outline>().effectColor = Color.red;
					currentArray[i].GetComponent<SettingButtonEnabler>().enabled = true;
				} else {
					currentArray[i].GetComponent<UnityEngine.UI.Outline>().effectColor = Color.black;
					currentArray[i].GetComponent<SettingButtonEnabler>().enabled = false;
				}
			}
		}
	}

	public void SetCurrentMenu (CurrentMenu curMenu) {
		// Each switch starts at the top entry, whichever menu was open before.
		menuPosition = 0;
		if(curMenu == CurrentMenu.Main) {
			currentArray = mainMenuObj;

			for (int i = 0; i < mainMenuObj.Length; i++) {
				mainMenuObj[i].SetActive (true);
			}

			rightBackground.SetActive (false);

			// Testing index 0 skips the loop when the group is already hidden.
			if(consoleControllerMenuObj[0].activeSelf) {
				for (int i = 0; i < consoleControllerMenuObj.Length; i++) {
					consoleControllerMenuObj[i].SetActive (false);
				}
			}

			if(restartMenuObj[0].activeSelf) {
				for (int i = 0; i < restartMenuObj.Length; i++) {
					restartMenuObj[i].SetActive (false);
				}
				restartText.SetActive (false);
			}

			if(exitMenuObj[0].activeSelf) {
				for (int i = 0; i < exitMenuObj.Length; i++) {
					exitMenuObj[i].SetActive (false);
				}
				exitText.SetActive (false);
			}

		} else if(curMenu == CurrentMenu.Controller) {
			currentArray = consoleControllerMenuObj;

			for (int i = 0; i < consoleControllerMenuObj.Length; i++) {
				consoleControllerMenuObj[i].SetActive (true);
			}

			rightBackground.SetActive (true);

			if(restartMenuObj[0].activeSelf) {
				for (int i = 0; i < restartMenuObj.Length; i++) {
					restartMenuObj[i].SetActive (false);
				}
				restartText.SetActive (false);
			}
			if(exitMenuObj[0].activeSelf) {
				for (int i = 0; i < exitMenuObj.Length; i++) {
					exitMenuObj[i].SetActive (false);
				}
				exitText.SetActive (false);
			}
		} else if(curMenu == CurrentMenu.Restart) {
			currentArray = restartMenuObj;

			for (int i = 0; i < restartMenuObj.Length; i++) {
				restartMenuObj[i].SetActive (true);
			}
			restartText.SetActive (true);

			rightBackground.SetActive (true);

			if(consoleControllerMenuObj[0].activeSelf) {
				for (int i = 0; i < consoleControllerMenuObj.Length; i++) {
					consoleControllerMenuObj[i].SetActive (false);
				}
			}

			if(exitMenuObj[0].activeSelf) {
				for (int i = 0; i < exitMenuObj.Length; i++) {
					exitMenuObj[i].SetActive (false);
				}
				exitText.SetActive (false);
			}

		} else if(curMenu == CurrentMenu.Exit) {
			currentArray = exitMenuObj;

			for (int i = 0; i < exitMenuObj.Length; i++) {
				exitMenuObj[i].SetActive (true);
			}
			exitText.SetActive (true);

			rightBackground.SetActive (true);

			if(consoleControllerMenuObj[0].activeSelf) {
				for (int i = 0; i < consoleControllerMenuObj.Length; i++) {
					consoleControllerMenuObj[i].SetActive (false);
				}
			}

			if(restartMenuObj[0].activeSelf) {
				for (int i = 0; i < restartMenuObj.Length; i++) {
					restartMenuObj[i].SetActive (false);
				}
				restartText.SetActive (false);
			}
		}
		// Only the new array's enablers are set here. The button that requested the switch turns
		// its own enabler off in SettingsMainMenuButtons.DoButton.
		HighlightSelection ();
	}


	//Independent Functions
	public void PlayMoveTwo () {
		// sourceMove is fetched in Start, so this needs Start to have run.
		sourceMove.PlayOneShot (moveMenu02);
	}

	public enum CurrentMenu {Main, Video, Controller, Restart, Exit} ;
} //Main component closure
