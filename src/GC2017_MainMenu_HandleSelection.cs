/*
 * Keeps a highlighted index over three buttons. Vertical input with no horizontal input moves it
 * down or up with wraparound, and the selected outline turns red while the others turn black.
 * Return or joystick button 0 loads the scene named by the selected button's level string. The
 * moved flag makes one push count as one step until the vertical axis is back at zero. OnEnable
 * resets to the first button, which matters because GC17_MainMenu_MoveUI turns this component on
 * after its intro.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GC2017_MainMenu_HandleSelection : MonoBehaviour
{
    public AudioSource mainMenuSource;
    public AudioClip pauseScreen_Move;

    [Header("Button 01")]
    public Outline button01_Outline;
    public string button01_Level;
    [Header("Button 02")]
    public Outline button02_Outline;
    public string button02_Level;
    [Header("Button 03")]
    public Outline button03_Outline;
    public string button03_Level;

    /// <summary>
    /// moved stays true until Vertical reads exactly 0, so holding a key or the stick gives only
    /// one step.
    /// </summary>
    bool moved;
    /// <summary>
    /// Valid values are 0, 1 and 2, for button01, button02 and button03.
    /// </summary>
    int selectPos;

    void Start()
    {
        moved = false;
        selectPos = 0;

        // With selectPos just set to 0, only this first branch runs, which makes button01 red.
        if (selectPos == 0)
        {
            button01_Outline.effectColor = Color.red;
            button02_Outline.effectColor = Color.black;
            button03_Outline.effectColor = Color.black;
        }
        if (selectPos == 1)
        {
            button01_Outline.effectColor = Color.black;
            button02_Outline.effectColor = Color.red;
            button03_Outline.effectColor = Color.black;
        }
        if (selectPos == 2)
        {
            button01_Outline.effectColor = Color.black;
            button02_Outline.effectColor = Color.black;
            button03_Outline.effectColor = Color.red;
        }
    }

    /// <summary>
    /// Runs every time the component is enabled, so turning it back on always starts on button01
    /// with moved cleared.
    /// </summary>
    void OnEnable()
    {
        moved = false;
        selectPos = 0;

        if (selectPos == 0)
        {
            button01_Outline.effectColor = Color.red;
            button02_Outline.effectColor = Color.black;
            button03_Outline.effectColor = Color.black;
        }
        if (selectPos == 1)
        {
            button01_Outline.effectColor = Color.black;
            button02_Outline.effectColor = Color.red;
            button03_Outline.effectColor = Color.black;
        }
        if (selectPos == 2)
        {
            button01_Outline.effectColor = Color.black;
            button02_Outline.effectColor = Color.black;
            button03_Outline.effectColor = Color.red;
        }
    }

    void Update()
    {
        // MOVE DOWN //
        if (Input.GetAxisRaw("Vertical") < 0 && Input.GetAxisRaw("Horizontal") == 0)
        {
            if (!moved)
            {
                moved = true;
                mainMenuSource.PlayOneShot(pauseScreen_Move);

                // Moving down from 2 gives 3 here, and the next check wraps it to 0; from 0 it
                // gives 1.
                if (selectPos <= 2)
                {
                    selectPos += 1;
                }

                if (selectPos > 2)
                {
                    selectPos = 0;
                }

                // After the wrap selectPos is always 0 to 2, so exactly one outline ends up red.
                if (selectPos == 0)
                {
                    button01_Outline.effectColor = Color.red;
                    button02_Outline.effectColor = Color.black;
                    button03_Outline.effectColor = Color.black;
                }
                if (selectPos == 1)
                {
                    button01_Outline.effectColor = Color.black;
                    button02_Outline.effectColor = Color.red;
                    button03_Outline.effectColor = Color.black;
                }
                if (selectPos == 2)
                {
                    button01_Outline.effectColor = Color.black;
                    button02_Outline.effectColor = Color.black;
                    button03_Outline.effectColor = Color.red;
                }
            }
        }

        // MOVE UP //
        else if (Input.GetAxisRaw("Vertical") > 0 && Input.GetAxisRaw("Horizontal") == 0)
        {
            if (!moved)
            {
                moved = true;
                mainMenuSource.PlayOneShot(pauseScreen_Move);

                // Moving up from 0 gives -1, and the next check wraps it to 2; from 2 it gives 1.
                if (selectPos >= 0)
                {
                    selectPos -= 1;
                }

                if (selectPos < 0)
                {
                    selectPos = 2;
                }

                if (selectPos == 0)
                {
                    button01_Outline.effectColor = Color.red;
                    button02_Outline.effectColor = Color.black;
                    button03_Outline.effectColor = Color.black;
                }
                if (selectPos == 1)
                {
                    button01_Outline.effectColor = Color.black;
                    button02_Outline.effectColor = Color.red;
                    button03_Outline.effectColor = Color.black;
                }
                if (selectPos == 2)
                {
                    button01_Outline.effectColor = Color.black;
                    button02_Outline.effectColor = Color.black;
                    button03_Outline.effectColor = Color.red;
                }
            }
        }

        // CANCEL INPUT //
        else if (Input.GetAxisRaw("Vertical") == 0 && moved)
        {
            // The lock only clears here, so a new step needs Vertical back at 0 first; a diagonal
            // with nonzero Horizontal neither moves nor clears the lock.
            moved = false;
        }

        // ENTER SELECITON //
        if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0))
        {
            // Confirm is checked every frame, whatever the movement state. Scenes load by name, so
            // each buttonXX_Level must name a scene in the build.
            if (selectPos == 0)
            {
                SceneManager.LoadScene(button01_Level);
            }

            if (selectPos == 1)
            {
                SceneManager.LoadScene(button02_Level);
            }

            if (selectPos == 2)
            {
                SceneManager.LoadScene(button03_Level);
            }
        }
    }
}
