/*
 * Runs the settings screen's vertical navigation. Update reads the Vertical axis once per push,
 * steps selectPos, plays a move sound and calls HandleSelection. HandleSelection passes an outline
 * color and a selected flag for each row to HandleSelection_Internal. Confirming acts only on the
 * Reset and Back rows.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Moves a keyboard or gamepad selection over seven rows, numbered 0 to 4, 6 and 7, and marks the
/// current row with a red outline.
/// </summary>
public class SettingsScreen_ManageSelectionConsole : MonoBehaviour
{
    public GameObject settingScreen;

    [Header("Button 01")]
    public Outline button01_Outline;
    public Settings_Gamma button01_Script;


    [Header("Button 02")]
    public Outline button02_Outline;
    public SettingsScreen_Bloom button02_Script;


    [Header("Button 03")]
    public Outline button03_Outline;
    public Settings_MotionBlur button03_Script;


    [Header("Button 04")]
    public Outline button04_Outline;
    public SettingsScreen_Chroma button04_Script;

    [Header("Button 05")]
    public Outline button05_Outline;
    public SettingsScreen_Vignette button05_Script;

    [Header("Button Reset")]
    public Outline buttonReset_Outline;
    public SettingsScreen_Reset buttonReset_Script;


    [Header("Button Back")]
    public Outline buttonBack_Outline;
    public SettingsScreen_Back buttonBack_Script;


    [Header("Buttons Move Sound")]
    public AudioSource pauseScreen_MainAudioSource;
    public AudioClip pauseScreen_Move;


    /// <summary>
    /// Latch that makes a held stick move only one row. It clears only when Vertical returns to 0.
    /// </summary>
    private bool moved;
    /// <summary>
    /// Kept across disable and enable, so reopening the screen shows the last row.
    /// </summary>
    private int selectPos;

    //Inicio do script
    void Start()
    {
        moved = false;
        selectPos = 0;
        // Applies the outlines right away, so row 0 is marked before any input.
        HandleSelection();
    }

    void OnEnable()
    {
        // Clears the latch, so a push still held when the screen reopens moves at once. Then
        // redraws the outlines for the kept row.
        moved = false;
        HandleSelection();
    }

    void Update()
    {
        // Nothing happens while settingScreen is inactive, even though this component keeps
        // running.
        if (settingScreen.activeSelf)
        {
            //Update do controller selector
            if ((Input.GetAxisRaw("Vertical") < 0) && (Input.GetAxisRaw("Horizontal") == 0))
            {
                if (!moved)
                {
                    moved = true;
                    pauseScreen_MainAudioSource.PlayOneShot(pauseScreen_Move);

                    if (selectPos <= 7)
                    {
                        // Down skips row 5: from 4 it adds 2 to reach 6, and elsewhere it adds 1.
                        // From 7 it reaches 8 and wraps to 0.
                        selectPos += selectPos == 4 ? 2 : 1;
                    }
                    if (selectPos > 7)
                    {
                        selectPos = 0;
                    }
                    HandleSelection();
                }
            }
            else if ((Input.GetAxisRaw("Vertical") > 0) && (Input.GetAxisRaw("Horizontal") == 0))
            {
                if (!moved)
                {
                    moved = true;
                    pauseScreen_MainAudioSource.PlayOneShot(pauseScreen_Move);

                    if (selectPos >= 0)
                    {
                        // Up mirrors this: from 6 it subtracts 2 to land on 4. From 0 it reaches
                        // -1 and wraps to 7.
                        selectPos -= selectPos == 6 ? 2 : 1;
                    }
                    if (selectPos < 0)
                    {
                        selectPos = 7;
                    }
                    HandleSelection();
                }
            }
            else if (Input.GetAxisRaw("Vertical") == 0)
            {
                // A vertical push made while horizontal input is held matches no branch, so it
                // neither moves the selection nor clears the latch.
                if (moved)
                {
                    moved = false;
                }
            }

            //Quando pressionar o botao apropiado
            if (Input.GetKeyUp(KeyCode.Return) || (Input.GetKeyUp(GameManager.static_jumpButton_Pad)))
            {
                // Rows 0 to 4 have no confirm action here. Enter or the pad jump button, on
                // release, only resets or closes.
                if (selectPos == 6)
                {
                    buttonReset_Script.Settings_Reset();
                }
                if (selectPos == 7)
                {
                    buttonBack_Script.SettingsButton_Close();
                }
            }
        }
    }


    //Seddo os stados dos botoes
    void HandleSelection()
    {
        // Each position outlines one button in red and sets selected only on that row's script.
        // Position 5 is never reached; it leaves every outline black and every row unselected.
        if (selectPos == 0)
        {
            HandleSelection_Internal(Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
        }
        if (selectPos == 1)
        {
            HandleSelection_Internal(Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
        }
        if (selectPos == 2)
        {
            HandleSelection_Internal(Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, false, Color.black, Color.black);
        }
        if (selectPos == 3)
        {
            HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, false, Color.black, Color.black);
        }
        if (selectPos == 4)
        {
            HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, true, Color.black, Color.black);
        }
        if (selectPos == 5)
        {
            HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.black);
        }
        if (selectPos == 6)
        {
            HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.red, Color.black);
        }
        if (selectPos == 7)
        {
            HandleSelection_Internal(Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, false, Color.black, Color.red);
        }
    }


    //Controle dos stados dos botoes
    void HandleSelection_Internal(Color colorButton01, bool selectedButton01, Color colorButton02, bool selectedButton02, Color colorButton03, bool selectedButton03,
                                  Color colorButton04, bool selectedButton04, Color colorButton05, bool selectedButton05, Color colorButtonReset, Color colorButtonBack)
    {
        // Every row is written on each call, so the previous highlight is cleared without being
        // tracked.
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

        // Reset and Back get only an outline color; no selected flag is set on their scripts.
        buttonReset_Outline.effectColor = colorButtonReset;

        buttonBack_Outline.effectColor = colorButtonBack;
    }
}
