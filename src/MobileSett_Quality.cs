/*
 * Cycles a graphics quality setting through three levels in response to button or key input.
 * Outside the editor it saves the level to PlayerPrefs, and it shows the level's name in English
 * or Italian. Start and OnEnable both reload the saved index and refresh the label. Update watches
 * input and calls DoButton, which steps the index, assigns the matching Quality to the scene's
 * SetResOnAwake and then calls its SetQuality.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MobileSett_Quality : MonoBehaviour
{
    /// <summary>
    /// Update reads its enabled flag to decide whether keyboard and pad confirm presses are handled
    /// when doWithButton is false.
    /// </summary>
    private SettingButtonEnabler enabler;
    private SetResOnAwake resManager;
    public UnityEngine.UI.Text resText;
    [Space]
    public bool doWithButton = false;
    /// <summary>
    /// 0 is High, 1 is Mid and 2 is Low, stored under the key "keyQuality".
    /// </summary>
    int qualityIndex;

    private void Start()
    {
        if (enabler == null)
        {
            enabler = GetComponent<SettingButtonEnabler>();
        }

        if (resManager == null)
        {
            resManager = FindObjectOfType<SetResOnAwake>();
        }

        // In the editor the saved value is skipped, so qualityIndex keeps its in-memory value, which is
        // 0 on first load.
        if (PlayerPrefs.HasKey("keyQuality") && Application.isEditor == false)
        {
            qualityIndex = PlayerPrefs.GetInt("keyQuality");
        }

        UpdateText();
    }

    void OnEnable()
    {
        if (enabler == null)
        {
            enabler = GetComponent<SettingButtonEnabler>();
        }

        if (resManager == null)
        {
            resManager = FindObjectOfType<SetResOnAwake>();
        }

        if (PlayerPrefs.HasKey("keyQuality") && Application.isEditor == false)
        {
            qualityIndex = PlayerPrefs.GetInt("keyQuality");
        }

        UpdateText();
    }

    private void Update()
    {
        if (doWithButton == true)
        {
            if (Input.GetKeyUp(KeyCode.JoystickButton3))
            {
                DetectAndroidTV.buttonPressed = true;
                DoButton();
            }
        }
        else if (enabler.enabled)
        {
            // A confirm press counts only while no directional axis is held, so navigating the
            // menu does not also change quality.
            if (Input.GetAxisRaw("Horizontal") == 0f && Input.GetAxisRaw("Vertical") == 0f)
            {
                if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
                {
                    DoButton();
                }
            }
        }
    }


    public void DoButton()
    {
        // Stepping from 2 gives 3, which the next check wraps to 0, so presses run High, Mid, Low,
        // High.
        if (qualityIndex <= 3)
        { qualityIndex++; } // ADD TO THE INT (0 is High. 2 is Low)

        if (qualityIndex == 3) // If its past 2 then go to 0
        {
            qualityIndex = 0;
        }

        if (!Application.isEditor)
        { PlayerPrefs.SetInt("keyQuality", qualityIndex); }



        if (qualityIndex == 0)
        {
            resManager._quality = SetResOnAwake.Quality.High;
        }

        if (qualityIndex == 1)
        {
            resManager._quality = SetResOnAwake.Quality.Mid;
        }

        if (qualityIndex == 2)
        {
            resManager._quality = SetResOnAwake.Quality.Low;
        }
          
        UpdateText();
        // The label is refreshed first, then SetQuality applies the Quality value just assigned.
        resManager.SetQuality();
    }

    void UpdateText()
    {
        // Only English and Italian are handled; for any other language the label keeps its
        // previous text.
        if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.English)
        {
            if (qualityIndex == 0)
            { resText.text = "High"; }

            if (qualityIndex == 1)
            { resText.text = "Medium"; }

            if (qualityIndex == 2)
            { resText.text = "Low"; }
        }

        if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
        {
            if (qualityIndex == 0)
            { resText.text = "Alta"; }
            if (qualityIndex == 1)
            { resText.text = "Media"; }
            if (qualityIndex == 2)
            { resText.text = "Bassa"; }
        }
    }
}
