/*
 * Handles controller navigation of the four-entry pause menu. Vertical input moves selectPos
 * through 0 to 3, wrapping at each end and playing a move sound. Each step rewrites all four
 * outline colours so only the selected entry is red. Releasing Return or the pad jump button calls
 * the matching script: resume toggles pause through GameManager, restart activates a confirmation
 * screen, and entries 2 and 3 open settings. While restartScreen is active, this script takes no
 * input at all.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class PauseScreen_ManageSelection : MonoBehaviour {

    /// <summary>
    /// Its active state gates all input handling in Update.
    /// </summary>
    public GameObject restartScreen;

    [Header( "Button 01" )]
    public Outline button01_Outline;
    public PauseScree_ResumeButton button01_Script;

    [Header( "Button 02" )]
    public Outline button02_Outline;
    public PauseScree_Demo_RestartButton button02_Script;

    [Header( "Button 03" )]
    public Outline button03_Outline;
    public PauseScreen_Settings_Open button03_Script;

    /// <summary>
    /// This button uses the same script type as button 03. Either one hides PauseUI_Main and shows
    /// the Xbox/PS4 settings panel on XboxOne or PS4, or the general panel elsewhere.
    /// </summary>
    [Header( "Button 04" )]
    public Outline button04_Outline;
    public PauseScreen_Settings_Open button04_Script;

    [Header( "Buttons Move Sound" )]
    public AudioSource pauseScreen_MainAudioSource;
    public AudioClip pauseScreen_Move;


    /// <summary>
    /// Debounce flag: set on a step and cleared once Vertical reads exactly 0 again, so a held
    /// stick moves only one entry.
    /// </summary>
    private bool moved;
    /// <summary>
    /// Index of the highlighted entry, 0 to 3, matching the Button 01 to 04 fields in order.
    /// </summary>
    private int selectPos;
    // Start is called before the first frame update
    void Start() {
        moved = false;
        selectPos = 0;

        if( selectPos == 0 ) {
            button01_Outline.effectColor = Color.red;

            button02_Outline.effectColor = Color.black;

            button03_Outline.effectColor = Color.black;

            button04_Outline.effectColor = Color.black;
        }

        if( selectPos == 1 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.red;

            button03_Outline.effectColor = Color.black;

            button04_Outline.effectColor = Color.black;
        }

        if( selectPos == 2 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.black;

            button03_Outline.effectColor = Color.red;

            button04_Outline.effectColor = Color.black;
        }

        if( selectPos == 3 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.black;

            button03_Outline.effectColor = Color.black;

            button04_Outline.effectColor = Color.red;
        }
    }

    /// <summary>
    /// Does not reset selectPos, so reopening the pause menu highlights the entry chosen last time.
    /// On first activation this runs before Start, with selectPos at its default of 0.
    /// </summary>
    void OnEnable() {
        moved = false;

        if( selectPos == 0 ) {
            button01_Outline.effectColor = Color.red;

            button02_Outline.effectColor = Color.black;

            button03_Outline.effectColor = Color.black;

            button04_Outline.effectColor = Color.black;
        }

        if( selectPos == 1 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.red;

            button03_Outline.effectColor = Color.black;

            button04_Outline.effectColor = Color.black;
        }

        if( selectPos == 2 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.black;

            button03_Outline.effectColor = Color.red;

            button04_Outline.effectColor = Color.black;
        }

        if( selectPos == 3 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.black;

            button03_Outline.effectColor = Color.black;

            button04_Outline.effectColor = Color.red;
        }
    }

    // Update is called once per frame
    void Update() {

        // While the confirmation screen is open, this menu neither navigates nor confirms, so one
        // press is not handled by both menus.
        if( !restartScreen.activeSelf ) {
            // Horizontal must be exactly 0, so diagonal stick input moves nothing. A negative
            // Vertical moves to the next entry down.
            if( Input.GetAxisRaw( "Vertical" ) < 0 && Input.GetAxisRaw( "Horizontal" ) == 0 ) {
                if( !moved ) {

                    moved = true;
                    pauseScreen_MainAudioSource.PlayOneShot( pauseScreen_Move );

                    // Wrap example: from 3 the increment gives 4, which the next line sets back to
                    // 0.
                    if( selectPos <= 3 ) selectPos++;
                    if( selectPos > 3 ) selectPos = 0;

                    if( selectPos == 0 ) {
                        button01_Outline.effectColor = Color.red;

                        button02_Outline.effectColor = Color.black;

                        button03_Outline.effectColor = Color.black;

                        button04_Outline.effectColor = Color.black;
                    }

                    if( selectPos == 1 ) {
                        button01_Outline.effectColor = Color.black;

                        button02_Outline.effectColor = Color.red;

                        button03_Outline.effectColor = Color.black;

                        button04_Outline.effectColor = Color.black;
                    }

                    if( selectPos == 2 ) {
                        button01_Outline.effectColor = Color.black;

                        button02_Outline.effectColor = Color.black;

                        button03_Outline.effectColor = Color.red;

                        button04_Outline.effectColor = Color.black;
                    }

                    if( selectPos == 3 ) {
                        button01_Outline.effectColor = Color.black;

                        button02_Outline.effectColor = Color.black;

                        button03_Outline.effectColor = Color.black;

                        button04_Outline.effectColor = Color.red;
                    }
                }
            } else if( Input.GetAxisRaw( "Vertical" ) > 0 && Input.GetAxisRaw( "Horizontal" ) == 0 ) {
                if( !moved ) {

                    moved = true;
                    pauseScreen_MainAudioSource.PlayOneShot( pauseScreen_Move );

                    // From 0 the decrement gives -1, which the next line turns into 3.
                    if( selectPos >= 0 ) selectPos--;
                    if( selectPos < 0 ) selectPos = 3;

                    if( selectPos == 0 ) {
                        button01_Outline.effectColor = Color.red;

                        button02_Outline.effectColor = Color.black;

                        button03_Outline.effectColor = Color.black;

                        button04_Outline.effectColor = Color.black;
                    }

                    if( selectPos == 1 ) {
                        button01_Outline.effectColor = Color.black;

                        button02_Outline.effectColor = Color.red;

                        button03_Outline.effectColor = Color.black;

                        button04_Outline.effectColor = Color.black;
                    }

                    if( selectPos == 2 ) {
                        button01_Outline.effectColor = Color.black;

                        button02_Outline.effectColor = Color.black;

                        button03_Outline.effectColor = Color.red;

                        button04_Outline.effectColor = Color.black;
                    }

                    if( selectPos == 3 ) {
                        button01_Outline.effectColor = Color.black;

                        button02_Outline.effectColor = Color.black;

                        button03_Outline.effectColor = Color.black;

                        button04_Outline.effectColor = Color.red;
                    }
                }
            } else if( Input.GetAxisRaw( "Vertical" ) == 0 && moved ) {
                // Only Vertical is checked here. Releasing it clears the flag even while
                // Horizontal is still held.
                moved = false;
            }

            // Confirm acts on key release and uses the selection after any move made earlier in
            // this frame.
            if( Input.GetKeyUp( KeyCode.Return ) || Input.GetKeyUp( GameManager.static_jumpButton_Pad ) ) {
                if( selectPos == 0 ) {
                    // Press_ResumeButton calls GameManager.TogglePauseStase only when its own
                    // restartScreen is inactive.
                    button01_Script.Press_ResumeButton();
                }

                if( selectPos == 1 ) {
                    // Activates that script's restartScreen if it is inactive. When that is the
                    // same object as restartScreen here, this menu stops taking input from the
                    // next frame.
                    button02_Script.Press_Demo_RestartButton();
                }

                if( selectPos == 2 ) {
                    button03_Script.SettingsButton_Open();
                }

                if( selectPos == 3 ) {
                    button04_Script.SettingsButton_Open();
                }
            }
        }
    }
}
