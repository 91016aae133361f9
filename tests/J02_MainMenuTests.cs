// Main menus and their buttons.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class J02_MainMenuTests : Play
{
    /// <summary>The full game's menu (bought), or the locked one, as the start loads it, its reveal done.</summary>
    static void Menu(bool full = true)
    {
        // The locked path's Return confirms the picker's default entry. The 1.5 s wait lets the
        // menu finish revealing, so key presses that follow are taken.
        if (full) StartFullGame();
        else { StartGame(); Press(KeyCode.Return); }
        Seconds(1.5f);
    }

    /// <summary>
    /// The marked entry is the one Outline coloured red. Single throws if no entry or several
    /// entries are red, so a double highlight also fails the test.
    /// </summary>
    static string Marked() => Object.FindObjectsOfType<Outline>().Single(o => o.effectColor == Color.red).GetComponent<Text>().text;

    static void Choose(int down)
    {
        for (int i = 0; i < down; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
    }

    /// <summary>
    /// NEW GAME starts marked. Two Down steps open the third entry, whose screen shows VIDEO and
    /// hides the menu, and Escape returns with the mark back on NEW GAME. With no progress, New
    /// Game loads "00_W00" within a second. With "keyReachedLevel" at 3 it instead asks for
    /// confirmation, with ResetYes marked first.
    /// </summary>
    [Fact]
    public void J02_DownToAnEntryAndConfirmOpensItsScreenOrLoadsItsScene()
    {
        Menu();
        Assert.Equal("NEW GAME", Marked());
        Choose(2);
        Assert.Contains("VIDEO", ShownTexts());
        Assert.DoesNotContain("NEW GAME", ShownTexts());
        Press(KeyCode.Escape);
        Assert.Equal("NEW GAME", Marked());

        Press(KeyCode.Return);
        Seconds(1f);
        Assert.Equal("00_W00", ActiveScene);
        Assert.Empty(EngineHost.Exceptions);

        NewStart();
        PlayerPrefs.SetInt("keyReachedLevel", 3);
        Menu();
        Press(KeyCode.Return);
        Assert.Contains("START A NEW GAME? PROGRESS WILL BE LOST", ShownTexts());
        Assert.Equal(Color.red, Get<Outline>("ResetYes").effectColor);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Up at the top stays on NEW GAME. Holding Down for ten frames moves one step only, to
    /// CONTINUE. Eight more presses stop at QUIT, the last entry. The first Return on QUIT only
    /// asks, and the second, with the default answer, sets quitRequested.
    /// </summary>
    [Fact]
    public void CursorMovesOneStepPerPushStopsAtTheEndsAndQuitYesQuits()
    {
        Menu();
        Press(KeyCode.UpArrow);
        Assert.Equal("NEW GAME", Marked());
        Input.SetKey(KeyCode.DownArrow, true);
        Frames(10);
        Input.SetKey(KeyCode.DownArrow, false);
        Frames(1);
        Assert.Equal("CONTINUE", Marked());
        for (int i = 0; i < 8; i++) Press(KeyCode.DownArrow);
        Assert.Equal("QUIT", Marked());
        Press(KeyCode.Return);
        Assert.Contains("QUIT THE GAME?", ShownTexts());
        Assert.False(Application.quitRequested);
        Press(KeyCode.Return);
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// Down then Return answers No: the prompt closes, the mark goes back to NEW GAME and progress
    /// 3 is kept. The console row moves the button reference into newGameButtonConsole, so that
    /// field's path is what returns the mark. Two Returns then open the prompt and take Yes:
    /// "00_W00" loads, "keyReachedLevel" is deleted, and "keyLang" 2 survives.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ResetNoKeepsProgressAndYesErasesItAndStartsAnew(bool consoleNewGame)
    {
        PlayerPrefs.SetInt("keyReachedLevel", 3);
        PlayerPrefs.SetInt("keyLang", 2);
        Menu();
        Press(KeyCode.Return);
        if (consoleNewGame)
        {
            var no = Get<SettMain_MainMenu>("ResetNo");
            no.newGameButtonConsole = no.newGameButton;
            no.newGameButton = null;
        }
        Choose(1);
        Assert.Equal("NEW GAME", Marked());
        Assert.DoesNotContain("START A NEW GAME? PROGRESS WILL BE LOST", ShownTexts());
        Assert.Equal(3, PlayerPrefs.GetInt("keyReachedLevel"));

        Press(KeyCode.Return);
        Press(KeyCode.Return);
        Seconds(1f);
        Assert.Equal("00_W00", ActiveScene);
        Assert.False(PlayerPrefs.HasKey("keyReachedLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("keyLang"));
    }

    /// <summary>
    /// Progress 5 resumes in "04_W01_P03_Dream". Progress 24 stays in "01_MainMenu" and opens level
    /// select with "00_W00" marked, where two Down steps and Return load "01_W02_P01".
    /// </summary>
    [Theory]
    [InlineData(5, "04_W01_P03_Dream")]
    [InlineData(24, "01_MainMenu")]
    public void ContinueResumesTheSavedLevelOrOpensLevelSelectAtTheEnd(int reached, string scene)
    {
        PlayerPrefs.SetInt("keyReachedLevel", reached);
        Menu();
        Choose(1);
        Seconds(1f);
        Assert.Equal(scene, ActiveScene);
        if (reached < 24) return;
        Assert.Equal("00_W00", Marked());
        Choose(2);
        Seconds(1f);
        Assert.Equal("01_W02_P01", ActiveScene);
    }

    /// <summary>
    /// Without progress, Continue loads nothing and its text is drawn at alpha 0.3, compared to two
    /// decimals.
    /// </summary>
    [Fact]
    public void ContinueWithoutProgressIsDimAndDoesNothing()
    {
        Menu();
        Choose(1);
        Seconds(1f);
        Assert.Equal("01_MainMenu", ActiveScene);
        Assert.Equal(0.3f, Get<Text>("Continue").color.a, 2);
    }

    /// <summary>
    /// Entry 4 shows credits and nothing else. Escape brings the menu back. One step Up and Return
    /// then open the extra screen, and at that point no MainMenu object exists.
    /// </summary>
    [Fact]
    public void CreditsAndExtraReplaceTheMainMenuAndBackLeavesTheCredits()
    {
        Menu();
        Choose(4);
        Assert.Equal(new[] { "CREDITS" }, ShownTexts());
        Press(KeyCode.Escape);
        Assert.Contains("NEW GAME", ShownTexts());
        Press(KeyCode.UpArrow);
        Press(KeyCode.Return);
        Assert.True(Find("ExtraScreen").activeSelf);
        Assert.Null(Find("MainMenu"));
    }

    /// <summary>
    /// On the locked menu, New Game skips the reset prompt even with progress 3 and loads the
    /// locked first scene.
    /// </summary>
    [Fact]
    public void LockedMenuNewGameLoadsTheLockedFirstSceneDespiteProgress()
    {
        PlayerPrefs.SetInt("keyReachedLevel", 3);
        Menu(false);
        Press(KeyCode.Return);
        Seconds(1f);
        Assert.Equal("00_W00_LOCKED", ActiveScene);
    }

    /// <summary>
    /// A menu entry whose text is its own name. The Outline is returned because tests read the
    /// highlight from its colour.
    /// </summary>
    static Outline Button(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<Text>().text = name;
        go.AddComponent<SettingButtonEnabler>();
        return go.AddComponent<Outline>();
    }

    /// <summary>
    /// While the menu reveals, Return loads nothing, so the active scene stays empty. After 1.5 s
    /// the selection is enabled and PlayAll sits at (-500, 206). The cursor wraps both ways: Up
    /// from the first entry marks the third, and two Down steps from there go third to first to
    /// second. Return then loads "GC17_W01" in the same frame.
    /// </summary>
    [Fact]
    public void GC17MenuTakesInputOnlyAfterItsRevealThenWrapsAndLoadsTheChosenLevel()
    {
        GC2017_MainMenu_HandleSelection sel = null;
        EngineHost.Build(() =>
        {
            var cam = new GameObject("Main Camera");
            var source = cam.AddComponent<AudioSource>();
            cam.AddComponent<FPH_FadeCamera>();
            sel = cam.AddComponent<GC2017_MainMenu_HandleSelection>();
            sel.mainMenuSource = source;
            (sel.button01_Outline, sel.button01_Level) = (Button("PlayAll"), "GC17_W00");
            (sel.button02_Outline, sel.button02_Level) = (Button("Chapter1"), "GC17_W01");
            (sel.button03_Outline, sel.button03_Level) = (Button("Chapter2"), "GC17_W02");
            var ui = cam.AddComponent<GC17_MainMenu_MoveUI>();
            ui.this_AudioSource = source;
            ui.upperLeft_Sprite = new GameObject("UpperLeft").AddComponent<Image>();
            ui.lowerRight_Sprite = new GameObject("LowerRight").AddComponent<Image>();
            ui.playAll = sel.button01_Outline.gameObject.AddComponent<RectTransform>();
            ui.cap1 = sel.button02_Outline.gameObject.AddComponent<RectTransform>();
            ui.cap2 = sel.button03_Outline.gameObject.AddComponent<RectTransform>();
            ui.gameLogo = new GameObject("Logo").AddComponent<RectTransform>();
        });
        // Two frames let every component's startup run before input begins.
        Frames(2);
        Press(KeyCode.Return);
        Assert.Equal("", ActiveScene);
        Seconds(1.5f);
        Assert.True(sel.enabled);
        Assert.Equal(new Vector2(-500, 206), sel.button01_Outline.GetComponent<RectTransform>().anchoredPosition);
        Press(KeyCode.UpArrow);
        Assert.Equal(Color.red, sel.button03_Outline.effectColor);
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Assert.Equal(Color.red, sel.button02_Outline.effectColor);
        Press(KeyCode.Return);
        Assert.Equal("GC17_W01", ActiveScene);
    }

    /// <summary>
    /// The first entry, "Other", starts highlighted, so Return during the first second leaves the
    /// fade at alpha 0. After the two Down presses the mark is on NewGame. Confirming it disables
    /// the menu at once, and "01_GC18_W00" loads after a second, behind the fade.
    /// </summary>
    [Fact]
    public void GC18MenuConfirmsOnlyTheHighlightedEntryAndLoadsBehindTheFade()
    {
        Image fade = null;
        EngineHost.Build(() =>
        {
            var menu = new GameObject("Menu");
            menu.AddComponent<AudioSource>();
            var gc18 = menu.AddComponent<GC18_MainMenu>();
            var newGame = Button("NewGame").gameObject.AddComponent<GC18_NewGame>();
            newGame.menuComp = gc18;
            newGame.fadeBlack = fade = new GameObject("Fade").AddComponent<Image>();
            fade.color = new Color(0, 0, 0, 0);
            newGame.loadingSprite = new GameObject("Loading").AddComponent<Image>();
            newGame.loadingSprite.gameObject.SetActive(false);
            gc18.mainMenuObj = new[] { Button("Other").gameObject, newGame.gameObject };
        });
        Frames(1);
        Press(KeyCode.Return);
        Seconds(1f);
        Assert.Equal(0f, fade.color.a);
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.False(Object.FindObjectOfType<GC18_MainMenu>().enabled);
        Seconds(1f);
        Assert.Equal("01_GC18_W00", ActiveScene);
    }

    /// <summary>
    /// "Loading" and "Loading2" are registered as scenes whose loader objects point onward, forming
    /// the chain Loading to Loading2 to "00_W00". The fade clears to 0 within a second. Holding
    /// Return marks PressStart red on that frame, and 0.3 s later nothing has loaded yet.
    /// </summary>
    [Fact]
    public void DemoPressStartFadesOutThenLoadsAndTheLoadingScreenLoadsItsLevel()
    {
        Scenes.Register();
        SceneManager.RegisterScene("Loading", () =>
        {
            var l = new GameObject("Loader").AddComponent<MainMenu_Demo_LoadScene>();
            l.levelToLoad = "Loading2";
            l.loadingText = new GameObject("LoadingText").AddComponent<Text>();
            l.loadingSprite = new GameObject("LoadingSprite").AddComponent<Image>();
        });
        SceneManager.RegisterScene("Loading2", () =>
        {
            var l = new GameObject("Loader").AddComponent<SceneManger_LoadScene>();
            l.levelToLoad = "00_W00";
            l.loadingText = new GameObject("LoadingText").AddComponent<Text>();
            l.loadingSprite = new GameObject("LoadingSprite").AddComponent<Image>();
        });
        FPH_FadeCamera fade = null;
        EngineHost.Build(() =>
        {
            var cam = new GameObject("Main Camera");
            fade = cam.AddComponent<FPH_FadeCamera>();
            var start = cam.AddComponent<MainMenu_Demo_PressStart>();
            start.levelToLoad = "Loading";
            start.this_AudioSource = cam.AddComponent<AudioSource>();
            start.startText_Outline = Button("PressStart");
        });
        Seconds(1f);
        Assert.Equal(0f, fade.alpha);
        Input.SetKey(KeyCode.Return, true);
        Frames(1);
        Assert.Equal(Color.red, Get<Outline>("PressStart").effectColor);
        Input.SetKey(KeyCode.Return, false);
        Seconds(0.3f);
        Assert.Equal("", ActiveScene);
        while (ActiveScene == "") Frames(1);
        Assert.Equal(1f, fade.alpha);
        Assert.Equal("Loading", ActiveScene);
        // Each loading scene passes to its level within three frames.
        Frames(3);
        Assert.Equal("Loading2", ActiveScene);
        Frames(3);
        Assert.Equal("00_W00", ActiveScene);
    }

    /// <summary>
    /// The script is given a 2 s delay. At 1.9 s the fade is still clear, and at 2.3 s no quit has
    /// been asked for. By 2.7 s the fade is at 1 and the quit has been requested. The fade read
    /// here is found on the script's object, since the build adds none itself.
    /// </summary>
    [Fact]
    public void EndDemoQuitsOnceItsDelayedFadeCoversTheScreen()
    {
        EngineHost.Build(() => new GameObject("Main Camera").AddComponent<zz_EndDemo_Script>().startChangeLevelAfter = 2f);
        var fade = Object.FindObjectOfType<FPH_FadeCamera>();
        Seconds(1.9f);
        Assert.Equal(0f, fade.alpha);
        Assert.False(Application.quitRequested);
        Seconds(0.4f);
        Assert.False(Application.quitRequested);
        Seconds(0.4f);
        Assert.Equal(1f, fade.alpha);
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// Two frames let the fade start. An alpha of 0 set afterwards then holds for five frames.
    /// FadeOut and FadeIn each end exactly on 1 and 0, because the asserts compare floats exactly,
    /// after 0.6 s each.
    /// </summary>
    [Fact]
    public void FadeKeepsAnAlphaItsCallerSetsAndReachesExactEnds()
    {
        FPH_FadeCamera fade = null;
        EngineHost.Build(() => fade = new GameObject("Enemy").AddComponent<FPH_FadeCamera>());
        Frames(2);
        fade.alpha = 0f;
        Frames(5);
        Assert.Equal(0f, fade.alpha);
        fade.FadeOut();
        Seconds(0.6f);
        Assert.Equal(1f, fade.alpha);
        fade.FadeIn();
        Seconds(0.6f);
        Assert.Equal(0f, fade.alpha);
    }

    /// <summary>
    /// On Windows, a joystick name selects the pad prompts and no joystick selects the key prompts.
    /// The PS4 platform selects the PS4 set without any pad. In each row exactly one prompt is
    /// active.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.WindowsPlayer, true, "Pad")]
    [InlineData(RuntimePlatform.WindowsPlayer, false, "Keys")]
    [InlineData(RuntimePlatform.PS4, false, "PS4")]
    public void PromptsFollowThePadAndPlatform(RuntimePlatform platform, bool pad, string shown)
    {
        Application.platform = platform;
        if (pad) Input.SetJoystickNames("Controller");
        ToggleIfGamepad t = null;
        CheckGamepadOnEnable c = null;
        W00_ToggleTips tips = null;
        EngineHost.Build(() =>
        {
            tips = new GameObject("Tips").AddComponent<W00_ToggleTips>();
            (tips.gamepad_tip, tips.keyboard_tip) = (Tip("PRESS A"), Tip("PRESS E"));
            t = new GameObject("Prompts").AddComponent<ToggleIfGamepad>();
            t.keyboard_Array = new[] { Prompt("Keys") };
            t.gamepad_Array = new[] { Prompt("Pad") };
            t.gamepad_ps4_Array = new[] { Prompt("PS4") };
            c = new GameObject("Check").AddComponent<CheckGamepadOnEnable>();
            c.keyboard = Prompt("CheckKeys");
            c.gamepad = Prompt("CheckPad");
        });
        var all = t.keyboard_Array.Concat(t.gamepad_Array).Concat(t.gamepad_ps4_Array);
        Assert.Equal(new[] { shown }, all.Where(p => p.activeSelf).Select(p => p.name));
        Assert.Equal(pad, c.gamepad.activeSelf);
        Assert.Equal(!pad, c.keyboard.activeSelf);
        // Disabling the check's object switches off both of its prompts.
        c.gameObject.SetActive(false);
        Assert.False(c.gamepad.activeSelf || c.keyboard.activeSelf);
        FPH_LanguageManager.gameLanguage = FPH_LanguageManager.LanguagesEnum.English;
        tips.PlayTip();
        // Only the tip matching the input gets text. The concatenation can equal the expected
        // string only if the other tip's text stays empty.
        Assert.Equal(pad ? "PRESS A" : "PRESS E", tips.gamepad_tip.tipsText.text + tips.keyboard_tip.tipsText.text);
    }

    static TipsShowScript Tip(string text)
    {
        var t = new GameObject(text).AddComponent<TipsShowScript>();
        t.tipsUi = t.gameObject.AddComponent<RectTransform>();
        t.tipsText = t.gameObject.AddComponent<Text>();
        t.tips_English = text;
        return t;
    }

    /// <summary>
    /// Created inactive, so a prompt is active only if the code under test switched it on.
    /// </summary>
    static GameObject Prompt(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
