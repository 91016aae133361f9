// The main menu scenes, 01_MainMenu and 01_MainMenu_LOCKED: MainMenuExplorer with its screens and
// their entries, the fade and loading UI, and the camera's screen fade with the menu reveal.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The scene's menu objects, for the screens other builders add.</summary>
    public class Menu
    {
        /// <summary>
        /// The scene's MainMenuExplorer. SettButton and MenuExtras read it through m, so it must be
        /// set before either of them runs.
        /// </summary>
        public MainMenuExplorer explorer;
        /// <summary>
        /// The menu's root object. EXTRA, CREDITS and both Extra_Back handlers point their mainMenu
        /// at it.
        /// </summary>
        public GameObject root;
        /// <summary>
        /// The root's own transform. Every menu entry is built directly under this root, which also
        /// carries the Canvas.
        /// </summary>
        public Transform canvas;
        /// <summary>
        /// The full-screen black image, created with alpha 0. It is shared by the explorer and by
        /// the NEW GAME, CONTINUE, reset YES, level and unlock entries.
        /// </summary>
        public Image fadeBlack;
        /// <summary>
        /// Created inactive, and shared by the same scene-loading entries as the fade image.
        /// </summary>
        public Image loadingSprite;
        /// <summary>
        /// Starts with an empty string, which Program's print skips.
        /// </summary>
        public Text loadingText;
    }

    /// <summary>
    /// When locked is true, the menu has no CONTINUE entry, NEW GAME is told it is in the locked
    /// menu, and MenuExtras adds the store and the unlock entry.
    /// </summary>
    static void BuildMainMenu(bool locked)
    {
        // Called with false here, where BuildLevel passes true.
        GameManagerObject(false);
        var m = new Menu();
        m.root = Obj("MainMenu");
        m.canvas = m.root.transform;
        m.root.AddComponent<Canvas>();
        // An alpha of 0 keeps the black image invisible until something raises it.
        m.fadeBlack = Picture("FadeBlack", m.canvas, new Color(0, 0, 0, 0));
        m.loadingSprite = Picture("LoadingSprite", m.canvas, Color.white, false);
        m.loadingText = Label("LoadingText", m.canvas, "");

        // The AudioSource sits on the explorer's object. The camera's reveal further down plays
        // through this same source.
        var explorerGo = Obj("MenuExplorer", m.canvas);
        explorerGo.AddComponent<AudioSource>();
        // m.explorer is stored here, before any SettButton call, because SettButton reads it.
        var ex = m.explorer = explorerGo.AddComponent<MainMenuExplorer>();
        ex.fadeImage = m.fadeBlack;
        ex.moveMenu01 = Clip("MoveMenu01", 0.2f);
        ex.moveMenu02 = Clip("MoveMenu02", 0.2f);
        ex.settMainBackground = Obj("SettingsBackground", m.canvas, false);
        ex.settRightBackground = Obj("SettingsRightBackground", m.canvas, false);
        ex.mainMenuLogo = Picture("Logo", m.canvas, Color.white).gameObject;

        // Main screen
        var main = new List<GameObject>();
        // The main screen's entries are added in the order NEW GAME, CONTINUE (unlocked menu
        // only), SETTINGS, EXTRA, CREDITS, QUIT. MenuExtras may later append UNLOCK FULL GAME
        // after QUIT.
        var newGame = Entry<MainMenu_NewGame>("NewGame", m.canvas, "NEW GAME");
        newGame.menuExplorer = ex; newGame.fadeBlack = m.fadeBlack; newGame.loadingSprite = m.loadingSprite; newGame.loadingText = m.loadingText;
        newGame.isLockedMenu = locked;
        main.Add(newGame.gameObject);
        // cont stays null in the locked menu. The reveal below then receives null for its continue
        // text.
        MainMenu_Continue cont = null;
        if (!locked)
        {
            cont = Entry<MainMenu_Continue>("Continue", m.canvas, "CONTINUE");
            cont.menuExplorer = ex; cont.fadeBlack = m.fadeBlack; cont.loadingSprite = m.loadingSprite; cont.loadingText = m.loadingText;
            main.Add(cont.gameObject);
        }
        var settings = Entry<MainMenu_Settings>("Settings", m.canvas, "SETTINGS");
        settings.menuExplorer = ex;
        main.Add(settings.gameObject);
        var extra = Entry<MainMenu_Extra>("Extra", m.canvas, "EXTRA");
        extra.menuExplorer = ex; extra.mainMenu = m.root;
        main.Add(extra.gameObject);
        var credits = Entry<MainMenu_Credits>("Credits", m.canvas, "CREDITS");
        credits.mainMenu = m.root;
        main.Add(credits.gameObject);
        var quit = Entry<MainMenu_Quit>("Quit", m.canvas, "QUIT");
        quit.menuExplorer = ex;
        main.Add(quit.gameObject);
        ex.consoleMainMenuObj = main.ToArray();

        // Settings screen
        ex.settingsMain = new[]
        {
            SettButton("Video", m, "VIDEO", SettMain_MainMenu.ButtonType.Video, newGame),
            SettButton("Controller", m, "CONTROLLER", SettMain_MainMenu.ButtonType.Controller, newGame),
            LanguageRow(m),
            SettButton("Back", m, "BACK", SettMain_MainMenu.ButtonType.Back, newGame),
        };
        // The first SettingsManagers call, inside VideoScreen, creates the SaveManager object
        // unless one already exists. ControllerScreen and CameraEffects then find it instead of
        // adding a second set of managers.
        ex.consoleVideoMenuObj = VideoScreen(m, newGame);
        ex.consoleControllerMenuObj = ControllerScreen(m, newGame);

        // Reset and quit confirmations
        var resetYes = Entry<ResetMenu_Yes>("ResetYes", m.canvas, "YES", false);
        // The reset YES entry gets the same fade and loading UI as NEW GAME.
        resetYes.menuExplorer = ex; resetYes.fadeBlack = m.fadeBlack; resetYes.loadingSprite = m.loadingSprite; resetYes.loadingText = m.loadingText;
        // In each confirmation, YES comes first and NO second. NO is a plain Back settings button.
        ex.resetMenuObj = new[] { resetYes.gameObject, SettButton("ResetNo", m, "NO", SettMain_MainMenu.ButtonType.Back, newGame) };
        ex.resetMenuBackground = Obj("ResetBackground", m.canvas, false);
        ex.resetMenuText = Label("ResetText", m.canvas, "START A NEW GAME? PROGRESS WILL BE LOST", false).gameObject;
        // Quit YES only receives the explorer, with no fade or loading UI.
        var quitYes = Entry<QuitMenu_Yes>("QuitYes", m.canvas, "YES", false);
        quitYes.menuExplorer = ex;
        ex.quitMenuObj = new[] { quitYes.gameObject, SettButton("QuitNo", m, "NO", SettMain_MainMenu.ButtonType.Back, newGame) };
        ex.quitMenuBackground = Obj("QuitBackground", m.canvas, false);
        ex.quitMenuText = Label("QuitText", m.canvas, "QUIT THE GAME?", false).gameObject;

        // Level select
        var select = new List<GameObject>();
        // Each level name serves both as the entry's label and as its levelToLoad. The list ends
        // with a BACK entry.
        foreach (var level in new[] { "00_W00", "00_W01_P01", "01_W02_P01", "01_W03_P01", "01_W04_P01" })
        {
            // Level entries are passed false, as every submenu entry is, while the main-screen
            // entries take Entry's default.
            var l = Entry<MainMenu_LevelSelect>("Level_" + level, m.canvas, level, false);
            l.levelToLoad = level; l.fadeBlack = m.fadeBlack; l.loadingSprite = m.loadingSprite;
            select.Add(l.gameObject);
        }
        select.Add(SettButton("SelectBack", m, "BACK", SettMain_MainMenu.ButtonType.Back, newGame));
        ex.selectMenuObj = select.ToArray();

        // The extras screen is a separate root with its own Canvas, not a child of the menu
        // canvas.
        extra.extra = ExtraScreen(m);
        // The credits screen is an inactive root of its own, holding a label and an Extra_Back.
        // Its four back icons are plain empty objects.
        credits.credits = Obj("Credits", null, false);
        Label("CreditsText", credits.credits.transform, "CREDITS");
        var creditsBack = credits.credits.AddComponent<Extra_Back>();
        creditsBack.mainMenu = m.root;
        creditsBack.backIconPC = Obj("BackIconPC", credits.credits.transform);
        creditsBack.backIconXbox = Obj("BackIconXbox", credits.credits.transform);
        creditsBack.backIconPS4 = Obj("BackIconPS4", credits.credits.transform);
        creditsBack.backIconSwitch = Obj("BackIconSwitch", credits.credits.transform);

        // The camera: the screen fade and the menu's reveal
        var cam = Obj("Main Camera");
        // The MainMenuCamera tag is what Camera.main looks up.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // FPH_FadeCamera starts at alpha 1, so the menu opens covered.
        cam.AddComponent<FPH_FadeCamera>();
        // CameraEffects calls SettingsManagers again, and by this point it finds the SaveManager
        // that VideoScreen made.
        CameraEffects(cam);
        // MainMenu_MoveUI is handed the logo, two corner pictures and the main-screen entry texts.
        // QUIT and the unlock entry are not among them.
        var reveal = cam.AddComponent<MainMenu_MoveUI>();
        reveal.this_AudioSource = explorerGo.GetComponent<AudioSource>();
        reveal.menuShow = Clip("MenuShow");
        reveal.upperLeft_Sprite = Picture("UpperLeft", m.canvas, Color.white);
        reveal.lowerRight_Sprite = Picture("LowerRight", m.canvas, Color.white);
        reveal.gameLogo = ex.mainMenuLogo.GetComponent<Image>();
        reveal.consoleNewGame = newGame.GetComponent<Text>();
        // This is null in the locked menu, where no CONTINUE entry exists.
        reveal.consoleContinueGame = cont != null ? cont.GetComponent<Text>() : null;
        reveal.consoleSettings = settings.GetComponent<Text>();
        reveal.consoleExtra = extra.GetComponent<Text>();
        reveal.consoleCredits = credits.GetComponent<Text>();
        // MenuExtras runs last because it appends to consoleMainMenuObj, which must already hold
        // the complete main screen.
        MenuExtras(m, locked);
    }

    /// <summary>
    /// Every settings-style button is created inactive and linked to the explorer and to NEW GAME.
    /// Only its name, text and ButtonType differ.
    /// </summary>
    static GameObject SettButton(string name, Menu m, string text, SettMain_MainMenu.ButtonType type, MainMenu_NewGame newGame)
    {
        // Entry puts the button on the menu canvas with its label text.
        var b = Entry<SettMain_MainMenu>(name, m.canvas, text, false);
        b.buttonTYpe = type; b.menuExplorer = m.explorer; b.newGameButton = newGame;
        return b.gameObject;
    }

    static GameObject LanguageRow(Menu m)
    {
        // The entry's own Text is also its langText, so the label it shows doubles as the language
        // display, starting as ENGLISH.
        var row = Entry<SettMain_Language>("Language", m.canvas, "ENGLISH", false);
        row.langText = row.GetComponent<Text>();
        return row.gameObject;
    }

    /// <summary>The video settings rows, then BACK to the settings screen.</summary>
    static GameObject[] VideoScreen(Menu m, MainMenu_NewGame newGame)
    {
        // There is one SaveManager object for the whole menu. Each row below takes its manager
        // from it with GetComponent by type.
        var s = SettingsManagers();
        // Row returns the value label through out, and each row stores that label in its own text
        // field.
        var res = Row<Settings_Resolutions>("Resolution", m, "RESOLUTION", out var resText);
        res.menuExplorerMain = m.explorer; res.resMngr = s.GetComponent<ResolutionsManger>(); res.fullScreenMngr = s.GetComponent<FullScreenManger>(); res.resText = resText;
        var full = Row<Settings_FullScreen>("FullScreen", m, "FULLSCREEN", out var fullText);
        full.menuExplorerMain = m.explorer; full.fullScreenMngr = s.GetComponent<FullScreenManger>(); full.fullScreenText = fullText;
        // On/off rows get a Checker icon. Stepped rows get a Lever with one display string per
        // step.
        Checker(fullText);
        var vsync = Row<Settings_Vsync>("Vsync", m, "VSYNC", out var vsyncText);
        vsync.menuExplorerMain = m.explorer; vsync.vsyncMngr = s.GetComponent<VsyncManager>(); vsync.vsyncMngrText = vsyncText;
        Checker(vsyncText);
        var texture = Row<Settings_Texture>("Textures", m, "TEXTURE QUALITY", out var textureText);
        texture.menuExplorerMain = m.explorer; texture.textureMngr = s.GetComponent<TextureQualityManager>(); texture.textureText = textureText;
        // Lever sets fields by name, so a call with more strings than the UILeverN type has levelN
        // fields would make GetField return null and SetValue throw.
        Lever<UILever4>(textureText, "EIGHTH", "QUARTER", "HALF", "FULL");
        var shadow = Row<Settings_Shadow>("Shadows", m, "SHADOWS", out var shadowText);
        shadow.menuExplorerMain = m.explorer; shadow.shadowMngr = s.GetComponent<ShadowsManager>(); shadow.shadowMngrText = shadowText;
        Lever<UILever4>(shadowText, "LOW", "MEDIUM", "HIGH", "VERY HIGH");
        var aniso = Row<Settings_Anisotropic>("Anisotropic", m, "ANISOTROPIC FILTERING", out var anisoText);
        aniso.menuExplorerMain = m.explorer; aniso.anisoMngr = s.GetComponent<AnisotropicManager>(); aniso.anisoText = anisoText;
        Checker(anisoText);
        var aa = Row<Settings_Antialiasing>("Antialiasing", m, "ANTIALIASING", out var aaText);
        aa.menuExplorerMain = m.explorer; aa.antiaMngr = s.GetComponent<AntialiasingManager>(); aa.antiaMngrText = aaText;
        Lever<UILever6>(aaText, "DISABLED", "EXTREME PERFORMANCE", "PERFORMANCE", "DEFAULT", "QUALITY", "EXTREME QUALITY");
        var ao = Row<Settings_Ssao>("AmbientOcclusion", m, "AMBIENT OCCLUSION", out var aoText);
        ao.menuExplorerMain = m.explorer; ao.aoMngr = s.GetComponent<AmbientOcclusionManger>(); ao.ssaoSettText = aoText;
        Lever<UILever5>(aoText, "DISABLED", "LOWEST", "LOW", "MEDIUM", "HIGH");
        var ssr = Row<Settings_SSR>("Reflections", m, "SCREEN SPACE REFLECTIONS", out var ssrText);
        ssr.menuExplorerMain = m.explorer; ssr.ssrMngr = s.GetComponent<SsrManager>(); ssr.ssrSettText = ssrText;
        Lever<UILever3>(ssrText, "DISABLED", "LOW", "HIGH");
        var blur = Row<Settings_MotionBlur>("MotionBlur", m, "MOTION BLUR", out var blurText);
        blur.menuExplorerMain = m.explorer; blur.blurMngr = s.GetComponent<MotionBloorManager>(); blur.motionBlurSettText = blurText;
        Checker(blurText);
        var gamma = Row<Settings_Gamma>("Gamma", m, "GAMMA", out var gammaText);
        gamma.menuExplorerMain = m.explorer; gamma.gammaCorrMod = s.GetComponent<GammaCorrectionModifier>(); gamma.gammaCorrText = gammaText;
        // Reset_Video gets the SaveManager and every video row except RESOLUTION.
        var reset = Entry<Reset_Video>("VideoReset", m.canvas, "RESET", false);
        reset._saveManager = s; reset.settGamma = gamma; reset.settAA = aa; reset.settAO = ao; reset.settBlur = blur; reset.settSSR = ssr;
        reset.settFull = full; reset.settSync = vsync; reset.settShad = shadow; reset.settAniso = aniso; reset.settText = texture;
        // The rows are returned in build order, followed by RESET and then BACK. BACK uses
        // BackSett rather than Back.
        return new[]
        {
            res.gameObject, full.gameObject, vsync.gameObject, texture.gameObject, shadow.gameObject, aniso.gameObject, aa.gameObject,
            ao.gameObject, ssr.gameObject, blur.gameObject, gamma.gameObject, reset.gameObject,
            SettButton("VideoBack", m, "BACK", SettMain_MainMenu.ButtonType.BackSett, newGame),
        };
    }

    /// <summary>The controller settings rows, then BACK to the settings screen.</summary>
    static GameObject[] ControllerScreen(Menu m, MainMenu_NewGame newGame)
    {
        // This is the same SaveManager VideoScreen made, found again rather than recreated.
        var s = SettingsManagers();
        var mouse = Row<Settings_SensMouse>("MouseSensitivity", m, "MOUSE SENSITIVITY", out var mouseText);
        mouse.menuExplorerMain = m.explorer; mouse.sensMod = s.GetComponent<SensitivityModifier>(); mouse.mouseSensitivityText = mouseText;
        var pad = Row<Settings_SensPad>("PadSensitivity", m, "GAMEPAD SENSITIVITY", out var padText);
        // The mouse and pad rows share one SensitivityModifier, and both invert rows below share
        // one AxisInvertManager.
        pad.menuExplorerMain = m.explorer; pad.sensMod = s.GetComponent<SensitivityModifier>(); pad.gamepadSensitivityText = padText;
        var invX = Row<Settings_AxisInvertX>("InvertX", m, "INVERT X AXIS", out var invXText);
        invX.menuExplorerMain = m.explorer; invX.axisManager = s.GetComponent<AxisInvertManager>(); invX.axisText = invXText;
        Checker(invXText);
        var invY = Row<Settings_AxisInvertY>("InvertY", m, "INVERT Y AXIS", out var invYText);
        invY.menuExplorerMain = m.explorer; invY.axisManager = s.GetComponent<AxisInvertManager>(); invY.axisText = invYText;
        Checker(invYText);
        var reset = Entry<Reset_Controller>("ControllerReset", m.canvas, "RESET", false);
        // Reset_Controller receives all four rows along with the SaveManager.
        reset._saveManager = s; reset.sensMouse = mouse; reset.sensPad = pad; reset.axisInvX = invX; reset.axisInvY = invY;
        return new[]
        {
            mouse.gameObject, pad.gameObject, invX.gameObject, invY.gameObject, reset.gameObject,
            SettButton("ControllerBack", m, "BACK", SettMain_MainMenu.ButtonType.BackSett, newGame),
        };
    }

    /// <summary>The scene's SaveManager (levelInt -1: it never creates the first save) with the
    /// settings managers on its object (the given one, or in the menu its own); made by the first
    /// screen that needs it.</summary>
    static SaveManager SettingsManagers(GameObject go = null)
    {
        // An existing SaveManager is returned as it is, and go is then ignored, so each scene gets
        // its managers only once.
        var found = Object.FindObjectOfType<SaveManager>();
        if (found != null) return found;
        // In the menu no object is passed, so a new object named SaveManager holds every manager.
        // In the level, the GameManager object is passed.
        if (go == null) go = Obj("SaveManager");
        go.AddComponent<TextureQualityManager>();
        go.AddComponent<AnisotropicManager>();
        go.AddComponent<ShadowsManager>();
        go.AddComponent<VsyncManager>();
        go.AddComponent<AntialiasingManager>();
        go.AddComponent<AmbientOcclusionManger>();
        go.AddComponent<MotionBloorManager>();
        go.AddComponent<SsrManager>();
        go.AddComponent<FullScreenManger>();
        go.AddComponent<ResolutionsManger>();
        go.AddComponent<GammaCorrectionModifier>();
        go.AddComponent<SensitivityModifier>();
        go.AddComponent<AxisInvertManager>();
        // SaveManager is added last, beside the thirteen managers already on the object.
        var save = go.AddComponent<SaveManager>();
        save.levelInt = -1;
        return save;
    }

    /// <summary>The camera's effects: the post-processing profile PostProcessingManger pushes the
    /// video settings into, the image effects Settings_SetPostProc sets, and the gamma correction.</summary>
    static void CameraEffects(GameObject cam)
    {
        // The post-processing manager's gameManager points at the SaveManager's object, which
        // holds the settings managers.
        var s = SettingsManagers();
        var profile = new UnityEngine.PostProcessing.PostProcessingProfile { name = "MenuProfile" };
        // Four of the profile's effects are switched on at creation. The others keep the profile's
        // defaults.
        profile.antialiasing.enabled = profile.ambientOcclusion.enabled = profile.screenSpaceReflection.enabled = profile.motionBlur.enabled = true;
        cam.AddComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile = profile;
        var manager = cam.AddComponent<PostProcessingManger>();
        manager.gameManager = s.gameObject;
        // This is a separate profile object, not the one the camera renders with.
        manager.xboxOneProfile = new UnityEngine.PostProcessing.PostProcessingProfile { name = "XboxOneProfile" };
        cam.AddComponent<UnityStandardAssets.ImageEffects.Bloom>();
        cam.AddComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>();
        cam.AddComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
        var post = cam.AddComponent<Settings_PostProc>();
        post.playerCamera = cam.GetComponent<Camera>();
        cam.AddComponent<Settings_SetPostProc>().settPostProc = post;
        // Shader.Find looks the gamma shader up by name and returns null if no loaded shader has
        // that name.
        cam.AddComponent<GammaCorrection>().curShader = Shader.Find("Hidden/GammaCorrection");
        cam.AddComponent<XboxOnePostProc>();
    }

    /// <summary>A settings row: its name entry with the value label beside it.</summary>
    static T Row<T>(string name, Menu m, string text, out Text value) where T : MonoBehaviour
    {
        // The value label is a child of the row, so it is hidden and shown together with the row.
        var row = Entry<T>(name, m.canvas, text, false);
        value = Label(name + "Value", row.transform, "");
        return row;
    }

    /// <summary>The check icon beside an ENABLED/DISABLED value.</summary>
    static void Checker(Text value)
    {
        // An Image goes on a child named Icon, then a UIChecker on the same object, with one blank
        // sprite for yes and one for no.
        var c = Obj("Icon", value.transform).AddComponent<Image>().gameObject.AddComponent<UIChecker>();
        c._text = value; c.checkYes = Icon("CheckYes"); c.checkNo = Icon("CheckNo");
    }

    /// <summary>The lever icon beside a stepped value: one sprite per level, the level strings as in the Inspector.</summary>
    static void Lever<T>(Text value, params string[] levels) where T : MonoBehaviour
    {
        // For example, Lever<UILever3>(t, "DISABLED", "LOW", "HIGH") sets _text to t, sets level0
        // to level2 to the sprites Lever0 to Lever2, and sets level0String to level2String to the
        // three strings.
        var lever = Obj("Icon", value.transform).AddComponent<Image>().gameObject.AddComponent<T>();
        typeof(T).GetField("_text").SetValue(lever, value);
        for (int i = 0; i < levels.Length; i++)
        {
            typeof(T).GetField("level" + i).SetValue(lever, Icon("Lever" + i));
            typeof(T).GetField("level" + i + "String").SetValue(lever, levels[i]);
        }
    }

    /// <summary>
    /// Each icon is a blank 2×2 texture sprite with its pivot at the corner, so only its name tells
    /// the icons apart.
    /// </summary>
    static Sprite Icon(string name)
    {
        var sprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    /// <summary>The extras screen, beside the main menu; Extra_Back returns to it. Three rows of
    /// DreaMini cells (4, 4 and 3), each locked unless its "keyDreaMiniN" is saved; Extra_Selector
    /// moves over them and a confirmed unlocked cell opens its item.</summary>
    static GameObject ExtraScreen(Menu m)
    {
        // The extras screen is an inactive root of its own, with its own Canvas.
        var extra = Obj("ExtraScreen", null, false);
        extra.AddComponent<Canvas>();
        Label("ExtraTitle", extra.transform, "EXTRA");
        var back = extra.AddComponent<Extra_Back>();
        back.mainMenu = m.root;
        back.backIconPC = Obj("BackIconPC", extra.transform);
        back.backIconXbox = Obj("BackIconXbox", extra.transform);
        back.backIconPS4 = Obj("BackIconPS4", extra.transform);
        back.backIconSwitch = Obj("BackIconSwitch", extra.transform);

        extra.AddComponent<AudioSource>();
        var selector = extra.AddComponent<Extra_Selector>();
        selector.moveMenu01 = Clip("MoveMenu01", 0.2f);
        selector.moveMenu02 = Clip("MoveMenu02", 0.2f);
        // One locked sprite, 64×64 with a centred pivot, is shared by all eleven cells.
        var locked = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
        locked.name = "DreaMiniLocked";
        // The rows start at cells 0, 4 and 8, so the cell numbers run from 0 to 10 and each
        // keyDreaMiniN name is unique across the three rows.
        selector.line01 = ExtraRow(extra.transform, 0, 4, locked);
        selector.line02 = ExtraRow(extra.transform, 4, 4, locked);
        selector.line03 = ExtraRow(extra.transform, 8, 3, locked);
        return extra;
    }

    /// <summary>One row of DreaMini cells; the very first cell starts selected.</summary>
    static GameObject[] ExtraRow(Transform extra, int first, int count, Sprite locked)
    {
        var row = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // n is the cell's number across all rows. For example, the second row's third cell is
            // 4 + 2 = 6: it uses keyDreaMini6 and is labelled DREAMINI 7.
            int n = first + i;
            var cell = Picture("DreaMini" + n, extra, Color.white);
            cell.sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
            cell.sprite.name = "DreaMini" + n;
            // Only cell 0 gets an enabled SettingButtonEnabler and first set to true. Every other
            // cell starts with both off.
            cell.gameObject.AddComponent<SettingButtonEnabler>().enabled = n == 0;
            var item = cell.gameObject.AddComponent<Extra_SelectDreaMini>();
            item.first = n == 0;
            item.lockedSprite = locked;
            item.varName = "keyDreaMini" + n;
            // Each cell's item object is created inactive under the extras root, beside the cells
            // rather than inside them.
            item.currentDreaMini = Obj("DreaMiniItem" + n, extra, false);
            Label("DreaMiniName" + n, item.currentDreaMini.transform, "DREAMINI " + (n + 1));
            row[i] = cell.gameObject;
        }
        return row;
    }

    /// <summary>What the menu scenes hold beside the menus: in the locked one, the store and the
    /// unlock entry, last on the main screen.</summary>
    static void MenuExtras(Menu m, bool locked)
    {
        // The unlocked menu gets neither the store nor the unlock entry.
        if (!locked) return;
        // IAPHandler starts store initialization from its own Start.
        Obj("IAPHandler").AddComponent<IAPHandler>();
        // This entry takes the default active state, like the main-screen entries.
        var unlock = Entry<UnlockGameButton>("UnlockGame", m.canvas, "UNLOCK FULL GAME");
        unlock.fadeBlack = m.fadeBlack; unlock.loadingSprite = m.loadingSprite;
        // The existing main-screen array is copied with the unlock entry appended, so it ends up
        // last, and the explorer's array is then replaced.
        var main = new List<GameObject>(m.explorer.consoleMainMenuObj) { unlock.gameObject };
        m.explorer.consoleMainMenuObj = main.ToArray();
    }
}
