/*
 * Maps Unity's shadow cascade count (0, 2 or 4) to a menu index 0 to 2, with a display label kept
 * in a static string for UI. Start reads the current quality setting into the index, and
 * SetCascade writes the index back.
 */
using UnityEngine;

public class ShadowsCascadeManager : MonoBehaviour
{
    [HideInInspector]
    public int shadCascInt = 0;
    public static string shadCascString= string.Empty;

    void Start()
    {
        // Any count other than 0, 2 or 4 matches no case, which leaves the index at 0 and the
        // label empty.
        switch (QualitySettings.shadowCascades)
        {
            case 0:
                shadCascInt = 0;
                shadCascString = "No Cascade";
                break;
            case 2:
                shadCascInt = 1;
                shadCascString = "Two Cascade";
                break;
            case 4:
                shadCascInt = 2;
                shadCascString = "Four Cascade";
                break;
        }
    }

    /// <summary>
    /// Callers set shadCascInt before calling. An index outside 0 to 2 changes neither the setting
    /// nor the label, and this method saves nothing.
    /// </summary>
    public void SetCascade()
    {
        switch (shadCascInt)
        {
            case 0:
                QualitySettings.shadowCascades = 0;
                shadCascString = "No Cascade";
                break;
            case 1:
                QualitySettings.shadowCascades = 2;
                shadCascString = "Two Cascade";
                break;
            case 2:
                QualitySettings.shadowCascades = 4;
                shadCascString = "Four Cascade";
                break;
        }
    }
}
