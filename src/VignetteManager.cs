/*
 * Holds a vignette on/off index and its label in a static string. SetVignette updates only the
 * label and saves nothing.
 */
using UnityEngine;

public class VignetteManager : MonoBehaviour 
{
    [HideInInspector]
    public int vignetteInt = 1;
    public static string vignetteModeString = string.Empty;

    void Start()
    {
        // Start forces the index to 1, so the label always begins as "Enabled" whatever the
        // inspector value.
        vignetteInt = 1;
        switch (vignetteInt)
        {
            case (0): vignetteModeString = "Disabled"; break;
            case (1): vignetteModeString = "Enabled"; break;
        }
    }

    public void SetVignette()
    {
        switch (vignetteInt)
        {
            case (0): vignetteModeString = "Disabled"; break;
            case (1): vignetteModeString = "Enabled"; break;
        }
    }
}
