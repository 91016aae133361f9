/*
 * Runs menu navigation for the main menu and its sub-screens. SetCurrentMenu switches screens: it
 * activates one group of GameObjects, hides the other groups, makes the shown group currentArray
 * and resets the position to 0. Update moves menuPosition through currentArray using the summed
 * stick and D-pad axes. HighlightSelection paints the entry at menuPosition red and enables its
 * SettingButtonEnabler while disabling the others, and the per-button scripts use that enabled
 * flag to decide whether they respond to confirm. Navigation is blocked while fadeImage is more
 * than 20% opaque.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainMenuExplorer : MonoBehaviour
{

	[HideInInspector]
	public MainMenuExplorer.CurrentMenu currentMenu;

	[Space]
	public Image fadeImage;

	[Space]
	public AudioClip moveMenu01;
	public AudioClip moveMenu02;

	[Space]
	public GameObject settMainBackground;
	public GameObject settRightBackground;

	[Space]
	public GameObject[] consoleMainMenuObj;
	public GameObject mainMenuLogo;

	[Space]
	public GameObject[] settingsMain;

	[Space]
	public GameObject[] consoleVideoMenuObj;

	[Space]
	public GameObject[] consoleControllerMenuObj;

	[Space]
	public GameObject[] resetMenuObj;
	/// <summary>
	/// The reset background and text are shown and hidden together with the reset buttons.
	/// </summary>
	public GameObject resetMenuBackground;
	public GameObject resetMenuText;

	[Space]
	public GameObject[] quitMenuObj;
	/// <summary>
	/// The quit background and text are shown and hidden together with the quit buttons.
	/// </summary>
	public GameObject quitMenuBackground;
	public GameObject quitMenuText;

	[Space]
	public GameObject[] selectMenuObj;

	/// <summary>
	/// This flag is static, so other classes see one shared value; Update recomputes it every frame
	/// from the fade alpha.
	/// </summary>
	public static bool canInteract;

	/// <summary>
	/// Index into currentArray, clamped to 0..Length-1, and reset to 0 on every screen switch.
	/// </summary>
	private int menuPosition;
	/// <summary>
	/// Latch that allows one step per push; it is released only when the summed vertical input is
	/// exactly 0.
	/// </summary>
	private bool moved;

	/// <summary>
	/// The button group of the screen currently shown; both navigation and highlighting read it, so
	/// it must be set by SetCurrentMenu before the first Update.
	/// </summary>
	private GameObject[] currentArray;
	private AudioSource sourceMove;

	public enum CurrentMenu
	{
		Main,
		SettingsMain,
		Video,
		Controller,
		Reset,
		Quit,
		Select
	}

	private void Start()
	{
		SetCurrentMenu(CurrentMenu.Main);
		HighlightSelection();

		// Needs an AudioSource on the same GameObject; both Update and PlayMoveTwo play through
		// it.
		sourceMove = GetComponent<AudioSource>();
	}

	private void Update()
	{
		// During a fade from black, for example, alpha falls from 1 toward 0, and input is
		// accepted again once alpha reaches 0.2 or lower.
		if (fadeImage.color.a > 0.2f)
		{
			canInteract = false;
		}
		else
		{
			canInteract = true;
		}

		if (!canInteract)
		{
			return;
		}

		// Keyboard or stick, D-pad and the second D-pad axes are summed, so opposite inputs
		// cancel: a stick at -1 with a D-pad at +1 gives 0 and counts as released.
		float y = Input.GetAxis("Vertical") + Input.GetAxis("DPad_Y") + Input.GetAxis("Shield_DPad_Ver");
		float x = Input.GetAxis("Horizontal") + Input.GetAxis("DPad_X") + Input.GetAxis("Shield_DPad_Hor");

		// A step needs a purely vertical push; any horizontal component blocks it.
		if (y < 0 && x == 0) //DOWN
		{
			if (!moved)
			{
				moved = true;

				sourceMove.PlayOneShot(moveMenu01);
				menuPosition++;
				// The position is clamped, not wrapped. With 4 entries, pushing down at position 3
				// gives 4, which is clamped back to 3; the move sound still plays.
				menuPosition = Mathf.Clamp(menuPosition, 0, currentArray.Length - 1);

				HighlightSelection();
			}
		}
		else if (y > 0 && x == 0) //UP
		{
			if (!moved)
			{
				moved = true;

				sourceMove.PlayOneShot(moveMenu01);
				// At position 0, pushing up gives -1, which is clamped back to 0.
				menuPosition--;
				menuPosition = Mathf.Clamp(menuPosition, 0, currentArray.Length - 1);

				HighlightSelection();
			}
		}
		else if (y == 0 && moved)
		{
			moved = false;
		}
	}

	private void HighlightSelection()
	{
		// The highlight is applied only when some joystick reports a non-empty name, or when
		// running in the editor. With keyboard only in a build, outlines and enablers keep their
		// previous state.
		if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.isEditor)
		{
			for (int i = 0; i < currentArray.Length; i++)
			{
				if (i == menuPosition)
				{
					currentArray[i].GetComponent<Outline>().effectColor = Color.red;
					// Enabling this component is what lets the button script on this entry react
					// to confirm; all other entries are disabled, so only one responds.
					currentArray[i].GetComponent<SettingButtonEnabler>().enabled = true;
				}
				else
				{
					currentArray[i].GetComponent<Outline>().effectColor = Color.black;
					currentArray[i].GetComponent<SettingButtonEnabler>().enabled = false;
				}
			}
		}
	}

	public void SetCurrentMenu(CurrentMenu curMenu)
	{
		// Every screen switch starts at the first entry.
		menuPosition = 0;

		//Main Screen
		if (curMenu == CurrentMenu.Main)
		{
			// Main screen: shows the main buttons and the logo, hides both settings backgrounds,
			// and hides every other group.
			currentArray = consoleMainMenuObj;

			for (int i = 0; i < consoleMainMenuObj.Length; i++)
			{
				consoleMainMenuObj[i].SetActive(true);
			}
			mainMenuLogo.SetActive(true);
			settMainBackground.SetActive(false);
			settRightBackground.SetActive(false);

			// The first element's activeSelf is taken as the state of the whole group. If element
			// 0 is inactive, the group is left untouched even if other elements are active.
			if (settingsMain[0].activeSelf)
			{
				for (int i = 0; i < settingsMain.Length; i++)
				{
					settingsMain[i].SetActive(false);
				}
			}
			if (consoleVideoMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleVideoMenuObj.Length; i++)
				{
					consoleVideoMenuObj[i].SetActive(false);
				}
			}
			if (consoleControllerMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleControllerMenuObj.Length; i++)
				{
					consoleControllerMenuObj[i].SetActive(false);
				}
			}
			if (resetMenuObj[0].activeSelf)
			{
				for (int i = 0; i < resetMenuObj.Length; i++)
				{
					resetMenuObj[i].SetActive(false);
				}
				resetMenuBackground.SetActive(false);
				resetMenuText.SetActive(false);
			}
			if (quitMenuObj[0].activeSelf)
			{
				for (int i = 0; i < quitMenuObj.Length; i++)
				{
					quitMenuObj[i].SetActive(false);
				}
				quitMenuBackground.SetActive(false);
				quitMenuText.SetActive(false);
			}
			if (selectMenuObj[0].activeSelf)
			{
				for (int i = 0; i < selectMenuObj.Length; i++)
				{
					selectMenuObj[i].SetActive(false);
				}
			}
		}

		//SETTINGS Screen
		else if (curMenu == CurrentMenu.SettingsMain)
		{
			// Settings screen: shows its buttons and the main settings background, hides the right
			// background, and hides the main buttons and logo along with the sub-screens.
			currentArray = settingsMain;

			for (int i = 0; i < settingsMain.Length; i++)
			{
				settingsMain[i].SetActive(true);
			}
			settMainBackground.SetActive(true);
			settRightBackground.SetActive(false);

			if (consoleMainMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleMainMenuObj.Length; i++)
				{
					consoleMainMenuObj[i].SetActive(false);
				}
				mainMenuLogo.SetActive(false);
			}
			if (consoleVideoMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleVideoMenuObj.Length; i++)
				{
					consoleVideoMenuObj[i].SetActive(false);
				}
			}
			if (consoleControllerMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleControllerMenuObj.Length; i++)
				{
					consoleControllerMenuObj[i].SetActive(false);
				}
			}
			if (resetMenuObj[0].activeSelf)
			{
				for (int i = 0; i < resetMenuObj.Length; i++)
				{
					resetMenuObj[i].SetActive(false);
				}
				resetMenuBackground.SetActive(false);
				resetMenuText.SetActive(false);
			}
			if (quitMenuObj[0].activeSelf)
			{
				for (int i = 0; i < quitMenuObj.Length; i++)
				{
					quitMenuObj[i].SetActive(false);
				}
				quitMenuBackground.SetActive(false);
				quitMenuText.SetActive(false);
			}
			if (selectMenuObj[0].activeSelf)
			{
				for (int i = 0; i < selectMenuObj.Length; i++)
				{
					selectMenuObj[i].SetActive(false);
				}
			}
		}

		//Video Screen
		else if (curMenu == CurrentMenu.Video)
		{
			// Video screen: both backgrounds are shown. The main buttons, logo, controller, reset,
			// quit and select groups are hidden, but settingsMain is not touched here.
			currentArray = consoleVideoMenuObj;

			for (int i = 0; i < consoleVideoMenuObj.Length; i++)
			{
				consoleVideoMenuObj[i].SetActive(true);
			}
			settMainBackground.SetActive(true);
			settRightBackground.SetActive(true);

			if (consoleMainMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleMainMenuObj.Length; i++)
				{
					consoleMainMenuObj[i].SetActive(false);
				}
				mainMenuLogo.SetActive(false);
			}
			if (consoleControllerMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleControllerMenuObj.Length; i++)
				{
					consoleControllerMenuObj[i].SetActive(false);
				}
			}
			if (resetMenuObj[0].activeSelf)
			{
				for (int i = 0; i < resetMenuObj.Length; i++)
				{
					resetMenuObj[i].SetActive(false);
				}
				resetMenuBackground.SetActive(false);
				resetMenuText.SetActive(false);
			}
			if (quitMenuObj[0].activeSelf)
			{
				for (int i = 0; i < quitMenuObj.Length; i++)
				{
					quitMenuObj[i].SetActive(false);
				}
				quitMenuBackground.SetActive(false);
				quitMenuText.SetActive(false);
			}
			if (selectMenuObj[0].activeSelf)
			{
				for (int i = 0; i < selectMenuObj.Length; i++)
				{
					selectMenuObj[i].SetActive(false);
				}
			}
		}

		//Controller Screen
		else if (curMenu == CurrentMenu.Controller)
		{
			// Controller screen: mirrors the Video branch, hiding the video group instead of the
			// controller group.
			currentArray = consoleControllerMenuObj;

			for (int i = 0; i < consoleControllerMenuObj.Length; i++)
			{
				consoleControllerMenuObj[i].SetActive(true);
			}
			settMainBackground.SetActive(true);
			settRightBackground.SetActive(true);

			if (consoleMainMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleMainMenuObj.Length; i++)
				{
					consoleMainMenuObj[i].SetActive(false);
				}
				mainMenuLogo.SetActive(false);
			}
			if (consoleVideoMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleVideoMenuObj.Length; i++)
				{
					consoleVideoMenuObj[i].SetActive(false);
				}
			}
			if (resetMenuObj[0].activeSelf)
			{
				for (int i = 0; i < resetMenuObj.Length; i++)
				{
					resetMenuObj[i].SetActive(false);
				}
				resetMenuBackground.SetActive(false);
				resetMenuText.SetActive(false);
			}
			if (quitMenuObj[0].activeSelf)
			{
				for (int i = 0; i < quitMenuObj.Length; i++)
				{
					quitMenuObj[i].SetActive(false);
				}
				quitMenuBackground.SetActive(false);
				quitMenuText.SetActive(false);
			}
			if (selectMenuObj[0].activeSelf)
			{
				for (int i = 0; i < selectMenuObj.Length; i++)
				{
					selectMenuObj[i].SetActive(false);
				}
			}
		}

		//RESET screen
		if (curMenu == CurrentMenu.Reset)
		{
			// Reset prompt: the main buttons, logo and backgrounds are not touched, so the prompt
			// appears on top of whatever main screen is showing. The settings, sub-screen, quit
			// and select groups are hidden.
			currentArray = resetMenuObj;

			for (int i = 0; i < resetMenuObj.Length; i++)
			{
				resetMenuObj[i].SetActive(true);
			}
			resetMenuBackground.SetActive(true);
			resetMenuText.SetActive(true);

			if (settingsMain[0].activeSelf)
			{
				for (int i = 0; i < settingsMain.Length; i++)
				{
					settingsMain[i].SetActive(false);
				}
			}
			if (consoleVideoMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleVideoMenuObj.Length; i++)
				{
					consoleVideoMenuObj[i].SetActive(false);
				}
			}
			if (consoleControllerMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleControllerMenuObj.Length; i++)
				{
					consoleControllerMenuObj[i].SetActive(false);
				}
			}
			if (quitMenuObj[0].activeSelf)
			{
				for (int i = 0; i < quitMenuObj.Length; i++)
				{
					quitMenuObj[i].SetActive(false);
				}
				quitMenuBackground.SetActive(false);
				quitMenuText.SetActive(false);
			}
			if (selectMenuObj[0].activeSelf)
			{
				for (int i = 0; i < selectMenuObj.Length; i++)
				{
					selectMenuObj[i].SetActive(false);
				}
			}
		}

		//QUIT screen
		if (curMenu == CurrentMenu.Quit)
		{
			// Quit prompt: like the reset prompt, it leaves the main buttons, logo and backgrounds
			// in place and hides the other groups, including the reset group.
			currentArray = quitMenuObj;

			for (int i = 0; i < quitMenuObj.Length; i++)
			{
				quitMenuObj[i].SetActive(true);
			}
			quitMenuBackground.SetActive(true);
			quitMenuText.SetActive(true);

			if (settingsMain[0].activeSelf)
			{
				for (int i = 0; i < settingsMain.Length; i++)
				{
					settingsMain[i].SetActive(false);
				}
			}
			if (consoleVideoMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleVideoMenuObj.Length; i++)
				{
					consoleVideoMenuObj[i].SetActive(false);
				}
			}
			if (consoleControllerMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleControllerMenuObj.Length; i++)
				{
					consoleControllerMenuObj[i].SetActive(false);
				}
			}
			if (resetMenuObj[0].activeSelf)
			{
				for (int i = 0; i < resetMenuObj.Length; i++)
				{
					resetMenuObj[i].SetActive(false);
				}
				resetMenuBackground.SetActive(false);
				resetMenuText.SetActive(false);
			}
			if (selectMenuObj[0].activeSelf)
			{
				for (int i = 0; i < selectMenuObj.Length; i++)
				{
					selectMenuObj[i].SetActive(false);
				}
			}
		}

		//SELECT CHAPTER screen
		if (curMenu == CurrentMenu.Select)
		{
			// Chapter select: hides the main buttons, logo and every other group, but leaves both
			// settings backgrounds in their current state.
			currentArray = selectMenuObj;

			for (int i = 0; i < selectMenuObj.Length; i++)
			{
				selectMenuObj[i].SetActive(true);
			}

			if (consoleMainMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleMainMenuObj.Length; i++)
				{
					consoleMainMenuObj[i].SetActive(false);
				}
				mainMenuLogo.SetActive(false);
			}
			if (settingsMain[0].activeSelf)
			{
				for (int i = 0; i < settingsMain.Length; i++)
				{
					settingsMain[i].SetActive(false);
				}
			}
			if (consoleVideoMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleVideoMenuObj.Length; i++)
				{
					consoleVideoMenuObj[i].SetActive(false);
				}
			}
			if (consoleControllerMenuObj[0].activeSelf)
			{
				for (int i = 0; i < consoleControllerMenuObj.Length; i++)
				{
					consoleControllerMenuObj[i].SetActive(false);
				}
			}
			if (resetMenuObj[0].activeSelf)
			{
				for (int i = 0; i < resetMenuObj.Length; i++)
				{
					resetMenuObj[i].SetActive(false);
				}
				resetMenuBackground.SetActive(false);
				resetMenuText.SetActive(false);
			}
			if (quitMenuObj[0].activeSelf)
			{
				for (int i = 0; i < quitMenuObj.Length; i++)
				{
					quitMenuObj[i].SetActive(false);
				}
				quitMenuBackground.SetActive(false);
				quitMenuText.SetActive(false);
			}
		}

		// Runs after the new currentArray is set, so entry 0 of the new screen gets the highlight
		// and the enabled SettingButtonEnabler.
		HighlightSelection();
	}


	/// <summary>
	/// Plays the second move clip through the same source; nothing in this class calls it.
	/// </summary>
	public void PlayMoveTwo()
	{
		sourceMove.PlayOneShot(moveMenu02);
	}
}
