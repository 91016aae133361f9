/*
 * Maps Unity's master texture limit to a menu index in which a higher number means sharper
 * textures, with a static label for UI. Start reads the limit into the index. SetTextureQuality
 * saves the index under keyTextQuality and applies the reverse mapping.
 */
using UnityEngine;

public class TextureQualityManager : MonoBehaviour 
{
    public static string textureQualityString = string.Empty;
    [HideInInspector]
    public int textureQualityInt = 0;

    void Start () 
    {
		// The index is 3 minus the limit: limit 1 gives index 2 and "HALF". A limit above 3 leaves
		// the index at 0 and the label empty.
		switch (QualitySettings.masterTextureLimit)
        {
            case 0:
                textureQualityInt = 3;
                textureQualityString = "FULL";
                break;
            case 1:
                textureQualityInt = 2;
                textureQualityString = "HALF";
                break;
            case 2:
                textureQualityInt = 1;
                textureQualityString = "QUARTER";
                break;
            case 3:
                textureQualityInt = 0;
                textureQualityString = "EIGHTH";
                break;
        }
	}

    public void SetTextureQuality()
    {
        SaveManager.SaveSett_Int("keyTextQuality", textureQualityInt);
        // An index outside 0 to 3 is saved but leaves the texture limit and label unchanged.
        switch (textureQualityInt)
        {
            case 3:
                QualitySettings.masterTextureLimit = 0;
                textureQualityString = "FULL";
                break;
            case 2:
                QualitySettings.masterTextureLimit = 1;
                textureQualityString = "HALF";
                break;
            case 1:
                QualitySettings.masterTextureLimit = 2;
                textureQualityString = "QUARTER";
                break;
            case 0:
                QualitySettings.masterTextureLimit = 3;
                textureQualityString = "EIGHTH";
                break;
        }
    }
}
