// The first level scene, 00_W00 and 00_W00_LOCKED, as far as the jobs need it: GameManager with its
// pause screen (the pause entries, the settings panel with SettingsMenuExplorer and its submenus,
// the restart confirmation) and the player: the UFPS controller, the camera that holds the aiming
// ray, and the first world's actuator with its tool under the hand camera. Nothing else of the
// level is built.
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
        gm.pauseScreen = PauseScreen(canvas, scene, gm.pauseScreen_AudioSource);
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
    /// The pause screen, hidden until the pause key: the main panel (resume, restart, two entries
    /// that open settings), the settings panels, and the restart confirmation whose yes loads the
    /// level again. SettingsMenuExplorer sits on the screen itself, so GameManager finds it while
    /// the game is paused; its main rows are the settings panel's.
    /// </summary>
    static GameObject PauseScreen(Transform canvas, string scene, AudioSource source)
    {
        var pause = Obj("PauseScreen", canvas, false);
        var main = Obj("PauseUI_Main", pause.transform);
        var settings = Obj("PauseUI_Settings", pause.transform, false);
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
            open[i].PauseUI_Settings = settings;
            open[i].PauseUI_Settings_XboxPS4 = console;
        }
        select.button03_Outline = open[0].GetComponent<Outline>();
        select.button03_Script = open[0];
        select.button04_Outline = open[1].GetComponent<Outline>();
        select.button04_Script = open[1];

        // The settings panel: its rows and submenus, and the pad's back to the main panel.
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
        var back = settings.AddComponent<SettingsScreen_Back>();
        back.PauseUI_Main = main;
        back.PauseUI_Settings = settings;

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

    static GameObject SettingsRow(string name, GameObject panel, string text, SettingsMainMenuButtons.ButtonType type, SettingsMenuExplorer explorer, bool active)
    {
        var row = Entry<SettingsMainMenuButtons>(name, panel.transform, text, active);
        row.buttonTYpe = type;
        row.menuExplorer = explorer;
        return row.gameObject;
    }

    /// <summary>
    /// The player: the UFPS controller's body, its camera with the aiming ray and the highlight
    /// renderer, and the hand camera that holds the first world's tool. The actuator manager sits on
    /// the body, beside the CharacterController its shots must not hit.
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
