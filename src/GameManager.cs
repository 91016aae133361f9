/*
 * Holds the game's key bindings and the global player-state flags that other scripts read, and
 * runs the pause menu. Awake copies the inspector bindings and the pause settings into static
 * fields so that any script can read them without a reference, and it clears the action flags.
 * Start then enables control and locks the cursor. Update toggles pause when the pause key is
 * released and plays a show or hide sound. TogglePauseStase flips paused and canBeControlled
 * together and shows or hides the shared pause screen.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    [Header("Pause")]
    public bool lockMouse = true;
    public bool canPause = true;

    /// <summary>
    /// Update handles pausing only while this is assigned. Awake copies it into static_pauseScreen,
    /// which is the object TogglePauseStase actually shows and hides.
    /// </summary>
    public GameObject pauseScreen;
    /// <summary>
    /// Update plays the show and hide clips through this source each time it toggles pause.
    /// </summary>
    public AudioSource pauseScreen_AudioSource;
    public AudioClip pauseScreen_ShowMenu;
    public AudioClip pauseScreen_HideMenu;

    [Header("Generic Buttons")]
    public KeyCode pauseButton = KeyCode.Escape;
    public KeyCode pauseButton_Pad = KeyCode.JoystickButton7;
    public KeyCode jumpButton = KeyCode.Space;
    public KeyCode jumpButton_Pad = KeyCode.JoystickButton0;
    public KeyCode runButton = KeyCode.LeftShift;
    public KeyCode runButton_Pad = KeyCode.JoystickButton8;

    [Header("Interactions Buttons")]
    public KeyCode interactButton = KeyCode.J;
    public KeyCode interactButton_Pad = KeyCode.JoystickButton2;

    [Header("MoveObject Buttons")]
    public KeyCode moveNear = KeyCode.R;
    public KeyCode moveNear_Pad = KeyCode.JoystickButton4;
    public KeyCode moveFar = KeyCode.T;

    [Header("Equip Buttons")]
    public KeyCode showActuatorMenu_Pad = KeyCode.JoystickButton4;
    [Space]
    public KeyCode equipFocus = KeyCode.Alpha1;
    public KeyCode equipFocus_Pad = KeyCode.JoystickButton3;
    public KeyCode equipMove = KeyCode.Alpha2;
    public KeyCode equipMove_Pad = KeyCode.JoystickButton1;
    public KeyCode equipTime = KeyCode.Alpha3;
    public KeyCode equipTime_Pad = KeyCode.JoystickButton2;

    // STATIC VARIABLES
    public static bool canBeMoved = true;
    public static bool canMouseLook = true;
    public static bool canBeControlled;
    public static bool canBeFakeMoved = false;
    public static bool canRun;
    public static bool canCrouch;
    public static bool canJump;
    public static bool isRunning = false;
    public static bool showInteractionGlowTips = true;
    public static bool showButtonInteractionTips;
    public static bool isScreenLocked;
    public static bool focusing = false;
    public static bool flashing = false;
    public static bool rotating = false;
    public static bool moving = false;
    public static bool paused = false;
    public static bool hasActuator_FocusLight = true;
    public static string equippedActuator = "none";
    // controller settings
    public static float mouseSensitivity = 1;
    public static float gamePadSensitivity = 1;
    public static float horAxisMult = 1;
    public static float verAxisMult = 1;
    public static KeyCode static_interactButton;
    public static KeyCode static_interactButton_Pad;
    public static KeyCode static_pauseButton;
    public static KeyCode static_pauseButton_Pad;
    public static KeyCode static_jumpButton;
    public static KeyCode static_jumpButton_Pad;
    public static KeyCode static_runButton;
    public static KeyCode static_runButton_Pad;
    public static KeyCode static_moveNear;
    public static KeyCode static_moveNear_Pad;
    public static KeyCode static_moveFar;
    public static KeyCode static_moveFar_Pad;
    public static KeyCode static_showActuatorMenu_Pad;
    public static KeyCode static_equipFocus;
    public static KeyCode static_equipFocus_Pad;
    public static KeyCode static_equipMove;
    public static KeyCode static_equipMove_Pad;
    public static KeyCode static_equipTime;
    public static KeyCode static_equipTime_Pad;

    // static variables
    public static bool static_canPause;
    /// <summary>
    /// Awake overwrites this only when pauseScreen is set, so a GameManager without one keeps the
    /// pause screen stored by an earlier scene.
    /// </summary>
    public static GameObject static_pauseScreen;

    public static float fake_hor = 0;
    public static float fake_ver = 0;

    /// <summary>
    /// Looked up lazily in Update the first time an unpause is attempted, then reused.
    /// </summary>
    SettingsMenuExplorer pauseComp;


    // ANDROID
    public void SetTouchPressed()
    {
        // Only raises the flag; nothing in this class clears it.
        DetectAndroidTV.touchPressed = true;
    }

    public void SetButtonPressed()
    {
        DetectAndroidTV.buttonPressed = true;
    }


    private void Awake()
    {
        static_canPause = canPause;
        if (pauseScreen != null)
        {
            static_pauseScreen = pauseScreen;
        }

        static_interactButton = interactButton;
        static_interactButton_Pad = interactButton_Pad;

        static_pauseButton = pauseButton;
        static_pauseButton_Pad = pauseButton_Pad;

        static_jumpButton = jumpButton;
        static_jumpButton_Pad = jumpButton_Pad;

        static_runButton = runButton;
        static_runButton_Pad = runButton_Pad;

        static_moveNear = moveNear;
        static_moveNear_Pad = moveNear_Pad;
        static_moveFar = moveFar;
        static_showActuatorMenu_Pad = showActuatorMenu_Pad;

        static_equipFocus = equipFocus;
        static_equipFocus_Pad = equipFocus_Pad;
        static_equipMove = equipMove;
        static_equipTime = equipTime;
        static_equipTime_Pad = equipTime_Pad;
        static_equipMove_Pad = equipMove_Pad;

        // Clears the action flags and the pause state on every Awake, so a reloaded scene does not
        // inherit running, focusing or paused from the previous one.
        canRun = true;
        canCrouch = true;
        canJump = true;
        isRunning = false;
        focusing = false;
        flashing = false;
        rotating = false;
        moving = false;
        paused = false;
    }


    void Start()
    {
        // Returns control, mouse look and movement to the player at scene start, whatever state
        // the previous scene left.
        canBeControlled = true;
        canBeMoved = true;
        canMouseLook = true;
        canBeFakeMoved = false;
        isScreenLocked = true;

        // The lock is reapplied in OnApplicationFocus, because it can be lost while the window is
        // out of focus.
        if (lockMouse == true)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }


    void Update()
    {
        // Both conditions are needed. The static flag lets other code block pausing, and the local
        // pauseScreen check keeps a GameManager without a pause screen from toggling it.
        if (static_canPause == true && pauseScreen != null)
        {
            // GetKeyUp is true only in the frame the key is released, so holding the key toggles
            // once.
            if (Input.GetKeyUp(static_pauseButton) || Input.GetKeyUp(static_pauseButton_Pad))
            {
                if (paused == true)
                {
                    if(pauseComp == null)
                    {
                        pauseComp = FindObjectOfType<SettingsMenuExplorer>();
                    }

                    // Unpausing is skipped while the console controller, restart or exit submenu
                    // is open (the first object of each array), so the pause key does not close
                    // the whole menu from a submenu. Nothing happens if no SettingsMenuExplorer
                    // exists.
                    if (pauseComp && !pauseComp.consoleControllerMenuObj[0].activeSelf && !pauseComp.restartMenuObj[0].activeSelf && !pauseComp.exitMenuObj[0].activeSelf)
                    {
                        TogglePauseStase();
                        pauseScreen_AudioSource.PlayOneShot(pauseScreen_HideMenu);
                    }
                }
                else if (canBeControlled)
                {
                    // Pausing also needs canBeControlled. It is false while paused because the two
                    // are flipped together, and other scripts may clear it to block pausing.
                    TogglePauseStase();
                    pauseScreen_AudioSource.PlayOneShot(pauseScreen_ShowMenu);
                }
            }
        }
    }

    /// <summary>
    /// Stores true as 1 and false as 0, which LoadBool reads back.
    /// </summary>
    public static void SaveBool(string keyToSave, bool value)
    {
        if (value == true)
        {
            PlayerPrefs.SetInt(keyToSave, 1);
        }
        else
        {
            PlayerPrefs.SetInt(keyToSave, 0);
        }
    }

    /// <summary>
    /// For a missing key PlayerPrefs.GetInt returns 0, so the result is false. Any value other than
    /// 0 or 1, for example 2 or -1, also gives false.
    /// </summary>
    public static bool LoadBool(string keyToLoad)
    {
        int boolInt = PlayerPrefs.GetInt(keyToLoad);
        if (boolInt == 0)
        {
            return false;
        }
        else if (boolInt == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs when focus is gained and when it is lost. The focus argument is ignored, and the cursor
    /// is re-locked either way whenever lockMouse is set.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (lockMouse == true)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            vp_Utility.LockCursor = true;
            if (FindObjectOfType<vp_FPInput>())
            {
                FindObjectOfType<vp_FPInput>().MouseCursorBlocksMouseLook = false;
            }
        }
    }

    /// <summary>
    /// Flips paused and canBeControlled in lockstep, so they stay opposite only while no other code
    /// changes one of them alone. Start sets canBeControlled true and Awake sets paused false. If
    /// static_pauseScreen was never set, SetActive throws a NullReferenceException.
    /// </summary>
    public static void TogglePauseStase()
    {
        paused = !paused;
        canBeControlled = !canBeControlled;
        static_pauseScreen.SetActive(paused);
    }
}
