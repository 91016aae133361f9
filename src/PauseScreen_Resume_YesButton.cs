using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScreen_Resume_YesButton : MonoBehaviour
{
    public string levelToLoad;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads levelToLoad synchronously by name; the scene must be in the build settings.
    /// </summary>
    public void Press_YesButton() {
        SceneManager.LoadScene(levelToLoad);
    }
}
