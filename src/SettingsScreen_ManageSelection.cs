/*
 * Drives vertical navigation over fifteen rows: thirteen option rows, then Reset, then Back. While
 * the settings screen is active, Update moves an index with wraparound on each vertical push,
 * plays a move sound and repaints the highlight. HandleSelection turns that index into one red
 * outline and one true selected flag; the bloom and chroma rows, for example, react to left/right
 * only while their flag is true. Confirming on Reset or Back calls those scripts, while confirming
 * on an option row does nothing here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen_ManageSelection : MonoBehaviour
{
	/// <summary>
	/// Input is processed only while this object is active by its own flag (activeSelf), regardless
	/// of its parents.
	/// </summary>
	public GameObject settingScreen;

	// Button 01
	[Header("Button 01")]
	public Outline button01_Outline;
	/// <summary>
	/// Each option row pairs an Outline, recoloured to show the highlight, with a script whose
	/// public selected field is set by HandleSelection_Internal.
	/// </summary>
	public Settings_Antialiasing button01_Script;

	// Button 02
	[Header("Button 02")]
	public Outline button02_Outline;
	public Settings_Gamma button02_Script;

	// Button 03
	[Header("Button 03")]
	public Outline button03_Outline;
	public Settings_Ssao button03_Script;

	// Button 04
	[Header("Button 04")]
	public Outline button04_Outline;
	public SettingsScreen_Bloom button04_Script;

	// Button 05
	[Header("Button 05")]
	public Outline button05_Outline;
	public Settings_MotionBlur button05_Script;

	// Button 06
	[Header("Button 06")]
	public Outline button06_Outline;
	public SettingsScreen_Chroma button06_Script;

	// Button 07
	[Header("Button 07")]
	public Outline button07_Outline;
	public SettingsScreen_Vignette button07_Script;

	// Button 08
	[Header("Button 08")]
	public Outline button08_Outline;
	public Settings_SSR button08_Script;

	// Button 09
	[Header("Button 09")]
	public Outline button09_Outline;
	public Settings_Texture button09_Script;

	// Button 10
	[Header("Button 10")]
	public Outline button10_Outline;
	public Settings_Anisotropic button10_Script;

	// Button 11
	[Header("Button 11")]
	public Outline button11_Outline;
	public Settings_Shadow button11_Script;

	// Button 12
	[Header("Button 12")]
	public Outline button12_Outline;
	public SettingsScreen_ShadowCascade button12_Script;

	// Button 13
	[Header("Button 13")]
	public Outline button13_Outline;
	public Settings_Vsync button13_Script;

	// Button Reset
	[Header("Button Reset")]
	public Outline buttonReset_Outline;
	/// <summary>
	/// Reset and Back have no selected flag written here; they act only through the confirm key in
	/// Update, at positions 13 and 14.
	/// </summary>
	public SettingsScreen_Reset buttonReset_Script;

	// Button Back
	[Header("Button Back")]
	public Outline buttonBack_Outline;
	public SettingsScreen_Back buttonBack_Script;

	[Header("Buttons Move Sound")]
	public AudioSource pauseScreen_MainAudioSource;
	public AudioClip pauseScreen_Move;

	/// <summary>
	/// Debounce latch: it is set on the first frame of a vertical push so a held stick moves one
	/// row, and cleared when Vertical returns to zero.
	/// </summary>
	bool moved;
	/// <summary>
	/// This is the index of the highlighted row, kept in 0..14. Positions 0 to 12 map to button01
	/// to button13, 13 is Reset and 14 is Back.
	/// </summary>
	int selectPos;

	void Start()
	{
		moved = false;
		// The list opens on the first option row.
		selectPos = 0;
		HandleSelection();
	}

	/// <summary>
	/// Unity calls this each time the screen is enabled again.
	/// </summary>
	void OnEnable()
	{
		// selectPos is kept, so reopening shows the last highlighted row. Clearing moved stops a
		// latch left set before hiding from swallowing the next push.
		moved = false;
		HandleSelection();
	}

	void Update()
	{
		// Handle controls if pause screen active
		if (settingScreen.activeSelf)
		{
			// Move down
			if (Input.GetAxisRaw("Vertical") < 0 && Input.GetAxisRaw("Horizontal") == 0)
			{
				if (!moved)
				{
					moved = true;

					pauseScreen_MainAudioSource.PlayOneShot(pauseScreen_Move);
					// The step increments, then wraps: 14 becomes 15 and is reset to 0, so moving
					// down from Back lands on the first option.
					if (selectPos <= 14)
					{
						selectPos++;
					}
					if (selectPos > 14)
					{
						selectPos = 0;
					}

					HandleSelection();
				}
			}

			// Move up
			else if (Input.GetAxisRaw("Vertical") > 0 && Input.GetAxisRaw("Horizontal") == 0)
			{
				if (!moved)
				{
					moved = true;

					pauseScreen_MainAudioSource.PlayOneShot(pauseScreen_Move);
					// This mirrors the down step: 0 becomes -1 and wraps to 14, so moving up from
					// the first option lands on Back.
					if (selectPos >= 0)
					{
						selectPos--;
					}
					if (selectPos < 0)
					{
						selectPos = 14;
					}

					HandleSelection();
				}
			}

			// Released
			else if (Input.GetAxisRaw("Vertical") == 0)
			{
				if (moved)
				{
					moved = false;
				}
			}

			// Button Activate
			if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
			{
				// Reset
				if (selectPos == 13)
				{
					// Only positions 13 and 14 act on confirm; rows 0 to 12 change through their
					// own scripts' horizontal input.
					buttonReset_Script.Settings_Reset();
				}

				// Back
				if (selectPos == 14)
				{
					buttonBack_Script.SettingsButton_Close();
				}
			}
		}
	}

	/// <summary>
	/// Maps selectPos to one HandleSelection_Internal call with red and true for the chosen row and
	/// black and false for the rest. An index outside 0..14 would match no branch and leave the
	/// outlines unchanged.
	/// </summary>
	private void HandleSelection()
	{
		if (selectPos == 0)
		{
			// Arguments come as colour/flag pairs in row order, followed by the Reset and Back
			// colours. For example, at index 2 the third pair is red/true and every other pair is
			// black/false.
			HandleSelection_Internal(Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 1)
		{
			HandleSelection_Internal(Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 2)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 3)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 4)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 5)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 6)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 7)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 8)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 9)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 10)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 11)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, Color.black);
		}

		if (selectPos == 12)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, Color.black);
		}

		if (selectPos == 13)
		{
			// At 13 every option flag is false, so no option row reacts to left/right while Reset
			// is highlighted; only the Reset colour is red.
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, Color.black);
		}

		if (selectPos == 14)
		{
			HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.red);
		}
	}

	/// <summary>
	/// Every row is written on each call, so the previous highlight is cleared without tracking
	/// which row held it. The parameter order must match the button fields one to one.
	/// </summary>
	private void HandleSelection_Internal(Color colorButton01, bool selectedButton01,
										Color colorButton02, bool selectedButton02,
										Color colorButton03, bool selectedButton03,
										Color colorButton04, bool selectedButton04,
										Color colorButton05, bool selectedButton05,
										Color colorButton06, bool selectedButton06,
										Color colorButton07, bool selectedButton07,
										Color colorButton08, bool selectedButton08,
										Color colorButton09, bool selectedButton09,
										Color colorButton10, bool selectedButton10,
										Color colorButton11, bool selectedButton11,
										Color colorButton12, bool selectedButton12,
										Color colorButton13, bool selectedButton13,
										Color colorButtonReset,
										Color colorButtonBack)
	{
		button01_Outline.effectColor = colorButton01;
		button01_Script.selected = selectedButton01;

		button02_Outline.effectColor = colorButton02;
		button02_Script.selected = selectedButton02;

		button03_Outline.effectColor = colorButton03;
		button03_Script.selected = selectedButton03;

		button04_Outline.effectColor = colorButton04;
		button04_Script.selected = selectedButton04;

		button05_Outline.effectColor = colorButton05;
		button05_Script.selected = selectedButton05;

		button06_Outline.effectColor = colorButton06;
		button06_Script.selected = selectedButton06;

		button07_Outline.effectColor = colorButton07;
		button07_Script.selected = selectedButton07;

		button08_Outline.effectColor = colorButton08;
		button08_Script.selected = selectedButton08;

		button09_Outline.effectColor = colorButton09;
		button09_Script.selected = selectedButton09;

		button10_Outline.effectColor = colorButton10;
		button10_Script.selected = selectedButton10;

		button11_Outline.effectColor = colorButton11;
		button11_Script.selected = selectedButton11;

		button12_Outline.effectColor = colorButton12;
		button12_Script.selected = selectedButton12;

		button13_Outline.effectColor = colorButton13;
		button13_Script.selected = selectedButton13;

		// Reset and Back receive only a colour; confirm handling in Update keys off selectPos
		// instead of a flag.
		buttonReset_Outline.effectColor = colorButtonReset;

		buttonBack_Outline.effectColor = colorButtonBack;
	}
}
