/*
 * Keeps a menu index 0 to 3 in step with Unity's shadow resolution and publishes a matching label
 * through a static string. Start reads the current resolution into the index. SetShadowQuality
 * saves the index under keyShadow and then applies the matching resolution and label.
 */
using UnityEngine;

public class ShadowsManager : MonoBehaviour
{
    public static string shadowQualityString = string.Empty;
    [HideInInspector]
    public int shadowQualityInt = 2;

    void Start()
    {
        switch (QualitySettings.shadowResolution)
        {
            case ShadowResolution.Low:
                shadowQualityInt = 0;
                shadowQualityString = "LOW";
                break;

            case ShadowResolution.Medium:
                shadowQualityInt = 1;
                shadowQualityString = "MEDIUM";
                break;

            case ShadowResolution.High:
                shadowQualityInt = 2;
                shadowQualityString = "HIGH";
                break;

            case ShadowResolution.VeryHigh:
                shadowQualityInt = 3;
                shadowQualityString = "VERY HIGH";
                break;
        }
    }

    public void SetShadowQuality()
    {
        // The save runs before the switch, so an index outside 0 to 3 is still stored while the
        // resolution and label stay as they were.
        SaveManager.SaveSett_Int("keyShadow", shadowQualityInt);
        switch (shadowQualityInt)
        {
            case 0:
                QualitySettings.shadowResolution = ShadowResolution.Low;
                shadowQualityString = "LOW";
                break;

            case 1:
                QualitySettings.shadowResolution = ShadowResolution.Medium;
                shadowQualityString = "MEDIUM";
                break;

            case 2:
                QualitySettings.shadowResolution = ShadowResolution.High;
                shadowQualityString = "HIGH";
                break;

            case 3:
                QualitySettings.shadowResolution = ShadowResolution.VeryHigh;
                shadowQualityString = "VERY HIGH";
                break;
        }
    }
}
