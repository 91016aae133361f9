/*
 * Steps the mouse and gamepad sensitivity stored in GameManager up or down by 0.05 per call. Each
 * step keeps the value between 0.5 and 2.0, rounds it to three decimals and saves it at once, with
 * mouse and pad under separate keys.
 */
using UnityEngine;
using System;

public class SensitivityModifier : MonoBehaviour
{
    public void MouseSensitivity_Inc()
    {
        GameManager.mouseSensitivity += 0.05f;
        // Clamping comes before rounding, so at a limit the step has no effect: 2.0 + 0.05 = 2.05
        // is clamped back to 2.0.
        GameManager.mouseSensitivity = Mathf.Clamp(GameManager.mouseSensitivity, 0.5f, 2.0f);
        // Repeated 0.05 float steps build up error, and rounding to three places keeps values such
        // as 1.05 exact enough to save and display.
        GameManager.mouseSensitivity = (float)Math.Round(GameManager.mouseSensitivity, 3);
        SaveManager.SaveSett_Float("keyMouseSensitivity", GameManager.mouseSensitivity);
    }
    public void MouseSensitivity_Dec()
    {
        GameManager.mouseSensitivity -= 0.05f;
        GameManager.mouseSensitivity = Mathf.Clamp(GameManager.mouseSensitivity, 0.5f, 2.0f);
        GameManager.mouseSensitivity = (float)Math.Round(GameManager.mouseSensitivity, 3);
        SaveManager.SaveSett_Float("keyMouseSensitivity", GameManager.mouseSensitivity);
    }
    public void GamePadSensitivity_Inc()
    {
        GameManager.gamePadSensitivity += 0.05f;
        GameManager.gamePadSensitivity = Mathf.Clamp(GameManager.gamePadSensitivity, 0.5f, 2.0f);
        GameManager.gamePadSensitivity = (float)Math.Round(GameManager.gamePadSensitivity, 3);
        SaveManager.SaveSett_Float("keyPadSensitivity", GameManager.gamePadSensitivity);
    }
    public void GamepadSensitivity_Dec()
    {
        GameManager.gamePadSensitivity -= 0.05f;
        GameManager.gamePadSensitivity = Mathf.Clamp(GameManager.gamePadSensitivity, 0.5f, 2.0f);
        GameManager.gamePadSensitivity = (float)Math.Round(GameManager.gamePadSensitivity, 3);
        SaveManager.SaveSett_Float("keyPadSensitivity", GameManager.gamePadSensitivity);
    }
}
