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
        public MainMenuExplorer explorer;
        public GameObject root;
        public Transform canvas;
        public Image fadeBlack;
        public Image loadingSprite;
        public Text loadingText;
    }

    static void BuildMainMenu(bool locked)
    {
        GameManagerObject(false);
        var m = new Menu();
        m.root = Obj("MainMenu");
        m.canvas = m.root.transform;
        m.root.AddComponent<Canvas>();
        m.fadeBlack = Picture("FadeBlack", m.canvas, new Color(0, 0, 0, 0));
        m.loadingSprite = Picture("LoadingSprite", m.canvas, Color.white, false);
        m.loadingText = Label("LoadingText", m.canvas, "");

        var explorerGo = Obj("MenuExplorer", m.canvas);
        explorerGo.AddComponent<AudioSource>();
        var ex = m.explorer = explorerGo.AddComponent<MainMenuExplorer>();
        ex.fadeImage = m.fadeBlack;
        ex.moveMenu01 = Clip("MoveMenu01", 0.2f);
        ex.moveMenu02 = Clip("MoveMenu02", 0.2f);
        ex.settMainBackground = Obj("SettingsBackground", m.canvas, false);
        ex.settRightBackground = Obj("SettingsRightBackground", m.canvas, false);
        ex.mainMenuLogo = Picture("Logo", m.canvas, Color.white).gameObject;

        // Main screen
        var main = new List<GameObject>();
        var newGame = Entry<MainMenu_NewGame>("NewGame", m.canvas, "NEW GAME");
        newGame.menuExplorer = ex; newGame.fadeBlack = m.fadeBlack; newGame.loadingSprite = m.loadingSprite; newGame.loadingText = m.loadingText;
        newGame.isLockedMenu = locked;
        main.Add(newGame.gameObject);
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
        ex.consoleVideoMenuObj = VideoScreen(m, newGame);
        ex.consoleControllerMenuObj = ControllerScreen(m, newGame);

        // Reset and quit confirmations
        var resetYes = Entry<ResetMenu_Yes>("ResetYes", m.canvas, "YES", false);
        resetYes.menuExplorer = ex; resetYes.fadeBlack = m.fadeBlack; resetYes.loadingSprite = m.loadingSprite; resetYes.loadingText = m.loadingText;
        ex.resetMenuObj = new[] { resetYes.gameObject, SettButton("ResetNo", m, "NO", SettMain_MainMenu.ButtonType.Back, newGame) };
        ex.resetMenuBackground = Obj("ResetBackground", m.canvas, false);
        ex.resetMenuText = Label("ResetText", m.canvas, "START A NEW GAME? PROGRESS WILL BE LOST", false).gameObject;
        var quitYes = Entry<QuitMenu_Yes>("QuitYes", m.canvas, "YES", false);
        quitYes.menuExplorer = ex;
        ex.quitMenuObj = new[] { quitYes.gameObject, SettButton("QuitNo", m, "NO", SettMain_MainMenu.ButtonType.Back, newGame) };
        ex.quitMenuBackground = Obj("QuitBackground", m.canvas, false);
        ex.quitMenuText = Label("QuitText", m.canvas, "QUIT THE GAME?", false).gameObject;

        // Level select
        var select = new List<GameObject>();
        foreach (var level in new[] { "00_W00", "00_W01_P01", "01_W02_P01", "01_W03_P01", "01_W04_P01" })
        {
            var l = Entry<MainMenu_LevelSelect>("Level_" + level, m.canvas, level, false);
            l.levelToLoad = level; l.fadeBlack = m.fadeBlack; l.loadingSprite = m.loadingSprite;
            select.Add(l.gameObject);
        }
        select.Add(SettButton("SelectBack", m, "BACK", SettMain_MainMenu.ButtonType.Back, newGame));
        ex.selectMenuObj = select.ToArray();

        extra.extra = ExtraScreen(m);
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
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<FPH_FadeCamera>();
        var reveal = cam.AddComponent<MainMenu_MoveUI>();
        reveal.this_AudioSource = explorerGo.GetComponent<AudioSource>();
        reveal.menuShow = Clip("MenuShow");
        reveal.upperLeft_Sprite = Picture("UpperLeft", m.canvas, Color.white);
        reveal.lowerRight_Sprite = Picture("LowerRight", m.canvas, Color.white);
        reveal.gameLogo = ex.mainMenuLogo.GetComponent<Image>();
        reveal.consoleNewGame = newGame.GetComponent<Text>();
        reveal.consoleContinueGame = cont != null ? cont.GetComponent<Text>() : null;
        reveal.consoleSettings = settings.GetComponent<Text>();
        reveal.consoleExtra = extra.GetComponent<Text>();
        reveal.consoleCredits = credits.GetComponent<Text>();
        MenuExtras(m, locked);
    }

    static GameObject SettButton(string name, Menu m, string text, SettMain_MainMenu.ButtonType type, MainMenu_NewGame newGame)
    {
        var b = Entry<SettMain_MainMenu>(name, m.canvas, text, false);
        b.buttonTYpe = type; b.menuExplorer = m.explorer; b.newGameButton = newGame;
        return b.gameObject;
    }

    static GameObject LanguageRow(Menu m)
    {
        var row = Entry<SettMain_Language>("Language", m.canvas, "ENGLISH", false);
        row.langText = row.GetComponent<Text>();
        return row.gameObject;
    }

    /// <summary>The video settings rows, then BACK to the settings screen.</summary>
    static GameObject[] VideoScreen(Menu m, MainMenu_NewGame newGame)
    {
        return new[] { SettButton("VideoBack", m, "BACK", SettMain_MainMenu.ButtonType.BackSett, newGame) };
    }

    /// <summary>The controller settings rows, then BACK to the settings screen.</summary>
    static GameObject[] ControllerScreen(Menu m, MainMenu_NewGame newGame)
    {
        return new[] { SettButton("ControllerBack", m, "BACK", SettMain_MainMenu.ButtonType.BackSett, newGame) };
    }

    /// <summary>The extras screen, beside the main menu; Extra_Back returns to it. Three rows of
    /// DreaMini cells (4, 4 and 3), each locked unless its "keyDreaMiniN" is saved; Extra_Selector
    /// moves over them and a confirmed unlocked cell opens its item.</summary>
    static GameObject ExtraScreen(Menu m)
    {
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
        var locked = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
        locked.name = "DreaMiniLocked";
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
            int n = first + i;
            var cell = Picture("DreaMini" + n, extra, Color.white);
            cell.sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
            cell.sprite.name = "DreaMini" + n;
            cell.gameObject.AddComponent<SettingButtonEnabler>().enabled = n == 0;
            var item = cell.gameObject.AddComponent<Extra_SelectDreaMini>();
            item.first = n == 0;
            item.lockedSprite = locked;
            item.varName = "keyDreaMini" + n;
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
        if (!locked) return;
        Obj("IAPHandler").AddComponent<IAPHandler>();
        var unlock = Entry<UnlockGameButton>("UnlockGame", m.canvas, "UNLOCK FULL GAME");
        unlock.fadeBlack = m.fadeBlack; unlock.loadingSprite = m.loadingSprite;
        var main = new List<GameObject>(m.explorer.consoleMainMenuObj) { unlock.gameObject };
        m.explorer.consoleMainMenuObj = main.ToArray();
    }
}
