// The first level scene, 00_W00 and 00_W00_LOCKED, as far as the tests need it: GameManager with its
// screen fade, the settings managers and its pause screen (entries, video and controls panels,
// SettingsMenuExplorer and its submenus, the restart confirmation) and the player: the UFPS
// controller, the camera that holds the aiming ray and the camera's effects, and the first world's
// actuator with its tool under the hand camera. Nothing else of the level is built.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildLevel(string scene)
    {
        var gm = GameManagerObject(true);
        gm.gameObject.AddComponent<FPH_FadeCamera>();
        gm.pauseScreen_ShowMenu = Clip("PauseShow");
        gm.pauseScreen_HideMenu = Clip("PauseHide");
        var canvas = Obj("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        gm.GetComponent<FPH_LanguageManager>().observeTextMesh = Label("ObserveText", canvas, "");
        gm.pauseScreen = PauseScreen(canvas, scene, gm.pauseScreen_AudioSource, gm.gameObject);
        Player(canvas);
    }

    /// <summary>A pause entry: its label and the outline the selection turns red.</summary>
    static T Outlined<T>(string name, Transform parent, string text, bool active = true) where T : Component
    {
        var t = Label(name, parent, text, active);
        t.gameObject.AddComponent<Outline>().effectColor = Color.black;
        return t.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The pause screen, hidden until the pause key: the main panel (resume, restart, SETTINGS that
    /// opens the video panel, CONTROLS the controls panel), and the restart confirmation whose yes
    /// loads the level again. SettingsMenuExplorer sits on the screen itself, so GameManager finds
    /// it while the game is paused; its rows and submenus wait on a panel no pause entry opens.
    /// </summary>
    static GameObject PauseScreen(Transform canvas, string scene, AudioSource source, GameObject managers)
    {
        var pause = Obj("PauseScreen", canvas, false);
        var main = Obj("PauseUI_Main", pause.transform);
        var settings = Obj("PauseUI_SettingsMenu", pause.transform, false);
        var restart = Obj("RestartScreen", pause.transform, false);
        AudioClip move = Clip("PauseMove", 0.2f);

        var select = main.AddComponent<PauseScreen_ManageSelection>();
        select.restartScreen = restart;
        select.pauseScreen_MainAudioSource = source;
        select.pauseScreen_Move = move;
        var resume = Outlined<PauseScree_ResumeButton>("Resume", main.transform, "RESUME");
        resume.restartScreen = restart;
        select.button01_Outline = resume.GetComponent<Outline>();
        select.button01_Script = resume;
        var restartButton = Outlined<PauseScree_Demo_RestartButton>("Restart", main.transform, "RESTART");
        restartButton.restartScreen = restart;
        select.button02_Outline = restartButton.GetComponent<Outline>();
        select.button02_Script = restartButton;
        var console = Obj("PauseUI_Settings_XboxPS4", pause.transform, false);
        var open = new PauseScreen_Settings_Open[2];
        for (int i = 0; i < 2; i++)
        {
            open[i] = Outlined<PauseScreen_Settings_Open>(i == 0 ? "Settings" : "Controls", main.transform, i == 0 ? "SETTINGS" : "CONTROLS");
            open[i].PauseUI_Main = main;
            open[i].PauseUI_Settings_XboxPS4 = console;
        }
        select.button03_Outline = open[0].GetComponent<Outline>();
        select.button03_Script = open[0];
        select.button04_Outline = open[1].GetComponent<Outline>();
        select.button04_Script = open[1];

        // The explorer's panel: its rows and submenus.
        pause.AddComponent<AudioSource>();
        var explorer = pause.AddComponent<SettingsMenuExplorer>();
        explorer.moveMenu01 = move;
        explorer.moveMenu02 = Clip("PauseConfirm", 0.2f);
        explorer.rightBackground = Picture("RightBackground", settings.transform, Color.black, false).gameObject;
        explorer.mainMenuObj = new[] { SettingsRow("Controller", settings, "CONTROLLER", SettingsMainMenuButtons.ButtonType.Controller, explorer, true) };
        explorer.consoleControllerMenuObj = new[] { SettingsRow("ControllerBack", settings, "BACK", SettingsMainMenuButtons.ButtonType.Back, explorer, false) };
        // The explorer's restart and exit submenus hold only their back row: the pause screen's
        // restart is the confirmation below.
        explorer.restartMenuObj = new[] { SettingsRow("RestartBack", settings, "BACK", SettingsMainMenuButtons.ButtonType.Back, explorer, false) };
        explorer.restartText = Label("RestartText", settings.transform, "RESTART THE LEVEL?", false).gameObject;
        explorer.exitMenuObj = new[] { SettingsRow("ExitBack", settings, "BACK", SettingsMainMenuButtons.ButtonType.Back, explorer, false) };
        explorer.exitText = Label("ExitText", settings.transform, "QUIT TO THE MENU?", false).gameObject;
        SettingsManagers(managers);
        open[0].PauseUI_Settings = VideoPanel(pause, main, managers, explorer, source, move);
        open[1].PauseUI_Settings = ControlsPanel(pause, main, managers, explorer, source, move);

        // The restart confirmation: yes loads the level again, no closes it.
        Label("RestartQuestion", restart.transform, "RESTART?");
        var confirm = restart.AddComponent<PauseScreen_Demo_ConfirmRestart_ManageSelection>();
        confirm.pauseScreen_MainAudioSource = source;
        confirm.pauseScreen_Move = move;
        var yes = Outlined<PauseScreen_Resume_YesButton>("Yes", restart.transform, "YES");
        yes.levelToLoad = scene;
        confirm.button01_Outline = yes.GetComponent<Outline>();
        confirm.button01_Script = yes;
        var no = Outlined<PauseScreen_Resume_NoButton>("No", restart.transform, "NO");
        no.restartScreen = restart;
        confirm.button02_Outline = no.GetComponent<Outline>();
        confirm.button02_Script = no;
        return pause;
    }

    /// <summary>
    /// The video panel SETTINGS opens: SettingsScreen_ManageSelection over its 13 rows, each wired
    /// to its manager on the GameManager object, then RESET and BACK.
    /// </summary>
    static GameObject VideoPanel(GameObject pause, GameObject main, GameObject managers, SettingsMenuExplorer explorer, AudioSource source, AudioClip move)
    {
        var panel = Obj("PauseUI_Settings", pause.transform, false);
        managers.AddComponent<BloomManager>();
        managers.AddComponent<ChromaAberManager>();
        managers.AddComponent<VignetteManager>();
        managers.AddComponent<ShadowsCascadeManager>();
        var aa = PanelRow<Settings_Antialiasing>("Antialiasing", panel, "ANTIALIASING", managers, explorer);
        var gamma = PanelRow<Settings_Gamma>("Gamma", panel, "GAMMA", managers, explorer);
        var rows = new Component[]
        {
            aa, gamma,
            PanelRow<Settings_Ssao>("AmbientOcclusion", panel, "AMBIENT OCCLUSION", managers, explorer),
            PanelRow<SettingsScreen_Bloom>("Bloom", panel, "BLOOM", managers, explorer),
            PanelRow<Settings_MotionBlur>("MotionBlur", panel, "MOTION BLUR", managers, explorer),
            PanelRow<SettingsScreen_Chroma>("Chroma", panel, "CHROMATIC ABERRATION", managers, explorer),
            PanelRow<SettingsScreen_Vignette>("Vignette", panel, "VIGNETTE", managers, explorer),
            PanelRow<Settings_SSR>("Reflections", panel, "SCREEN SPACE REFLECTIONS", managers, explorer),
            PanelRow<Settings_Texture>("Textures", panel, "TEXTURE QUALITY", managers, explorer),
            PanelRow<Settings_Anisotropic>("Anisotropic", panel, "ANISOTROPIC FILTERING", managers, explorer),
            PanelRow<Settings_Shadow>("Shadows", panel, "SHADOWS", managers, explorer),
            PanelRow<SettingsScreen_ShadowCascade>("Cascades", panel, "SHADOW CASCADES", managers, explorer),
            PanelRow<Settings_Vsync>("Vsync", panel, "VSYNC", managers, explorer),
            Outlined<SettingsScreen_Reset>("VideoReset", panel.transform, "RESET"),
        };
        var reset = (SettingsScreen_Reset)rows[13];
        reset.antiaMngr = aa.antiaMngr; reset.antiaMngrText = aa.antiaMngrText; reset.gammaCorrText = gamma.gammaCorrText;
        Selection<SettingsScreen_ManageSelection>(panel, main, source, move, rows);
        return panel;
    }

    /// <summary>The controls panel CONTROLS opens: ControllerScreen_ManageSelection over the mouse and
    /// pad sensitivity rows, then RESET (through the SaveManager) and BACK.</summary>
    static GameObject ControlsPanel(GameObject pause, GameObject main, GameObject managers, SettingsMenuExplorer explorer, AudioSource source, AudioClip move)
    {
        var panel = Obj("PauseUI_Controller", pause.transform, false);
        var reset = Label("ControllerReset", panel.transform, "RESET").gameObject.AddComponent<Outline>();
        var select = Selection<ControllerScreen_ManageSelection>(panel, main, source, move,
            PanelRow<Settings_SensMouse>("MouseSensitivity", panel, "MOUSE SENSITIVITY", managers, explorer),
            PanelRow<Settings_SensPad>("PadSensitivity", panel, "GAMEPAD SENSITIVITY", managers, explorer),
            reset);
        select._saveManager = managers.GetComponent<SaveManager>();
        return panel;
    }

    /// <summary>
    /// A row of a pause panel with its value label, its fields wired by their types as the
    /// Inspector would: the explorer (whose sound the row plays), the label, and the manager on the
    /// GameManager object.
    /// </summary>
    static T PanelRow<T>(string name, GameObject panel, string text, GameObject managers, SettingsMenuExplorer explorer) where T : MonoBehaviour
    {
        var row = Entry<T>(name, panel.transform, text);
        var value = Label(name + "Value", row.transform, "");
        foreach (var f in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(SettingsMenuExplorer)) f.SetValue(row, explorer);
            else if (f.FieldType == typeof(Text)) f.SetValue(row, value);
            else if (f.FieldType.IsSubclassOf(typeof(MonoBehaviour)) && f.FieldType != typeof(MainMenuExplorer)) f.SetValue(row, managers.GetComponent(f.FieldType));
        }
        return row;
    }

    /// <summary>
    /// A panel's selection screen T: the given entries in the order of its buttonNN and Reset fields,
    /// then a BACK that returns to the main panel, the move sound, and the panel it reads input on.
    /// </summary>
    static T Selection<T>(GameObject panel, GameObject main, AudioSource source, AudioClip move, params Component[] entries) where T : MonoBehaviour
    {
        var back = Outlined<SettingsScreen_Back>(panel.name + "Back", panel.transform, "BACK");
        back.PauseUI_Main = main;
        back.PauseUI_Settings = panel;
        var select = panel.AddComponent<T>();
        Component entry = null;
        int i = 0;
        foreach (var f in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(Outline)) entry = i < entries.Length ? entries[i++] : back;
            if (f.FieldType == typeof(GameObject)) f.SetValue(select, panel);
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(select, source);
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(select, move);
            else if (f.FieldType == typeof(Outline)) f.SetValue(select, entry.GetComponent<Outline>());
            else if (f.Name.EndsWith("_Script")) f.SetValue(select, entry.GetComponent(f.FieldType));
        }
        return select;
    }

    static GameObject SettingsRow(string name, GameObject panel, string text, SettingsMainMenuButtons.ButtonType type, SettingsMenuExplorer explorer, bool active)
    {
        var row = Entry<SettingsMainMenuButtons>(name, panel.transform, text, active);
        row.buttonTYpe = type;
        row.menuExplorer = explorer;
        return row.gameObject;
    }

    /// <summary>
    /// The player: the UFPS controller's body, its camera with the aiming ray, the highlight
    /// renderer and the effects the video settings drive, and the hand camera that holds the first
    /// world's tool. The actuator manager sits on the body, beside the CharacterController its shots
    /// must not hit.
    /// </summary>
    static void Player(Transform canvas)
    {
        var player = Obj("Player");
        player.tag = "Player";
        var body = player.AddComponent<CharacterController>();
        body.center = new Vector3(0f, 0.9f, 0f);
        body.height = 1.8f;
        body.radius = 0.4f;
        player.AddComponent<vp_FPController>();
        player.AddComponent<vp_FPInput>();
        player.AddComponent<vp_FPPlayerEventHandler>();
        player.AddComponent<Player_HotspotMovement>();
        player.AddComponent<LockHideMouse>();
        var cloth = Obj("ClothCollider", player.transform).AddComponent<CapsuleCollider>();
        cloth.center = new Vector3(0f, 0.9f, 0f);
        cloth.height = 1.8f;
        cloth.radius = 0.35f;

        var camObj = Obj("PlayerCamera", player.transform);
        camObj.tag = "MainCamera";
        camObj.transform.localPosition = new Vector3(0f, 1.7f, 0f);
        var cam = camObj.AddComponent<Camera>();
        camObj.AddComponent<AudioListener>();
        camObj.AddComponent<vp_FPCamera>();
        camObj.AddComponent<HighlightingSystem.HighlightingRenderer>();
        CameraEffects(camObj);
        var ray = camObj.AddComponent<FPH_PlayerRay>();
        ray.playerTrans = player.transform;
        ray.pointerText = new Texture2D(8, 8);

        // The first world's tool, stowed below the hand camera's view.
        var hand = Obj("HandCamera", camObj.transform);
        hand.AddComponent<Camera>().depth = 1f;
        var act = player.AddComponent<W01_ActuatorManager>();
        act.thisCam = cam;
        act.clothCollider = cloth;
        act.hidePos = -0.4f;
        act.showPos = 0.3f;
        var tool = Obj("W01_Actuator_WeaponTransform", hand.transform);
        tool.transform.localPosition = new Vector3(0.2f, act.hidePos, 0.4f);
        act._animation = tool.AddComponent<Animation>();
        act._animation.playAutomatically = false;
        act.generic_Interaction = ToolClip(act._animation, "Generic_Interaction", 1f);
        act.focus_Idle = ToolClip(act._animation, "Focus_Idle", 2f);
        act.focus_Shoot = ToolClip(act._animation, "Focus_Shoot", 0.6f);
        act.focus_Flash = ToolClip(act._animation, "Focus_Flash", 1f);
        act.focus_flash = Obj("FocusFlash", tool.transform, false);
        act.focusProjectileParticle = Obj("FocusProjectileParticle", tool.transform, false);
        var muzzle = act.focusProjectileParticle.AddComponent<ParticleSystem>().main;
        muzzle.duration = 1f;
        muzzle.loop = false;
        muzzle.stopAction = ParticleSystemStopAction.Disable;
        act.focusProjectileTrans = Obj("Muzzle", tool.transform).transform;
        act.focusProjectileTrans.localPosition = new Vector3(0f, 0f, 0.3f);
        act.focusProjectileObj = FocusProjectile();
        act.actuatorLoopSource = tool.AddComponent<AudioSource>();
        act.actuatorLoopSource.clip = Clip("ActuatorLoop", 4f);
        act.actuatorLoopSource.loop = true;
        act.actuatorLoopSource.volume = 0f;
        act.actuatorLoopFocus = tool.AddComponent<AudioSource>();
        act.actuatorLoopFocus.playOnAwake = false;
        act.actuatorSource = tool.AddComponent<AudioSource>();
        act.baseInteractionClip = Clip("BaseInteraction");
        act.shootFocus = new[] { Clip("ShootFocus01"), Clip("ShootFocus02") };
        act.shootFlash = new[] { Clip("ShootFlash01") };
        act.equipFocus = Obj("EquipFocus", canvas).AddComponent<RectTransform>();
        act.equipFocus.localScale = Vector3.zero;
        act.equipedUI = Obj("EquipedUI", canvas).AddComponent<RectTransform>();
        act.equipedUI.localScale = Vector3.zero;
    }

    static AnimationClip ToolClip(Animation animation, string name, float length)
    {
        var clip = new AnimationClip { name = name, length = length };
        animation.AddClip(clip, name);
        return clip;
    }

    /// <summary>
    /// The focus projectile prefab. Prefabs are not scene objects: it waits under an inactive
    /// holder, and its clones come to life where the tool fires them.
    /// </summary>
    static GameObject FocusProjectile()
    {
        var prefabs = Obj("Prefabs", null, false);
        var shot = Obj("FocusProjectile", prefabs.transform);
        shot.AddComponent<SphereCollider>().radius = 0.15f;
        shot.AddComponent<Rigidbody>().useGravity = false;
        var p = shot.AddComponent<Focus_Projectile>();
        p.particleSource = shot.AddComponent<AudioSource>();
        p.particleSource.clip = Clip("ProjectileLoop", 2f);
        p.particleSource.loop = true;
        p.particleExplode = new[] { Clip("ProjectileExplode", 1f) };
        p.thisParticle = shot.AddComponent<ParticleSystem>();
        p.childParticle01 = Obj("Trail01", shot.transform).AddComponent<ParticleSystem>();
        p.childParticle02 = Obj("Trail02", shot.transform).AddComponent<ParticleSystem>();
        p.childParticle03 = Obj("Trail03", shot.transform).AddComponent<ParticleSystem>();
        p.explosionParticle = Obj("Explosion", shot.transform, false);
        return shot;
    }
}
