/*
 * On the title screen, waits for Return or joystick button 7, tints the start text, starts the
 * camera fade and sets calledChange. From then on, each frame checks the fade and loads
 * levelToLoad once the FPH_FadeCamera alpha reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu_Demo_PressStart : MonoBehaviour
{

    public string levelToLoad;
    public Outline startText_Outline;

    public AudioSource this_AudioSource;
    public AudioClip menuHide;

    private bool calledChange;

    // Start is called before the first frame update
    void Start()
    {
        calledChange = false;
    }

    // Update is called once per frame
    void Update()
    {
        // This check comes before the input check below, so the load happens on the frame after a
        // press at the earliest.
        if( calledChange && gameObject.GetComponent<FPH_FadeCamera>().alpha >= 1 ) {
            SceneManager.LoadScene( levelToLoad );
        }

        // On release the outline goes back to black and menuHide plays. On press, below, the
        // outline turns red. Both call FadeOut and set calledChange.
        if( Input.GetKeyUp( KeyCode.Return ) || Input.GetKeyUp( KeyCode.JoystickButton7 ) ) {
            startText_Outline.effectColor = Color.black;
            gameObject.GetComponent<FPH_FadeCamera>().FadeOut();

            this_AudioSource.PlayOneShot( menuHide );

            calledChange = true;
        }

        if( Input.GetKeyDown( KeyCode.Return ) || Input.GetKeyDown( KeyCode.JoystickButton7 ) ) {
            startText_Outline.effectColor = Color.red;
            gameObject.GetComponent<FPH_FadeCamera>().FadeOut();

            calledChange = true;
        }
    }
}
