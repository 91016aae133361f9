/*
 * Turns an index 0 to 2 into a screen-space reflection label held in a static string. SetSsr also
 * saves the index under keySSR, and no render setting is changed here.
 */
using UnityEngine;

public class SsrManager : MonoBehaviour
{
    [HideInInspector]
    public int ssrInt = 1;
    public static string ssrModeString = string.Empty;

    void Start()
    {
        // Start reads the serialized field (default 1), not any quality setting.
        switch (ssrInt)
        {
            case (0): ssrModeString = "DISABLED"; break;
            case (1): ssrModeString = "LOW"; break;
            case (2): ssrModeString = "HIGH"; break;
        }
    }

    public void SetSsr()
    {
        SaveManager.SaveSett_Int("keySSR", ssrInt);
        switch (ssrInt)
        {
            case (0): ssrModeString = "DISABLED"; break;
            case (1): ssrModeString = "LOW"; break;
            case (2): ssrModeString = "HIGH"; break;
        }
    }
}
