/*
 * Wipes all saved PlayerPrefs on any frame in which Escape is released.
 */
using UnityEngine;

public class DebugResetPlayerPrefs : MonoBehaviour
{
    private void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
