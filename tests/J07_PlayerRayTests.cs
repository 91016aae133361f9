// Player ray: highlight, use, observe, grab and hotspots, in the first level.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using HighlightingSystem;

/// <summary>
/// Checks what the player's look ray does with objects placed straight ahead of the main camera in
/// the first level. The object's tag decides the reaction: InteractObject is highlighted and used
/// with J, InteractObject_Move is grabbed or turned once GameManager's equipped actuator and moving
/// or rotating flags are set, and Untagged is ignored. Further tests cover observe text timing and
/// language, a hotspot walk, d-pad pulling on a pad, and the guide hands' outline width. Ahead,
/// Lever and Grabbed build the targets, and Reach measures distance along z because the player
/// looks along +z from the origin.
/// </summary>
public class J07_PlayerRayTests : Play
{
    /// <summary>The first level, keyboard and mouse: the player stands at the origin looking along +z.</summary>
    static void Level()
    {
        Scenes.Register();
        SceneManager.LoadScene("00_W00_LOCKED");
        Frames(1);
    }

    /// <summary>A box the player's camera looks at, the given distance ahead.</summary>
    static GameObject Ahead(string name, string tag, float distance)
    {
        var go = new GameObject(name) { tag = tag };
        // Placed along the camera's forward axis so the ray hits its collider.
        go.transform.position = Camera.main.transform.position + Camera.main.transform.forward * distance;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static InteractPlayLegacy Lever(string tag)
    {
        var go = Ahead("Lever", tag, 3f);
        go.AddComponent<InteractObjectHighlighter>().objectToHighlight = go;
        var use = go.AddComponent<InteractPlayLegacy>();
        use.anim = go.AddComponent<Animation>();
        use.anim.playAutomatically = false;
        // The clip is registered under the name the assertion uses, and playAutomatically is off,
        // so only using the lever can start it.
        use.animToPlay = new AnimationClip { name = "Pull", length = 1f };
        use.anim.AddClip(use.animToPlay, "Pull");
        use._source = go.AddComponent<AudioSource>();
        use._clip = Scenes.Clip("Creak");
        return use;
    }

    [Fact]
    public void J07_LookedAtObjectIsHighlightedAndInteractKeyUsesIt()
    {
        Level();
        InteractPlayLegacy lever = null;
        EngineHost.Build(() => lever = Lever("InteractObject"));
        Frames(2);
        var glow = lever.GetComponent<Highlighter>();
        // While the lever is looked at, its highlighter stays on; with keyboard and mouse the
        // renderer uses the PCHighlight preset.
        Assert.True(glow.constant);
        Assert.Equal("PCHighlight", Object.FindObjectOfType<HighlightingRenderer>().preset);

        // J starts the Pull animation and plays the creak clip once.
        Press(KeyCode.J);
        Assert.True(lever.anim.IsPlaying("Pull"));
        Assert.Contains(lever._clip, lever._source.oneShots);

        // Used once, it drops its tag: the ray lets go of it.
        Frames(1);
        Assert.Equal("Untagged", lever.tag);
        Assert.False(glow.constant);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void UntaggedObjectIsNeitherHighlightedNorUsed()
    {
        Level();
        InteractPlayLegacy lever = null;
        EngineHost.Build(() => lever = Lever("Untagged"));
        Frames(2);
        Press(KeyCode.J);
        // Untagged objects get no constant highlight, no animation and no sound.
        Assert.False(lever.GetComponent<Highlighter>().constant);
        Assert.False(lever.anim.isPlaying);
        Assert.Empty(lever._source.oneShots);
    }

    /// <summary>A crate the given distance ahead, grabbed with the move tool in use, as the later worlds' actuators set it.</summary>
    static Rigidbody Grabbed(float distance)
    {
        Rigidbody crate = null;
        EngineHost.Build(() =>
        {
            var go = Ahead("Crate", "InteractObject_Move", distance);
            crate = go.AddComponent<Rigidbody>();
            // The crate stays kinematic until the grab makes it dynamic.
            crate.isKinematic = true;
            var move = go.AddComponent<MoveObject_Move>();
            move.fatherParticle = go.AddComponent<ParticleSystem>();
            move.childParticle = new GameObject("CrateGlow").AddComponent<ParticleSystem>();
        });
        Frames(1);
        // The move actuator and moving flag are set after the crate exists, and half a second is
        // allowed for the grab.
        GameManager.equippedActuator = "move";
        GameManager.moving = true;
        Seconds(0.5f);
        return crate;
    }

    [Fact]
    public void GrabbedObjectIsHeldAndMovedFarAndNearWithTheWheel()
    {
        Level();
        var crate = Grabbed(6f);
        // Once grabbed, the crate is dynamic and a MoveFollower object exists.
        Assert.False(crate.isKinematic);
        Assert.NotNull(GameObject.Find("MoveFollower"));
        float held = Reach();

        // Scrolling down for 0.1 s must push the crate 4 to 6 units farther away; scrolling up for
        // 0.06 s must bring it 2 to 4 units back.
        Input.SetAxis("Mouse ScrollWheel", -1f);
        Seconds(0.1f);
        Input.SetAxis("Mouse ScrollWheel", 0f);
        Seconds(0.5f);
        float far = Reach();
        Assert.InRange(far - held, 4f, 6f);

        Input.SetAxis("Mouse ScrollWheel", 1f);
        Seconds(0.06f);
        Input.SetAxis("Mouse ScrollWheel", 0f);
        Seconds(0.5f);
        Assert.InRange(far - Reach(), 2f, 4f);

        // Leaving move mode drops it where it is.
        GameManager.moving = false;
        Frames(2);
        // After leaving move mode the crate is kinematic again and MoveFollower is gone.
        Assert.True(crate.isKinematic);
        Assert.Null(GameObject.Find("MoveFollower"));

        float Reach() => crate.position.z - Camera.main.transform.position.z;
    }

    [Fact]
    public void HeldObjectTurnsOnlyWhereItsRotationAllowsAndStopsWhenLetGo()
    {
        Level();
        MoveObject_Rotation turn = null;
        EngineHost.Build(() =>
        {
            var go = Ahead("Statue", "InteractObject_Move", 4f);
            go.AddComponent<Rigidbody>().isKinematic = true;
            turn = go.AddComponent<MoveObject_Rotation>();
            // Turning right is disallowed for this object.
            turn.canRight = false;
        });
        Frames(1);
        GameManager.equippedActuator = "move";
        GameManager.rotating = true;

        // Q turns it left at 60 degrees a second; E (right) is not allowed for this one.
        Input.SetKey(KeyCode.Q, true);
        Seconds(0.5f);
        Input.SetKey(KeyCode.Q, false);
        Input.SetKey(KeyCode.E, true);
        Seconds(0.5f);
        Input.SetKey(KeyCode.E, false);
        Frames(2);
        // At 60 degrees a second, 0.5 s of Q gives about 30 degrees, and E adds nothing.
        Assert.InRange(turn.transform.eulerAngles.y, 29f, 31f);
        var body = turn.GetComponent<Rigidbody>();
        // Afterwards the body is kinematic with its rotation frozen.
        Assert.True(body.isKinematic);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
    }

    [Fact]
    public void ObserveTextShowsInTheChosenLanguageForItsSecondsThoughTheRayClearsIt()
    {
        // Language 1 selects the Spanish text.
        PlayerPrefs.SetInt("keyLang", 1);
        Level();
        FPH_ObserveObject note = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("SwingNote");
            // The trigger sits where the player stands at the origin, so it fires without any
            // movement.
            go.transform.position = new Vector3(0f, 0.9f, 0f);
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.AddComponent<ObserveOnTrigger>();
            note = go.GetComponent<FPH_ObserveObject>();
            note.observe_English = "A broken swing.";
            note.observe_Spanish = "Un columpio roto.";
            // Shown for 2 s: the text is present at 0.1 s and 1.8 s and gone by 2.2 s, and the
            // voice clip plays when it appears.
            note.secToOserve = 2f;
            note.audioSource_Cutscene = go.GetComponent<AudioSource>();
            note.dialogAudioClip = Scenes.Clip("Voice", 2f);
        });
        Seconds(0.1f);
        Assert.Contains("Un columpio roto.", ShownTexts());
        Assert.Contains(note.dialogAudioClip, note.audioSource_Cutscene.oneShots);
        Seconds(1.7f);
        Assert.Contains("Un columpio roto.", ShownTexts());
        Seconds(0.4f);
        Assert.DoesNotContain("Un columpio roto.", ShownTexts());
    }

    [Fact]
    public void HotspotWalksThePlayerToItsTargetAndFiresOnArrive()
    {
        Level();
        z_TestHotspot spot = null;
        EngineHost.Build(() =>
        {
            spot = Ahead("Hotspot", "InteractObject", 2f).AddComponent<z_TestHotspot>();
            spot.targetPos = new GameObject("Target").transform;
            spot.targetPos.position = new Vector3(2f, 0f, 3f);
            spot.targetLook = new GameObject("Look").transform;
            spot.targetLook.position = new Vector3(2f, 1.7f, 10f);
            spot.freeOnArrive = true;
        });
        var walker = Object.FindObjectOfType<Player_HotspotMovement>();
        int arrived = 0;
        walker.OnArrive += () => arrived++;
        Frames(1);

        // J starts the walk. Movement and mouse look are blocked and one move stop is recorded.
        Press(KeyCode.J);
        Assert.False(GameManager.canBeMoved);
        Assert.False(GameManager.canMouseLook);
        Assert.Equal(1, Object.FindObjectOfType<vp_FPInput>().InputMoveStops);
        Seconds(0.5f);
        // No arrival yet at 0.5 s. By 1.1 s OnArrive has fired once and the player is within 0.1
        // of the target.
        Assert.Equal(0, arrived);

        Seconds(0.6f);
        Assert.Equal(1, arrived);
        Assert.InRange(Vector3.Distance(walker.transform.position, spot.targetPos.position), 0f, 0.1f);
        // freeOnArrive gives mouse look back but not movement, and the hotspot loses its tag.
        Assert.True(GameManager.canMouseLook);
        Assert.False(GameManager.canBeMoved);
        Assert.Equal("Untagged", spot.tag);
    }

    [Fact]
    public void OnAPadAnObjectPulledWithinReachCanBePushedAwayAgain()
    {
        Input.SetJoystickNames("Controller");
        Level();
        var crate = Grabbed(4f);

        // Each press of the d-pad, held and centred again, is one step: down pulls, up pushes.
        DPad(-1f);
        // Starting from 4 units, one down step brings the crate to about 3 and one up step returns
        // it to about 4.
        Assert.InRange(Reach(), 2.8f, 3.2f);
        DPad(1f);
        Assert.InRange(Reach(), 3.8f, 4.2f);

        float Reach() => crate.position.z - Camera.main.transform.position.z;
        void DPad(float y)
        {
            Input.SetAxis("DPad_Y", y);
            Seconds(0.3f);
            Input.SetAxis("DPad_Y", 0f);
            Seconds(0.5f);
        }
    }

    [Fact]
    public void GuideHandsInABuildTakeTheirInGameOutlineWidth()
    {
        GuideHandsOutline hands = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("GuideHands");
            // Two materials, with materialInt choosing the second one, where the outline width is
            // read.
            go.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
            hands = go.AddComponent<GuideHandsOutline>();
            hands.materialInt = 1;
            hands.inGameValue = 0.02f;
        });
        Frames(1);
        // One frame is enough for the in-game width to be set.
        Assert.Equal(0.02f, Outline());

        // Shown again, it sets the width once more.
        hands.gameObject.SetActive(false);
        // The width is changed while the object is inactive and checked right after re-enabling,
        // with no frame in between, so the new value must be set on enable.
        hands.inGameValue = 0.01f;
        hands.gameObject.SetActive(true);
        Assert.Equal(0.01f, Outline());

        float Outline() => hands.GetComponent<Renderer>().sharedMaterials[1].GetFloat("_Outline");
    }
}
