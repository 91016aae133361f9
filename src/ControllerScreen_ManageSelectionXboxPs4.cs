/*
 * Runs controller navigation for a three-entry settings menu, and only while settingScreen is
 * active. Down and up move the selected index through 0, 1 and 2, wrapping at each end and playing
 * the move sound on every step. HandleSelection then recolours the outlines so the current entry
 * is red. Releasing Return or the pad jump button resets controller settings at index 1 or calls
 * the back script at index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerScreen_ManageSelectionXboxPs4 : MonoBehaviour {

    public GameObject settingScreen;

    [Header("Button 01")]
    public Outline button01_Outline;
    public Settings_SensPad button01_Script;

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
    /// Set when a step is taken and cleared only once the vertical axis returns to exactly 0.
    /// Without it, holding the stick would move one entry every frame instead of one per push.
    /// </summary>
    private bool moved;
    private int selectPos;

    // Start is called before the first frame update
    void Start() {
        moved = false;
        selectPos = 0;
        HandleSelection();
    }

    /// <summary>
    /// selectPos is not reset here, so reopening the screen highlights the entry that was selected
    /// last time.
    /// </summary>
    void OnEnable() {
        moved = false;
        HandleSelection();
    }

    // Update is called once per frame
    void Update() {

        if( settingScreen.activeSelf ) {
            if( Input.GetAxisRaw( "Vertical" ) < 0 && Input.GetAxisRaw( "Horizontal" ) == 0 ) {
                if( !moved ) {

                    moved = true;
                    controllerScreen_MainAudioSource.PlayOneShot( controllerScreen_Move );

                    // Wraps downward: from 2 the increment gives 3, which the next line turns into
                    // 0.
                    if( selectPos <= 2 ) selectPos++;
                    if( selectPos > 2 ) selectPos = 0;

                    HandleSelection();
                }
            } else if( Input.GetAxisRaw( "Vertical" ) > 0 && Input.GetAxisRaw( "Horizontal" ) == 0 ) {
                if( !moved ) {

                    moved = true;
                    controllerScreen_MainAudioSource.PlayOneShot( controllerScreen_Move );

                    // Wraps upward: from 0 the decrement gives -1, which the next line turns into
                    // 2.
                    if( selectPos >= 0 ) selectPos--;
                    if( selectPos < 0 ) selectPos = 2;

                    HandleSelection();
                }
            } else if( Input.GetAxisRaw( "Vertical" ) == 0 && moved ) {
                moved = false;
            }

            if( Input.GetKeyUp( KeyCode.Return ) || Input.GetKeyUp( GameManager.static_jumpButton_Pad ) ) {
                // Index 0 has no confirm action here; while it is highlighted, the only effect is
                // that button01_Script.selected is true.
                if( selectPos == 1 ) {
                    _saveManager.ResetController();
                    // Runs after ResetController, so the text is refreshed only once the reset has
                    // been applied.
                    button01_Script.UpdateText();
                }

                if( selectPos == 2 ) {
                    buttonBack_Script.SettingsButton_Close();
                }
            }
        }
    }

    void HandleSelection() {
        if( selectPos == 0 ) HandleSelection_Internal( Color.red, true, Color.black, Color.black );
        if( selectPos == 1 ) HandleSelection_Internal( Color.black, false, Color.red, Color.black );
        if( selectPos == 2 ) HandleSelection_Internal( Color.black, false, Color.black, Color.red );
    }

    void HandleSelection_Internal( Color colorButton01, bool selectedButton01, Color colorButtonReset, Color colorButtonBack ) {
        button01_Outline.effectColor = colorButton01;
        button01_Script.selected = selectedButton01;

        buttonReset_Outline.effectColor = colorButtonReset;
        buttonBack_Outline.effectColor = colorButtonBack;
    }
}
