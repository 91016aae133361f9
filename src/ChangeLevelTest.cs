/*
 * Switches scenes from the arrow keys: when left, right or up is released, it loads one of three
 * test scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLevelTest : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            SceneManager.LoadScene("Test_UFSteam_1");
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            SceneManager.LoadScene("Test_UFSteam_2");
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            SceneManager.LoadScene("Test_UFSteam_3");
        }
    }
}
