// Actuators: the player's tools, in the first level and on World 3's manager.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the player's tools with simulated key and mouse input and steps frames or seconds, then
/// checks game state, playing clips, recorded sounds and spawned objects. Level loads the first
/// level and returns its actuator manager. World03 and HandTool instead build a manager by hand and
/// fill its fields. HandTool sets fields by reflection, so one theory runs against two manager
/// types. Rock pairs a rock with a seal whose end message breaks the rock, so one focus shot
/// exercises projectile, seal and rock together. Most tests equip a tool with a number key and wait
/// out its slide-in before firing or activating.
/// </summary>
public class J08_ActuatorTests : Play
{
    /// <summary>The first level, keyboard and mouse: the player stands at the origin looking along +z.</summary>
    internal static W01_ActuatorManager Level()
    {
        // LoadScene takes effect on the next frame, so one frame is stepped before
        // FindObjectOfType looks for the manager.
        Scenes.Register();
        SceneManager.LoadScene("00_W00_LOCKED");
        Frames(1);
        return Object.FindObjectOfType<W01_ActuatorManager>();
    }

    /// <summary>
    /// Registers an empty clip under its own name, because IsPlaying and Play look clips up by the
    /// name given to AddClip.
    /// </summary>
    static AnimationClip Clip(Animation animation, string name, float length)
    {
        var clip = new AnimationClip { name = name, length = length };
        animation.AddClip(clip, name);
        return clip;
    }

    /// <summary>A rock that breaks when its seal, in front of it, is focused.</summary>
    static Focus_ExplodeRock Rock()
    {
        var go = new GameObject("Rock");
        // The rock's 2 m box spans z 7.5 to 9.5. The seal below spans z 6.2 to 7.0, both at height
        // 1.7, so a shot fired straight along +z meets the seal first and never touches the rock.
        go.transform.position = new Vector3(0f, 1.7f, 8.5f);
        var rock = go.AddComponent<Focus_ExplodeRock>();
        rock.thisRock = go;
        rock.rockCollider = go.AddComponent<BoxCollider>();
        ((BoxCollider)rock.rockCollider).size = Vector3.one * 2f;
        rock.rockRnd = go.AddComponent<MeshRenderer>();
        rock.rockAni = go.AddComponent<Animation>();
        // With autoplay off, Explode runs only when the break is triggered, so
        // IsPlaying("Explode") proves the seal's message arrived.
        rock.rockAni.playAutomatically = false;
        rock.rockAniExplode = Clip(rock.rockAni, "Explode", 1f);
        rock.rockParticle = new GameObject("Dust");
        rock.rockParticle.SetActive(false);
        rock.rockSource = go.AddComponent<AudioSource>();
        rock.rockExplodeAudio = new[] { Scenes.Clip("Crack") };

        var seal = new GameObject("Seal");
        seal.transform.position = new Vector3(0f, 1.7f, 6.6f);
        seal.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.8f);
        var sigil = seal.AddComponent<Focus_Sigillo>();
        sigil.thisSwitch = seal;
        sigil.thisSwitch_Rnd = seal.AddComponent<MeshRenderer>();
        sigil.switchAni = seal.AddComponent<Animation>();
        sigil.switchAni.playAutomatically = false;
        sigil.switch_Active = Clip(sigil.switchAni, "Charge", 0.5f);
        sigil.switch_Source = seal.AddComponent<AudioSource>();
        sigil.switchParticle = new GameObject("SealGlow");
        sigil.switchParticle.AddComponent<ParticleSystem>();
        sigil.switchParticle.SetActive(false);
        // When the seal finishes it sends RockExplode to the rock's object. That message is the
        // only link from seal to rock.
        sigil.sendMessageOnEnd = true;
        sigil.sendMessageTo = go;
        sigil.messageToSend = "RockExplode";
        return rock;
    }

    [Fact]
    public void J08_FocusToolEquipsWithItsKeyAndItsShotBreaksASealedRock()
    {
        var act = Level();
        Focus_ExplodeRock rock = null;
        EngineHost.Build(() => rock = Rock());
        Frames(1);
        var tool = act._animation.transform;

        // The number key sets the equipped tool at once, but the 0.6 s wait is needed for the tool
        // to reach showPos before it can be used.
        Press(KeyCode.Alpha1);
        Assert.Equal("focus", GameManager.equippedActuator);
        Seconds(0.6f);
        Assert.Equal(act.showPos, tool.localPosition.y, 3);
        Assert.True(act._animation.IsPlaying("Focus_Idle"));

        // The button is held for exactly one frame and then released, so exactly one projectile is
        // expected.
        Input.SetKey(KeyCode.Mouse0, true);
        Frames(1);
        Input.SetKey(KeyCode.Mouse0, false);
        var shot = GameObject.Find("FocusProjectile(Clone)");
        Assert.NotNull(shot);
        Assert.Equal(30f, shot.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.True(act._animation.IsPlaying("Focus_Shoot"));
        // The first recorded one-shot must be one of the shootFocus clips.
        Assert.Contains(act.actuatorSource.oneShots[0], act.shootFocus);

        // The shot bursts on the seal, which tells the rock to break: collider, then renderer, then
        // the whole rock go.
        Seconds(0.7f);
        // Timeline after the shot: at 0.7 s the collider is off but the renderer still shows, at
        // 1.2 s the renderer is off while the object stays active, and by 2.4 s the rock is
        // inactive.
        Assert.True(shot.GetComponent<Focus_Projectile>().explosionParticle.activeSelf);
        Assert.True(rock.rockAni.IsPlaying("Explode"));
        Assert.False(rock.rockCollider.enabled);
        Assert.True(rock.rockRnd.enabled);
        Seconds(0.5f);
        Assert.False(rock.rockRnd.enabled);
        Assert.True(rock.gameObject.activeSelf);
        Seconds(1.2f);
        Assert.False(rock.gameObject.activeSelf);
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // detect, so this proves the projectile was destroyed.
        Assert.True(shot == null);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void FocusFlashLightsForASecondAndCannotRepeatMeanwhile()
    {
        var act = Level();
        Press(KeyCode.Alpha1);
        Seconds(0.6f);

        // The flash starts on the press itself, while the light object appears a little later, so
        // it is checked after 0.3 s.
        Press(KeyCode.Mouse1);
        Assert.True(GameManager.flashing);
        Assert.True(act._animation.IsPlaying("Focus_Flash"));
        Seconds(0.3f);
        Assert.True(act.focus_flash.activeSelf);
        Press(KeyCode.Mouse1);
        // A single one-shot shows that the second right click during the flash played nothing.
        Assert.Single(act.actuatorSource.oneShots);

        // At 1.3 s after the first flash the light is off and the flag is cleared, so the flash
        // lasts between 0.3 and 1.3 s.
        Seconds(1f);
        Assert.False(act.focus_flash.activeSelf);
        Assert.False(GameManager.flashing);
    }

    /// <summary>World 3's manager with its tool and equip UI, as its scene wires it.</summary>
    static World03_04_ActuatorManager World03()
    {
        var go = new GameObject("Player");
        var act = go.AddComponent<World03_04_ActuatorManager>();
        act._transform = new GameObject("W03_Tool").transform;
        act.showPos = new Vector3(0f, 0.3f, 0.4f);
        // hidePos doubles as the start position, so the tool begins stowed and the first equip
        // must slide it up to showPos.
        act.hidePos = act._transform.localPosition = new Vector3(0f, -0.4f, 0.4f);
        act._animation = act._transform.gameObject.AddComponent<Animation>();
        act.focus_Idle = Clip(act._animation, "Focus_Idle", 2f);
        act.move_Idle = Clip(act._animation, "Move_Idle", 2f);
        act.move_Active = Clip(act._animation, "Move_Active", 0.5f);
        act.move_Active_Loop = Clip(act._animation, "Move_Active_Loop", 1f);
        act.actuatorSource = go.AddComponent<AudioSource>();
        act.time_Active = Clip(act._animation, "Time_Active", 1f);
        act.move_Particle = new GameObject("MoveParticle");
        act.blurParticle = new GameObject("Blur");
        act.equipedUI = new GameObject("EquipedUI").AddComponent<RectTransform>();
        act.equipedUI_Image = act.equipedUI.gameObject.AddComponent<Image>();
        act.equipFocusImage = new GameObject("EquipFocus").AddComponent<Image>();
        act.equipMoveImage = new GameObject("EquipMove").AddComponent<Image>();
        act.equipTimeImage = new GameObject("EquipTime").AddComponent<Image>();
        // The 4×4 sprite is only an identity marker; Assert.Same later proves that equipping move
        // put this exact sprite on the UI.
        act.sprite_Move = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
        return act;
    }

    [Fact]
    public void World03ToolIgnoresKeysWhileSlidingAndTheSameModeAgainStowsIt()
    {
        World03_04_ActuatorManager act = null;
        EngineHost.Build(() => act = World03());
        Frames(1);

        // Slides in with move; during the slide the same key and the use key are ignored.
        Press(KeyCode.Alpha2);
        // The second press falls inside the slide, so it must not toggle the tool back off.
        Press(KeyCode.Alpha2);
        // E is held for two frames during the slide, and moving must stay false.
        Input.SetKey(KeyCode.E, true);
        Frames(2);
        Assert.False(GameManager.moving);
        Input.SetKey(KeyCode.E, false);
        Seconds(0.5f);
        // Vector3 == compares within a small tolerance, so this checks the slide ended at showPos.
        Assert.True(act.showPos == act._transform.localPosition);
        Assert.Equal("move", GameManager.equippedActuator);
        Assert.Same(act.sprite_Move, act.equipedUI_Image.sprite);

        // Pressing the key of the equipped mode again stows the tool: it returns to hidePos, the
        // mode becomes "none", and the equip UI is scaled to zero.
        Press(KeyCode.Alpha2);
        Seconds(0.8f);
        Assert.True(act.hidePos == act._transform.localPosition);
        Assert.Equal("none", GameManager.equippedActuator);
        Assert.Equal(Vector3.zero, act.equipedUI.localScale);
    }

    [Fact]
    public void PickingUpTheActuatorSavesItAndStartsItsSequence()
    {
        Level();
        World01_ObtainActuator pickup = null;
        EngineHost.Build(() =>
        {
            // The InteractObject tag and the position 2 m ahead at height 1.7 put the pickup in
            // front of the player in the loaded level.
            var go = new GameObject("Actuator") { tag = "InteractObject" };
            go.transform.position = new Vector3(0f, 1.7f, 2f);
            go.AddComponent<BoxCollider>();
            go.AddComponent<InteractObjectHighlighter>().objectToHighlight = go;
            pickup = go.AddComponent<World01_ObtainActuator>();
            pickup.sequenceToPlay = new GameObject("ObtainSequence");
            pickup.sequenceToPlay.SetActive(false);
        });
        Frames(1);
        Press(KeyCode.J);
        // Picking up must write the flag to PlayerPrefs, enable the sequence, hide the pickup and
        // remove its highlighter.
        Assert.Equal(1, PlayerPrefs.GetInt("HasWorld01_Actuator"));
        Assert.True(pickup.sequenceToPlay.activeSelf);
        Assert.False(pickup.gameObject.activeSelf);
        Assert.Null(pickup.GetComponent<HighlightingSystem.Highlighter>());
    }

    [Fact]
    public void TheMuzzleParticleEndsOnItsOwnSoASecondShotLeavesTheTool()
    {
        var act = Level();
        Press(KeyCode.Alpha1);
        Seconds(0.6f);
        Press(KeyCode.Mouse0);
        // After 1.5 s the muzzle particle must have switched itself off, with no further input.
        Seconds(1.5f);
        Assert.False(act.focusProjectileParticle.activeSelf);
        Press(KeyCode.Mouse0);
        // Two projectiles at once show the first was still alive when the second left the tool.
        Assert.Equal(2, Object.FindObjectsOfType<Focus_Projectile>().Length);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void World03ToolTakesKeysWithAnUnpluggedPadAndAnEarlyReleaseCancelsTheActivation()
    {
        World03_04_ActuatorManager act = null;
        EngineHost.Build(() => act = World03());
        // A pad was unplugged: Unity keeps an empty name for it.
        Input.SetJoystickNames("");
        Frames(1);
        Press(KeyCode.Alpha2);
        Seconds(0.6f);
        Assert.Equal("move", GameManager.equippedActuator);

        // E let go before the 0.5 s activation clip ends: the next press activates again.
        Press(KeyCode.E);
        // The 1 s wait lets the cancelled activation settle before E is held again.
        Seconds(1f);
        Input.SetKey(KeyCode.E, true);
        Frames(1);
        // Move_Active starts again on the fresh press, so the earlier early release left no lock
        // behind.
        Assert.True(act._animation.IsPlaying("Move_Active"));
        Seconds(1f);
        Assert.True(act.move_Particle.activeSelf);
        Assert.False(GameManager.canCrouch);
        // Releasing E must stop moving and give crouching back within one frame.
        Input.SetKey(KeyCode.E, false);
        Frames(1);
        Assert.False(GameManager.moving);
        Assert.True(GameManager.canCrouch);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The second or third world's manager with its tool under the hand camera, as its scene wires it.</summary>
    static MonoBehaviour HandTool(System.Type type, string toolName)
    {
        // A game manager object is created here because HandTool builds its manager without
        // loading a scene.
        Scenes.GameManagerObject(false);
        var tool = new GameObject(toolName);
        // worldPositionStays false keeps the tool's local pose, the one it would have under the
        // hand camera.
        tool.transform.SetParent(new GameObject("HandCamera").transform, false);
        var act = (MonoBehaviour)new GameObject("Player").AddComponent(type);
        // GetField returns null for an absent field, and SetValue on that null throws. So every
        // field set without the null check below must exist on both manager types.
        void Set(string field, object value) => type.GetField(field).SetValue(act, value);
        var animation = tool.AddComponent<Animation>();
        Set("_animation", animation);
        // Clip fields are set only where the type declares them. Each clip is named by
        // upper-casing the field's first letter, so "move_Idle" becomes "Move_Idle", the name that
        // IsPlaying checks.
        foreach (var (field, length) in new[] { ("focus_Idle", 2f), ("focus_Shoot", 0.5f), ("focus_Flash", 1f), ("move_Idle", 2f),
            ("move_Activate", 0.3f), ("move_Moving", 2f), ("time_Active", 1f) })
            if (type.GetField(field) != null) Set(field, Clip(animation, char.ToUpper(field[0]) + field.Substring(1), length));
        Set("moveParticle", new GameObject("MoveParticle"));
        Set("actuatorLoopSource", tool.AddComponent<AudioSource>());
        Set("actuatorLoopMove", tool.AddComponent<AudioSource>());
        Set("actuatorSource", tool.AddComponent<AudioSource>());
        Set("moveStart", new[] { Scenes.Clip("MoveStart") });
        return act;
    }

    [Theory]
    [InlineData(typeof(W02_ActuatorManager), "W02_Actuator_WeaponTransform")]
    [InlineData(typeof(W03_ActuatorManager), "W03_Actuator_WeaponTransform")]
    public void MoveToolLetsGoWhenTheLeftMouseIsReleasedAndGivesCrouchBack(System.Type type, string toolName)
    {
        MonoBehaviour act = null;
        EngineHost.Build(() => act = HandTool(type, toolName));
        // Reads a field by reflection, because W02 and W03 managers share field names but not a
        // type.
        T Get<T>(string field) => (T)type.GetField(field).GetValue(act);
        Frames(1);
        Press(KeyCode.Alpha2);
        Seconds(0.6f);

        // After the left mouse is held for 0.5 s, the tool must be moving, its particle shown and
        // crouching blocked.
        Input.SetKey(KeyCode.Mouse0, true);
        Seconds(0.5f);
        Assert.True(GameManager.moving);
        Assert.True(Get<GameObject>("moveParticle").activeSelf);
        Assert.False(GameManager.canCrouch);
        // One frame after release, every effect must be undone and the idle clip back.
        Input.SetKey(KeyCode.Mouse0, false);
        Frames(1);
        Assert.False(GameManager.moving);
        Assert.False(Get<GameObject>("moveParticle").activeSelf);
        Assert.True(Get<Animation>("_animation").IsPlaying("Move_Idle"));
        Assert.True(GameManager.canCrouch);
    }
}
