// Mobile settings, touch and Android TV.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J18_MobileTests : Play
{
    public J18_MobileTests()
    {
        // Every test in this class starts on Android. After NewStart the platform is set again.
        Application.platform = RuntimePlatform.Android;
    }

    /// <summary>The mobile settings screen: the resolution manager and a label per row.</summary>
    static GameManager SettingsScreen()
    {
        var gm = Scenes.GameManagerObject(false);
        new GameObject("ResolutionManager").AddComponent<SetResOnAwake>();
        return gm;
    }

    static T Row<T>(string name) where T : Component
    {
        var label = Scenes.Label(name, null, "");
        // The enabler on each row label makes that row able to take input.
        label.gameObject.AddComponent<SettingButtonEnabler>();
        return label.gameObject.AddComponent<T>();
    }

    /// <summary>The settings screen with its quality and resolution rows; the resolution row steps with its pad button.</summary>
    static (MobileSett_Quality, MobileSett_Res) QualityAndResolutionRows(bool qualityWithButton)
    {
        MobileSett_Quality quality = null;
        MobileSett_Res resolution = null;
        EngineHost.Build(() =>
        {
            SettingsScreen();
            quality = Row<MobileSett_Quality>("Quality");
            quality.resText = quality.GetComponent<Text>();
            quality.doWithButton = qualityWithButton;
            resolution = Row<MobileSett_Res>("Resolution");
            resolution.resText = resolution.GetComponent<Text>();
            // The resolution row always steps with its pad button, and only the quality row's mode
            // varies.
            resolution.doWithButton = true;
        });
        return (quality, resolution);
    }

    [Fact]
    public void J18_OnAndroidTheQualityAndResolutionRowsApplyAndAreSaved()
    {
        var (quality, resolution) = QualityAndResolutionRows(true);
        Frames(1);
        // The defaults are quality level 5 ("High") at 1280×720.
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        Assert.Equal("High", quality.resText.text);

        // The quality button steps High to Medium, which is level 4.
        Press(KeyCode.JoystickButton3);
        Assert.Equal("Medium", quality.resText.text);
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        // Two resolution presses step it down to "Low", at 853×480.
        Press(KeyCode.JoystickButton2);
        Press(KeyCode.JoystickButton2);
        Assert.Equal("Low", resolution.resText.text);
        Assert.Equal((853, 480), (Screen.width, Screen.height));
        Assert.True(DetectAndroidTV.buttonPressed);
        // Saved indices count from the top entry: quality 1 is Medium and resolution 2 is Low.
        Assert.Equal(1, PlayerPrefs.GetInt("keyQuality"));
        Assert.Equal(2, PlayerPrefs.GetInt("keyResolution"));

        // A new start re-applies the saved level 4 and 853×480.
        NewStart();
        Application.platform = RuntimePlatform.Android;
        EngineHost.Build(() => SettingsScreen());
        Frames(1);
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal((853, 480), (Screen.width, Screen.height));
    }

    [Fact]
    public void RowsWrapAroundAndLabelInItalian()
    {
        PlayerPrefs.SetInt("keyLang", 2);
        var (quality, resolution) = QualityAndResolutionRows(false);
        // With its button off, the quality row needs its enabler on before Return reaches it.
        quality.GetComponent<SettingButtonEnabler>().enabled = true;
        Frames(1);
        // Two Returns step 5→4→3 ("Bassa"). A third wraps back to level 5 ("Alta") and saves index
        // 0.
        for (int i = 0; i < 2; i++) Press(KeyCode.Return);
        Assert.Equal("Bassa", quality.resText.text);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Press(KeyCode.Return);
        Assert.Equal("Alta", quality.resText.text);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal(0, PlayerPrefs.GetInt("keyQuality"));

        // Three presses reach "Molto Bassa" at 640×360. A fourth wraps to "Alta" and saves 0.
        for (int i = 0; i < 3; i++) Press(KeyCode.JoystickButton2);
        Assert.Equal("Molto Bassa", resolution.resText.text);
        Assert.Equal((640, 360), (Screen.width, Screen.height));
        Press(KeyCode.JoystickButton2);
        Assert.Equal("Alta", resolution.resText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("keyResolution"));
    }

    [Fact]
    public void ATouchOnATouchButtonReachesItsSiblingsDoButtonAndSetsTheTouchFlag()
    {
        Button shadowButton = null, testButton = null;
        MobileSett_Shadow shadow = null;
        // The two sprites are told apart by reference with Assert.Same.
        Sprite yes = Sprite.Create(null, default, default), no = Sprite.Create(null, default, default);
        EngineHost.Build(() =>
        {
            var gm = SettingsScreen();
            shadow = Row<MobileSett_Shadow>("Shadow");
            shadow.checkRnd = Scenes.Picture("ShadowCheck", shadow.transform, Color.white);
            shadow.checkYes = yes;
            shadow.checkNo = no;
            var touch = shadow.gameObject.AddComponent<TouchButton_Menu>();
            shadowButton = shadow.gameObject.AddComponent<Button>();
            shadowButton.onClick.AddListener(touch.HandleTouch);
            // The click runs the touch handler and the game manager's touch flag setter in the
            // order they were added.
            shadowButton.onClick.AddListener(gm.SetTouchPressed);
            var debug = new GameObject("DebugButton").AddComponent<Debug_TestTouchButton>();
            testButton = debug.gameObject.AddComponent<Button>();
            testButton.onClick.AddListener(debug.TestButton);
        });
        Frames(1);
        // With nothing saved, shadows start as HardOnly and the check shows the "yes" sprite.
        Assert.Same(yes, shadow.checkRnd.sprite);
        Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);

        // Each click toggles the setting: the first turns shadows off, shows "no" and saves 1, and
        // the second turns them back to HardOnly.
        shadowButton.onClick.Invoke();
        Assert.True(DetectAndroidTV.touchPressed);
        Assert.Same(no, shadow.checkRnd.sprite);
        Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
        Assert.Equal(1, PlayerPrefs.GetInt("keyShadow"));
        shadowButton.onClick.Invoke();
        Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);

        testButton.onClick.Invoke();
        Assert.Contains("Test", Debug.messages);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// A bare RectTransform whose scale the prompt zone drives.
    /// </summary>
    static RectTransform Prompt(string name) => new GameObject(name, typeof(RectTransform)).GetComponent<RectTransform>();

    [Fact]
    public void AndroidModeIsDetectedAndWorldPromptsFollowTouchOrButtons()
    {
        // Android without touch support is detected as ANDROID_TV, while a Windows player is
        // detected as notAndroidTV.
        Input.SetTouchSupported(false);
        EngineHost.Build(() => new GameObject("Detect").AddComponent<DetectAndroidTV>());
        Assert.Equal(DetectAndroidTV.AndroidMode.ANDROID_TV, DetectAndroidTV._androidMode);
        Application.platform = RuntimePlatform.WindowsPlayer;
        EngineHost.Build(() => new GameObject("Detect").AddComponent<DetectAndroidTV>());
        Assert.Equal(DetectAndroidTV.AndroidMode.notAndroidTV, DetectAndroidTV._androidMode);

        NewStart();
        Application.platform = RuntimePlatform.Android;
        GameObject player = null;
        Trigger_WorldUIScaler prompts = null;
        EngineHost.Build(() =>
        {
            new GameObject("Detect").AddComponent<DetectAndroidTV>();
            player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<CharacterController>();
            player.transform.position = new Vector3(0f, 0f, -20f);
            prompts = new GameObject("PromptZone").AddComponent<Trigger_WorldUIScaler>();
            prompts.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            // The PC list holds the touch prompt and the Xbox list holds the pad prompt. The PS4
            // and Switch lists are empty.
            prompts.toScalePc = new[] { Prompt("TouchPrompt") };
            prompts.toScaleXbox = new[] { Prompt("PadPrompt") };
            prompts.toScalePs4 = new RectTransform[0];
            prompts.toScaleSwitch = new RectTransform[0];
        });
        Assert.Equal(DetectAndroidTV.AndroidMode.ANDROID_PHONETABLET, DetectAndroidTV._androidMode);
        Frames(1);
        // Both prompts start at scale zero before the player enters.
        Assert.Equal(Vector3.zero, prompts.toScalePc[0].localScale);

        // On a phone or tablet, entering scales up only the touch prompt, and leaving shrinks it
        // again.
        player.transform.position = Vector3.zero;
        Seconds(0.6f);
        Assert.Equal(1f, prompts.toScalePc[0].localScale.x, 3);
        Assert.Equal(0f, prompts.toScaleXbox[0].localScale.x, 3);
        player.transform.position = new Vector3(0f, 0f, -20f);
        Seconds(0.6f);
        Assert.Equal(0f, prompts.toScalePc[0].localScale.x, 3);

        // Once a pad button has been pressed, entering shows the pad prompt instead.
        DetectAndroidTV.buttonPressed = true;
        player.transform.position = Vector3.zero;
        Seconds(0.6f);
        Assert.Equal(1f, prompts.toScaleXbox[0].localScale.x, 3);
        Assert.Equal(0f, prompts.toScalePc[0].localScale.x, 3);
    }

    [Fact]
    public void TheObbExampleAsksForTheExpansionFileUntilItIsThere()
    {
        // OBB_PATH points to a fresh folder that does not exist yet, so no expansion file can be
        // found.
        string dir = Path.Combine(Path.GetTempPath(), "obb-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("OBB_PATH", dir);
        try
        {
            DownloadObbExample obb = null;
            EngineHost.Build(() =>
            {
                obb = new GameObject("Obb").AddComponent<DownloadObbExample>();
                obb.textInfo = Scenes.Label("Info", null, "");
                obb.downloadCanvas = Scenes.Obj("DownloadCanvas", null, false);
                obb.startCanvas = Scenes.Obj("StartCanvas");
            });
            Frames(1);
            // The missing file shows the download canvas, and a press of pad button 0 asks for one
            // fetch.
            Assert.StartsWith("CANNOT FIND GAME FILE", obb.textInfo.text);
            Assert.True(obb.downloadCanvas.activeSelf);
            Assert.False(obb.startCanvas.activeSelf);
            Press(KeyCode.JoystickButton0);
            Assert.Equal(1, GooglePlayDownloader.FetchRequests);

            // Once the file appears, the next frame swaps to the start canvas.
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "main.1.com.game.obb"), "data");
            Frames(1);
            Assert.False(obb.downloadCanvas.activeSelf);
            Assert.True(obb.startCanvas.activeSelf);

            // Off Android, the info text reports that storage is not available.
            Application.platform = RuntimePlatform.WindowsPlayer;
            Frames(1);
            Assert.StartsWith("EXTERNAL STORAGE IS NOT AVAILABLE", obb.textInfo.text);
        }
        finally
        {
            // The variable and the folder are cleared even if an assertion fails, so later tests
            // are not affected.
            Environment.SetEnvironmentVariable("OBB_PATH", null);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }
}
