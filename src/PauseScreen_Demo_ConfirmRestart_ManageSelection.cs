/*
 * Runs the two-button restart confirmation with horizontal input. Right and left move the
 * selection between 0 and 1, wrapping at each end, playing a move sound and outlining the selected
 * button in red. Releasing Return or the pad jump button at 0 calls the yes script, which loads
 * levelToLoad. At 1 it calls the no script, which deactivates its restartScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class PauseScreen_Demo_ConfirmRestart_ManageSelection : MonoBehaviour {

    [Header( "Button 01" )]
    public Outline button01_Outline;
    public PauseScreen_Resume_YesButton button01_Script;

    [Header( "Button 02" )]
    public Outline button02_Outline;
    public PauseScreen_Resume_NoButton button02_Script;

    [Header( "Buttons Move Sound" )]
    public AudioSource pauseScreen_MainAudioSource;
    public AudioClip pauseScreen_Move;


    /// <summary>
    /// Allows one step per push: set when the selection moves and cleared only when Horizontal
    /// reads exactly 0.
    /// </summary>
    private bool moved;
    /// <summary>
    /// Index of the highlighted button: 0 is yes, 1 is no.
    /// </summary>
    private int selectPos;
    // Start is called before the first frame update
    void Start() {
        moved = false;
        selectPos = 0;

        if( selectPos == 0 ) {
            button01_Outline.effectColor = Color.red;

            button02_Outline.effectColor = Color.black;
        }

        if( selectPos == 1 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.red;
        }
    }

    /// <summary>
    /// Keeps selectPos from the last time the dialog was shown and only reapplies its highlight. On
    /// first activation this runs before Start, while selectPos still has its default of 0.
    /// </summary>
    void OnEnable() {
        moved = false;

        if( selectPos == 0 ) {
            button01_Outline.effectColor = Color.red;

            button02_Outline.effectColor = Color.black;
        }

        if( selectPos == 1 ) {
            button01_Outline.effectColor = Color.black;

            button02_Outline.effectColor = Color.red;
        }
    }

    // Update is called once per frame
    void Update() {

        if( Input.GetAxisRaw( "Horizontal" ) > 0 ) {
            if( !moved ) {

                moved = true;
                pauseScreen_MainAudioSource.PlayOneShot( pauseScreen_Move );

                // From 1 the increment reaches 2, which the next line wraps to 0. Likewise, left
                // from 0 gives -1, which wraps to 1.
                if( selectPos <= 1 ) selectPos++;
                if( selectPos > 1 ) selectPos = 0;

                if( selectPos == 0 ) {
                    button01_Outline.effectColor = Color.red;

                    button02_Outline.effectColor = Color.black;
                }

                if( selectPos == 1 ) {
                    button01_Outline.effectColor = Color.black;

                    button02_Outline.effectColor = Color.red;
                }
            }
        } else if( Input.GetAxisRaw( "Horizontal" ) < 0 ) {
            if( !moved ) {

                moved = true;
                pauseScreen_MainAudioSource.PlayOneShot( pauseScreen_Move );

                if( selectPos >= 0 ) selectPos--;
                if( selectPos < 0 ) selectPos = 1;

                if( selectPos == 0 ) {
                    button01_Outline.effectColor = Color.red;

                    button02_Outline.effectColor = Color.black;
                }

                if( selectPos == 1 ) {
                    button01_Outline.effectColor = Color.black;

                    button02_Outline.effectColor = Color.red;
                }
            }
        } else if( Input.GetAxisRaw( "Horizontal" ) == 0 && moved ) {
            moved = false;
        }

        // Acts on key release and reads selectPos after any move handled earlier in the same
        // frame.
        if( Input.GetKeyUp( KeyCode.Return ) || Input.GetKeyUp( GameManager.static_jumpButton_Pad ) ) {
            if( selectPos == 0 ) {
                button01_Script.Press_YesButton();
            }

            if( selectPos == 1 ) {
                button02_Script.Press_NoButton();
            }
        }
    }
}
