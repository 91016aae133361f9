using UnityEngine;

public class PauseScreen_Resume_NoButton : MonoBehaviour {

    public GameObject restartScreen;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Hides the confirmation; the pause menu reads input again once restartScreen is inactive.
    /// </summary>
    public void Press_NoButton() {
        restartScreen.SetActive( false );
    }
}
