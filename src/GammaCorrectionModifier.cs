/*
 * Steps the shared brightness up or down by 0.05 within 0.7 to 1.5 and saves it under a settings
 * key. GammaCorrection picks up the new value on its next Update.
 */
using UnityEngine;


public class GammaCorrectionModifier : MonoBehaviour
{
    public void Brightness_Inc()
    {
        GammaCorrection.global_brightnessAmount += 0.05f;
        GammaCorrection.global_brightnessAmount = Mathf.Clamp(GammaCorrection.global_brightnessAmount, 0.7f, 1.5f);
        // Rounding to three places keeps a sum like 1.05 + 0.05 at 1.1 instead of drifting. At
        // 1.5, a further step gives 1.55, which is clamped back to 1.5.
        GammaCorrection.global_brightnessAmount = (float)System.Math.Round(GammaCorrection.global_brightnessAmount, 3);

        SaveManager.SaveSett_Float("keyGammaCorr", GammaCorrection.global_brightnessAmount);
    }


    public void Brightness_Dec()
    {
        GammaCorrection.global_brightnessAmount -= 0.05f;
        GammaCorrection.global_brightnessAmount = Mathf.Clamp(GammaCorrection.global_brightnessAmount, 0.7f, 1.5f);
        GammaCorrection.global_brightnessAmount = (float)System.Math.Round(GammaCorrection.global_brightnessAmount, 3);

        SaveManager.SaveSett_Float("keyGammaCorr", GammaCorrection.global_brightnessAmount);
    }
}
