using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PauseScree_ResumeButton : MonoBehaviour
{
    public GameObject restartScreen;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // JoystickButton1 resumes no matter which pause entry is highlighted.
        if( Input.GetKeyUp( KeyCode.JoystickButton1 ) ) {
            Press_ResumeButton();
        }
    }

    public void Press_ResumeButton() {
        // Blocked while the restart confirmation is open, so that button cannot resume from behind
        // the overlay.
        if( !restartScreen.activeSelf ) {
            GameManager.TogglePauseStase();
        }
    }
}
