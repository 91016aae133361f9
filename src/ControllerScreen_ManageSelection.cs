/*
 * Drives up/down selection over the four rows of the controller settings screen: two sensitivity
 * entries, a reset entry and a back entry. While settingScreen is active, Update reads the raw
 * vertical axis, moves selectPos one row per push with wrap-around, and calls HandleSelection.
 * HandleSelection paints the current row's outline red and sets the selected flag on the two
 * sensitivity scripts. Confirm on row 2 resets controller settings and refreshes both sensitivity
 * labels, and confirm on row 3 closes the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ControllerScreen_ManageSelection : MonoBehaviour
{

	public GameObject settingScreen;

	[Header("Button 01")]
	public Outline button01_Outline;
	public Settings_SensMouse button01_Script;

	[Header("Button 02")]
	public Outline button02_Outline;
	public Settings_SensPad button02_Script;

	[Header("Button Reset")]
	public Outline buttonReset_Outline;
	public SaveManager _saveManager;

	[Header("Button Back")]
	public Outline buttonBack_Outline;
	public SettingsScreen_Back buttonBack_Script;

	[Header("Buttons Move Sound")]
	public AudioSource controllerScreen_MainAudioSource;
	public AudioClip controllerScreen_Move;

	/// <summary>
	/// Latch that allows one row step per push: it is set on the first frame of a push and cleared
	/// only when the vertical axis returns to exactly 0, so holding the stick does not scroll.
	/// </summary>
	private bool moved;
	/// <summary>
	/// Row index in the range 0..3: 0 and 1 are the sensitivity entries, 2 is reset and 3 is back.
	/// </summary>
	private int selectPos;

	private void Start()
	{
		moved = false;
		selectPos = 0;

		HandleSelection();
	}

	/// <summary>
	/// Unity calls this each time the screen is enabled again.
	/// </summary>
	private void OnEnable()
	{
		// selectPos is kept, so reopening the screen highlights the row that was last selected;
		// only the latch is cleared, so a held stick does not stay blocked.
		moved = false;

		HandleSelection();
	}

	private void Update()
	{
		if (settingScreen.activeSelf)
		{
			// Horizontal must be exactly 0, so diagonal input is ignored.
			if (Input.GetAxisRaw("Vertical") < 0 && Input.GetAxisRaw("Horizontal") == 0)
			{
				if (!moved)
				{
					moved = true;

					controllerScreen_MainAudioSource.PlayOneShot(controllerScreen_Move);

					// Wraps downward, for example 3 becomes 4 and is then set back to 0 by the
					// next check.
					if (selectPos <= 3)
					{
						selectPos++;
					}
					if (selectPos > 3)
					{
						selectPos = 0;
					}

					HandleSelection();
				}
			}
			else if (Input.GetAxisRaw("Vertical") > 0 && Input.GetAxisRaw("Horizontal") == 0)
			{
				if (!moved)
				{
					moved = true;

					controllerScreen_MainAudioSource.PlayOneShot(controllerScreen_Move);

					// Wraps upward, for example 0 becomes -1 and is then set to 3 by the next
					// check.
					if (selectPos >= 0)
					{
						selectPos--;
					}
					if (selectPos < 0)
					{
						selectPos = 3;
					}

					HandleSelection();
				}
			}
			else if (Input.GetAxisRaw("Vertical") == 0 && moved)
			{
				// The latch is cleared only on a fully neutral vertical axis; a diagonal push
				// leaves it set.
				moved = false;
			}

			// GetKeyUp fires on release, so one press triggers one action; rows 0 and 1 have no
			// confirm action here and only get their selected flag.
			if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
			{
				if (selectPos == 2)
				{
					// The sensitivity labels are refreshed after the reset so they show the reset
					// values.
					_saveManager.ResetController();
					button01_Script.UpdateText();
					button02_Script.UpdateText();
				}
				if (selectPos == 3)
				{
					buttonBack_Script.SettingsButton_Close();
				}
			}
		}
	}

	/// <summary>
	/// A selectPos outside 0..3 matches no branch and leaves every outline as it was.
	/// </summary>
	private void HandleSelection()
	{
		if (selectPos == 0)
		{
			HandleSelection_Internal(Color.red, true, Color.black, false, Color.black, Color.black);
		}
		if (selectPos == 1)
		{
			HandleSelection_Internal(Color.black, false, Color.red, true, Color.black, Color.black);
		}
		if (selectPos == 2)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.red, Color.black);
		}
		if (selectPos == 3)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, Color.red);
		}
	}

	private void HandleSelection_Internal(Color colorButton01, bool selectedButton01, Color colorButton02, bool selectedButton02, Color colorButtonReset, Color colorButtonBack)
	{
		button01_Outline.effectColor = colorButton01;
		// Only the two sensitivity scripts get a selected flag; the reset and back rows change
		// only their outline colour.
		button01_Script.selected = selectedButton01;

		button02_Outline.effectColor = colorButton02;
		button02_Script.selected = selectedButton02;

		buttonReset_Outline.effectColor = colorButtonReset;

		buttonBack_Outline.effectColor = colorButtonBack;
	}




}
