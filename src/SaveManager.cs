/*
 * Loads saved video and controller settings from PlayerPrefs, records the furthest level reached,
 * and resets settings to their defaults. In a build, Awake collects nine settings-manager
 * components on the same object and calls LoadAll only if all of them are present. Start then
 * raises keyReachedLevel to this scene's levelInt and shows saveUi when it does. SaveSett_Int and
 * SaveSett_Float write to PlayerPrefs in builds and only log in the editor. Start, LoadAll, both
 * Reset methods and both SaveSett helpers return early on Switch, Xbox One and PS4.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour {

    /// <summary>
    /// Compared with the saved keyReachedLevel in Start. The value -1 skips recording only when no
    /// saved level exists yet.
    /// </summary>
    public int levelInt;
    /// <summary>
    /// Activated whenever Start records a new furthest level.
    /// </summary>
    public GameObject saveUi;
    /// <summary>
    /// These manager references are assigned only in builds, and only when all nine components
    /// exist. Otherwise they stay null.
    /// </summary>
    TextureQualityManager textureMngr;
    AnisotropicManager anisoMngr;
    ShadowsManager shadowMngr;
    VsyncManager vsyncMngr;
    AntialiasingManager aaMngr;
    AmbientOcclusionManger aoMngr;
    MotionBloorManager blurMngr;
    SsrManager ssrMngr;
    FullScreenManger fullMngr;


    void Awake()
    {
        if (Application.isEditor)
        {
        }
        else
        {
            // All nine components are required. If any one is missing, no reference is assigned
            // and LoadAll is not called.
            if (GetComponent<TextureQualityManager>() && GetComponent<AnisotropicManager>() && GetComponent<ShadowsManager>() && GetComponent<VsyncManager>()
            && GetComponent<AntialiasingManager>() && GetComponent<AmbientOcclusionManger>() && GetComponent<MotionBloorManager>() && GetComponent<SsrManager>() && GetComponent<FullScreenManger>())
            {
                textureMngr = GetComponent<TextureQualityManager>();
                anisoMngr = GetComponent<AnisotropicManager>();
                shadowMngr = GetComponent<ShadowsManager>();
                vsyncMngr = GetComponent<VsyncManager>();
                aaMngr = GetComponent<AntialiasingManager>();
                aoMngr = GetComponent<AmbientOcclusionManger>();
                blurMngr = GetComponent<MotionBloorManager>();
                ssrMngr = GetComponent<SsrManager>();
                fullMngr = GetComponent<FullScreenManger>();
                // Called in Awake, so saved settings are applied before the Start methods of
                // objects already in the scene run.
                LoadAll();
            }
        }
    }


    // Use this for initialization
    void Start()
    {
        if (Application.isEditor)
        {
        }
        else
        {
            if(Application.platform == RuntimePlatform.Switch)
            {
                // do nothing on SWITCH
                return;
            }
            if (Application.platform == RuntimePlatform.XboxOne)
            {
                // do nothing on XBOX ONE
                return;
            }
            if (Application.platform == RuntimePlatform.PS4)
            {
                // do nothing on PS4
                return;
            }

            // Example: saved level 3 with levelInt 5 writes 5 and shows saveUi. With levelInt 2
            // nothing happens, so replaying an earlier level never lowers the saved value.
            if (PlayerPrefs.HasKey("keyReachedLevel"))
            {
                int savedLevel = PlayerPrefs.GetInt("keyReachedLevel");
                if (savedLevel < levelInt)
                {
                    PlayerPrefs.SetInt("keyReachedLevel", levelInt);
                    if (saveUi != null && saveUi.activeSelf == false)
                    {
                        saveUi.SetActive(true);
                    }
                }
            }
            else
            {
                // First recording. Any levelInt except -1 is stored as the furthest level reached.
                if (levelInt != -1)
                {
                    PlayerPrefs.SetInt("keyReachedLevel", levelInt);
                    if (saveUi != null && saveUi.activeSelf == false)
                    {
                        saveUi.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// In the editor this only logs the key, so settings changed in play mode are not written to
    /// PlayerPrefs.
    /// </summary>
    public static void SaveSett_Int(string keyToSave, int valueToSave)
    {
        if (Application.isEditor)
        {
            Debug.Log("Saving in Editor...\nKey Saved: " + keyToSave);
        }
        else
        {
            if(Application.platform == RuntimePlatform.Switch)
            {
                return;
            }
            if (Application.platform == RuntimePlatform.XboxOne)
            {
                return;
            }
            if (Application.platform == RuntimePlatform.PS4)
            {
                return;
            }

            PlayerPrefs.SetInt(keyToSave, valueToSave);
        }
    }

    public static void SaveSett_Float(string keyToSave, float valueToSave)
    {
        if (Application.isEditor)
        {
            Debug.Log("Saving in Editor...\nKey Saved: " + keyToSave);
        }
        else
        {
            if (Application.platform == RuntimePlatform.Switch)
            {
                return;
            }
            if (Application.platform == RuntimePlatform.XboxOne)
            {
                return;
            }
            if (Application.platform == RuntimePlatform.PS4)
            {
                return;
            }
            PlayerPrefs.SetFloat(keyToSave, valueToSave);
        }
    }


    /// <summary>
    /// Each setting is applied only if its key exists. A setting that was never saved keeps
    /// whatever value its manager or static field already holds.
    /// </summary>
    public void LoadAll()
    {
        if(Application.platform == RuntimePlatform.Switch)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.XboxOne)
        {
            return;
        }
        if(Application.platform == RuntimePlatform.PS4)
        {
            return;
        }

        // Gamma
        if (PlayerPrefs.HasKey("keyGammaCorr"))
        {
            // Brightness goes into a static field on GammaCorrection rather than through a manager
            // instance.
            GammaCorrection.global_brightnessAmount = PlayerPrefs.GetFloat("keyGammaCorr");

        }

        // TextureQuality
        if (PlayerPrefs.HasKey("keyTextQuality"))
        {
            textureMngr.textureQualityInt = PlayerPrefs.GetInt("keyTextQuality");
            textureMngr.SetTextureQuality();

        }

        // Anisotropic
        if (PlayerPrefs.HasKey("keyAniso"))
        {
            anisoMngr.anisoInt = PlayerPrefs.GetInt("keyAniso");
            // Only 0 and 1 change QualitySettings. Any other stored value is kept in anisoInt but
            // leaves filtering as it was.
            if (anisoMngr.anisoInt == 0)
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
            else if (anisoMngr.anisoInt == 1)
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }


        }

        // Shadow
        if (PlayerPrefs.HasKey("keyShadow"))
        {
            shadowMngr.shadowQualityInt = PlayerPrefs.GetInt("keyShadow");
            shadowMngr.SetShadowQuality();

        }

        // Vsync
        if (PlayerPrefs.HasKey("keyVsync"))
        {
            vsyncMngr.vsyncInt = PlayerPrefs.GetInt("keyVsync");
            vsyncMngr.SetVsync();

        }

        // AA
        if (PlayerPrefs.HasKey("keyAA"))
        {
            aaMngr.aliasingInt = PlayerPrefs.GetInt("keyAA");
            aaMngr.SetAntialiasing();

        }

        // AO
        if (PlayerPrefs.HasKey("keyAO"))
        {
            aoMngr.ambientOcclusionInt = PlayerPrefs.GetInt("keyAO");
            aoMngr.SetAmbienOcclusion();

        }

        // MBlur
        if (PlayerPrefs.HasKey("keyBlur"))
        {
            blurMngr.blurInt = PlayerPrefs.GetInt("keyBlur");
        }


        // SSR
        if (PlayerPrefs.HasKey("keySSR"))
        {
            ssrMngr.ssrInt = PlayerPrefs.GetInt("keySSR");
            ssrMngr.SetSsr();
        }



        // FullScreenResolution
        if (PlayerPrefs.HasKey("keyFullScreen"))
        {
            // The mode read here decides the fullscreen flag used below. If the key is missing,
            // the manager's current value is used.
            fullMngr.fullscreenModeInt = PlayerPrefs.GetInt("keyFullScreen");
        }

        // reso w
        int resoWidth = 0;
        int resoHeight = 0;
        if (PlayerPrefs.HasKey("keyResWidth"))
        {
            resoWidth = PlayerPrefs.GetInt("keyResWidth");
        }
        // reso h
        if (PlayerPrefs.HasKey("keyResHeight"))
        {
            resoHeight = PlayerPrefs.GetInt("keyResHeight");
        }


        // Apply fullscreenResolution
        if (resoWidth > 0 && resoHeight > 0)
        {
            // Modes other than 0 and 1 leave the screen unchanged in both branches.
            if (fullMngr.fullscreenModeInt == 1)
            {
                Screen.SetResolution(resoWidth, resoHeight, true);
            }
            if (fullMngr.fullscreenModeInt == 0)
            {
                Screen.SetResolution(resoWidth, resoHeight, false);
            }
        }
        else // Keeps the current resolution
        {
            if (fullMngr.fullscreenModeInt == 1)
            {
                Screen.fullScreen = true;
            }
            if (fullMngr.fullscreenModeInt == 0)
            {
                Screen.fullScreen = false;
            }
        }

        // CONTROLLER

        // Mouse sensitivity
        if (PlayerPrefs.HasKey("keyMouseSensitivity"))
        {
            // Controller values are written straight into GameManager's static fields.
            GameManager.mouseSensitivity = PlayerPrefs.GetFloat("keyMouseSensitivity");
        }

        // Gamepad sensitivity
        if (PlayerPrefs.HasKey("keyPadSensitivity"))
        {
            GameManager.gamePadSensitivity = PlayerPrefs.GetFloat("keyPadSensitivity");
        }

        // Gamepad inversion hor axis
        if (PlayerPrefs.HasKey("keyHorAxisInv"))
        {
            // The multiplier is read from a key named for axis inversion and stored as a float.
            GameManager.horAxisMult = PlayerPrefs.GetFloat("keyHorAxisInv");
        }

        // Gamepad inversion ver axis
        if (PlayerPrefs.HasKey("keyVerAxisInv"))
        {
            GameManager.verAxisMult = PlayerPrefs.GetFloat("keyVerAxisInv");
        }
    }

    /// <summary>
    /// Each value is reset to 1 and saved again only if its key exists. A setting that was never
    /// saved keeps its in-memory value.
    /// </summary>
    public void ResetController()
    {
        if (Application.platform == RuntimePlatform.Switch)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.XboxOne)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.PS4)
        {
            return;
        }

        // CONTROLLER

        // Mouse sensitivity
        if (PlayerPrefs.HasKey("keyMouseSensitivity"))
        {
            GameManager.mouseSensitivity = 1;
            if (Application.isEditor == false)
            {
                SaveSett_Float("keyMouseSensitivity", 1);
            }
        }

        // Gamepad sensitivity
        if (PlayerPrefs.HasKey("keyPadSensitivity"))
        {
            GameManager.gamePadSensitivity = 1;
            if (Application.isEditor == false)
            {
                SaveSett_Float("keyPadSensitivity", 1);
            }
        }

        // Gamepad inversion hor axis
        if (PlayerPrefs.HasKey("keyHorAxisInv"))
        {
            GameManager.horAxisMult = 1;
            if (Application.isEditor == false)
            {
                SaveSett_Float("keyHorAxisInv", 1);
            }
        }

        // Gamepad inversion ver axis
        if (PlayerPrefs.HasKey("keyVerAxisInv"))
        {
            GameManager.verAxisMult = 1;
            if (Application.isEditor == false)
            {
                SaveSett_Float("keyVerAxisInv", 1);
            }
        }
    }

    /// <summary>
    /// Uses the same pattern as ResetController. Only settings with a saved key are reset, each
    /// manager is given its default value and applies it, and the default is saved back.
    /// </summary>
    public void ResetVideo()
    {
        if (Application.platform == RuntimePlatform.Switch)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.XboxOne)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.PS4)
        {
            return;
        }

        // Gamma
        if (PlayerPrefs.HasKey("keyGammaCorr"))
        {
            // Brightness goes back to 1 in the static field, and 1 is saved.
            GammaCorrection.global_brightnessAmount = 1;
            SaveSett_Float("keyGammaCorr", 1);
        }

        // TextureQuality
        if (PlayerPrefs.HasKey("keyTextQuality"))
        {
            // Texture quality default is 3. Shadow defaults to 2, vsync to 0, antialiasing and
            // ambient occlusion to 3, and SSR to 1.
            textureMngr.textureQualityInt = 3;
            textureMngr.SetTextureQuality();
            SaveSett_Int("keyTextQuality", 3);
        }

        // Anisotropic
        if (PlayerPrefs.HasKey("keyAniso"))
        {
            // Anisotropy and blur only have a toggle, so they are set to 0 and toggled on (1).
            anisoMngr.anisoInt = 0;
            anisoMngr.ToggleAniso();
            SaveSett_Int("keyAniso", 1);
        }

        // Shadow
        if (PlayerPrefs.HasKey("keyShadow"))
        {
            shadowMngr.shadowQualityInt = 2;
            shadowMngr.SetShadowQuality();
            SaveSett_Int("keyShadow", 2);
        }

        // Vsync
        if (PlayerPrefs.HasKey("keyVsync"))
        {
            vsyncMngr.vsyncInt = 0;
            vsyncMngr.SetVsync();
            SaveSett_Int("keyVsync", 0);
        }

        // AA
        if (PlayerPrefs.HasKey("keyAA"))
        {
            aaMngr.aliasingInt = 3;
            aaMngr.SetAntialiasing();
            SaveSett_Int("keyAA", 3);
        }

        // AO
        if (PlayerPrefs.HasKey("keyAO"))
        {
            aoMngr.ambientOcclusionInt = 3;
            aoMngr.SetAmbienOcclusion();
            SaveSett_Int("keyAO", 3);

        }

        // MBlur
        if (PlayerPrefs.HasKey("keyBlur"))
        {
            blurMngr.blurInt = 0;
            blurMngr.ToggleBlur();
            SaveSett_Int("keyBlur", 1);
        }

        // SSR
        if (PlayerPrefs.HasKey("keySSR"))
        {
            ssrMngr.ssrInt = 1;
            ssrMngr.SetSsr();
            SaveSett_Int("keySSR", 1);
        }

        // FullScreenResolution
        if (PlayerPrefs.HasKey("keyFullScreen"))
        {
            // The saved value is always 1, whatever ToggleFullScreen leaves in fullscreenModeInt.
            fullMngr.fullscreenModeInt = 1;
            fullMngr.ToggleFullScreen();
            SaveSett_Int("keyFullScreen", 1);
        }
    }
}
