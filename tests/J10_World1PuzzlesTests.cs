// World 1 puzzles.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using WellFired;
using Xunit;
using static J09_SwitchesTests;

/// <summary>
/// Each fact builds a small world 1 scene inside EngineHost.Build, drives it with key presses,
/// looks and waits, then checks the puzzle state and that EngineHost.Exceptions stayed empty.
/// </summary>
public class J10_World1PuzzlesTests : Play
{
    /// <summary>Turns the player's camera to the object and presses the interact key.</summary>
    static void Use(Transform cam, Component target, float wait)
    {
        // The camera is turned before the press because the press acts on whatever the camera
        // faces, and the wait afterwards lets timed effects started by the press run before the
        // caller checks them.
        cam.LookAt(target.transform);
        Press(GameManager.static_interactButton);
        Seconds(wait);
    }

    /// <summary>The four pillars around the player's ray, their shared actuator and their manager.</summary>
    static World01_PillarSwitch[] Pillars(out Transform cam, out GameObject cutscene)
    {
        cam = PlayerRay();
        var pillars = new World01_PillarSwitch[4];
        var actuator = Scenes.Obj("Actuator");
        var use = Take("ActuatorUse");
        var particle = Scenes.Obj("ActuatorParticle", actuator.transform, false);
        particle.AddComponent<ParticleSystem>();
        Material on = new Material((Shader)null) { name = "PillarOn" }, off = new Material((Shader)null) { name = "PillarOff" };
        // The four pillars sit three units from the origin on the +x, +z, -x and -z axes at height
        // 1, so each one needs a different camera direction.
        var at = new[] { new Vector3(3, 1, 0), new Vector3(0, 1, 3), new Vector3(-3, 1, 0), new Vector3(0, 1, -3) };
        for (int i = 0; i < 4; i++)
        {
            // neededActivatedPillar is set to the loop index, which makes 0, 1, 2, 3 the order the
            // pillars must be used in.
            var p = pillars[i] = Box("Pillar0" + i, at[i], tag: "InteractObject").AddComponent<World01_PillarSwitch>();
            p.neededActivatedPillar = i;
            // Only pillar 0 creates the actuator animation and audio source; pillars 1 to 3 copy
            // pillar 0's, so all four drive the same actuator. This depends on the loop filling
            // pillars[0] first.
            p.aniActuator = i == 0 ? Animated(actuator, use) : pillars[0].aniActuator;
            p.actuatorClip = use;
            p.actuatorParticle = particle;
            p.actuatorAudioSource = i == 0 ? actuator.AddComponent<AudioSource>() : pillars[0].actuatorAudioSource;
            p.material_On = on; p.material_Off = off;
            p.thisPillarRnd = p.gameObject.AddComponent<MeshRenderer>();
            // Every pillar starts with the off material, which the first fact compares against by
            // reference.
            p.thisPillarRnd.sharedMaterial = off;
            p.thisPillarTrans = p.transform;
            p.thisPillarAudioSource = p.gameObject.AddComponent<AudioSource>();
        }
        // This runs after the loop because every pillar must exist first; each pillar gets the
        // other three, never itself.
        foreach (var p in pillars) p.otherPillars = pillars.Where(o => o != p).ToArray();
        var manager = Scenes.Obj("PillarManager").AddComponent<World01_PillarSwitch_Manager>();
        // The cutscene object starts inactive, and the out parameter hands the same object back to
        // the caller.
        manager.cutsceneToPlayOnDone = cutscene = Scenes.Obj("PillarCutscene", active: false);
        return pillars;
    }

    [Fact]
    public void J10_PillarsUsedInOrderStartTheCutsceneAndAWrongOrderDoesNot()
    {
        // These locals are filled inside the Build closure and read once the frames that follow
        // have run.
        Transform cam = null;
        World01_PillarSwitch[] pillars = null;
        GameObject cutscene = null;
        EngineHost.Build(() => pillars = Pillars(out cam, out cutscene));
        Frames(2);

        // Pillar 2 is skipped here, so using pillar 3 is the out-of-order step.
        foreach (int i in new[] { 0, 1, 3 }) Use(cam, pillars[i], 2f);
        // After the wrong step, pillar 3 shows the on material while pillar 0 is back to off. The
        // manager's static counter is back at 0 and the cutscene has not started.
        Assert.Same(pillars[3].material_On, pillars[3].thisPillarRnd.sharedMaterials[0]);
        Assert.Same(pillars[0].material_Off, pillars[0].thisPillarRnd.sharedMaterials[0]);
        Assert.Equal(0, World01_PillarSwitch_Manager.activatedPillars);
        Assert.False(cutscene.activeSelf);

        // The full order 0, 1, 2, 3 starts the cutscene and takes control away from the player.
        foreach (int i in new[] { 0, 1, 2, 3 }) Use(cam, pillars[i], 2f);
        Assert.True(cutscene.activeSelf);
        Assert.False(GameManager.canBeControlled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PlaygroundFocusSwitchesShareOneCounterAndAtThreeRaiseTheBullseyesAndDropThePlatform()
    {
        // Only switches[0] gets the bullseyes and the platform; the other two point to it through
        // fatherSwitch, and numAct is read from it.
        var switches = new W01P01_Playg_FocusSwitch[3];
        GameObject platform = null;
        EngineHost.Build(() =>
        {
            for (int i = 0; i < 3; i++)
            {
                var go = Box("FocusSwitch0" + i, new Vector3(i * 2, 0, 5), tag: "InteractObject_Focus");
                var s = switches[i] = go.AddComponent<W01P01_Playg_FocusSwitch>();
                // The root switch has no father, and switches 1 and 2 both name switch 0.
                s.fatherSwitch = i == 0 ? null : switches[0];
                s.switchRnd = go.AddComponent<SkinnedMeshRenderer>();
                s.switch_Start = Take("Start"); s.switch_Charge = Take("Charge"); s.switch_Done = Take("Done");
                s.switchAni = Animated(go, s.switch_Start, s.switch_Charge, s.switch_Done);
                s.switchParent_CurrAni = Take("Spin", 4f);
                s.switchParent_Ani = Animated(Scenes.Obj("SwitchParent0" + i), s.switchParent_CurrAni);
                s.focusSwitch_Source = go.AddComponent<AudioSource>();
                s.focusSwitch_activate = Scenes.Clip("Activate");
                s.self_AudioSource = Scenes.Obj("Source0" + i).AddComponent<AudioSource>();
            }
            var root = switches[0];
            var eyes = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                eyes[i] = Scenes.Obj("Bullseye0" + i).transform;
                // The bullseyes start at y = -10, and bullseye_Startpos (4) is the height they are
                // expected to reach once all three switches are done.
                eyes[i].position = new Vector3(i, -10, 8);
                Animated(eyes[i].gameObject, Take("Sway"));
            }
            // Only the second and third bullseyes get an audio source; the first has none.
            root.bullseye_01_Trans = eyes[0]; root.bullseye_02_Trans = eyes[1]; root.bullseye_03_Trans = eyes[2];
            root.bullseye_Startpos = 4f;
            root.bullseye_02_source = eyes[1].gameObject.AddComponent<AudioSource>();
            root.bullseye_03_source = eyes[2].gameObject.AddComponent<AudioSource>();
            root.bullseye_appear = Scenes.Clip("Appear");
            root.platformObj = platform = Scenes.Obj("Platform", active: false);
            root.platformObjParticle = Scenes.Obj("PlatformParticle", active: false);
        });
        Frames(1);
        // Looked at without focusing, the charge sound fades out; the activation is still heard.
        switches[1].SendMessage("Interact_StopFocus");
        // The wait of 1.1 s is long enough for the fade to finish, and the OnFocus that follows is
        // expected to set the volume back to 1.
        Seconds(1.1f);
        switches[1].SendMessage("OnFocus");
        Assert.Equal(1f, switches[1].focusSwitch_Source.volume);
        // Switch 1 is focused a second time, then switch 0 once, yet numAct ends at 2, so a
        // repeated focus on a done switch adds nothing.
        switches[1].SendMessage("OnFocus");
        switches[0].SendMessage("OnFocus");
        Seconds(3f);
        Assert.Equal(2, switches[0].numAct);
        // With two of three switches done, the bullseyes stay at -10.
        Assert.Equal(-10f, switches[0].bullseye_01_Trans.position.y);
        // A done switch stops its parent's Spin animation and loses its tag, so it can no longer
        // be focused.
        Assert.Equal(0f, switches[1].switchParent_Ani["Spin"].speed);
        Assert.Equal("Untagged", switches[1].tag);

        switches[2].SendMessage("OnFocus");
        // The platform is still off 1.9 s after the third focus and on by 2.7 s, so it appears
        // somewhere between those two times.
        Seconds(1.9f);
        Assert.False(platform.activeSelf);
        Seconds(0.8f);
        Assert.Equal(3, switches[0].numAct);
        Assert.True(platform.activeSelf);
        // All three bullseyes are expected at y = 4 within three decimals, the bullseye_Startpos
        // value set above.
        Assert.All(new[] { switches[0].bullseye_01_Trans, switches[0].bullseye_02_Trans, switches[0].bullseye_03_Trans },
            t => Assert.Equal(4f, t.position.y, 3));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void WireDoorOpensOnlyWhenTheMainSwitchGoesOnWhileBothOthersAreOn()
    {
        Transform cam = null;
        W01P02_FiliSwitch main = null, wire = null, third = null;
        Animation door = null;
        EngineHost.Build(() =>
        {
            cam = PlayerRay();
            // A local builder gives the three switches the same on/off animation, renderer and
            // audio source, and the caller then sets the main switch's links.
            W01P02_FiliSwitch Fili(string name, Vector3 at)
            {
                var go = Box(name, at, tag: "InteractObject");
                var s = go.AddComponent<W01P02_FiliSwitch>();
                s.switchOn = Take("On"); s.switchOff = Take("Off");
                s.thisSwitch = Animated(go, s.switchOn, s.switchOff);
                s.thisSwitch_Rnd = go.AddComponent<MeshRenderer>();
                s.this_AudioSource = go.AddComponent<AudioSource>();
                return s;
            }
            main = Fili("MainSwitch", new Vector3(0, 1, 3));
            wire = Fili("WireSwitch", new Vector3(3, 1, 0));
            third = Fili("ThirdSwitch", new Vector3(-3, 1, 0));
            // Only the main switch holds isMain and the references to the other two, the wire and
            // the door.
            main.isMain = true;
            main.wireSwitch = wire; main.thirdSwitch = third;
            var wireObj = Box("Wire", new Vector3(0, 1, -3));
            // The wire's collider is taken from the box it was built on, and the last step expects
            // it to be disabled.
            main.wireColl = wireObj.GetComponent<Collider>();
            main.wireOpen = Take("WireOpen"); main.wireClose = Take("WireClose");
            main.wireAni = Animated(wireObj, main.wireOpen, main.wireClose);
            main.blockingDoorOpen = Take("DoorOpen", 2f);
            main.blockingDoorAni = door = Animated(Scenes.Obj("BlockingDoor"), main.blockingDoorOpen);
        });
        Frames(2);

        // The wire switch goes first and the main switch second. Afterwards main reads on and wire
        // reads off, and only the wire opens. The door stays shut and main keeps its interact tag.
        Use(cam, wire, 1f);
        Use(cam, main, 1f);
        Assert.True(main.isOnOff);
        Assert.False(wire.isOnOff);
        Assert.True(main.wireAni.IsPlaying("WireOpen"));
        Assert.False(door.IsPlaying("DoorOpen"));
        Assert.Equal("InteractObject", main.tag);

        // Turning the main switch off again plays the wire's close clip.
        Use(cam, main, 1f);
        Assert.False(main.isOnOff);
        Assert.True(main.wireAni.IsPlaying("WireClose"));

        Use(cam, wire, 1f);
        Use(cam, third, 1f);
        // The short 0.5 s wait shows that the door has not started yet. After one more second it
        // plays, the wire collider is off and all three switches are untagged.
        Use(cam, main, 0.5f);
        Assert.False(door.IsPlaying("DoorOpen"));
        Seconds(1f);
        Assert.True(door.IsPlaying("DoorOpen"));
        Assert.False(main.wireColl.enabled);
        Assert.All(new[] { main, wire, third }, s => Assert.Equal("Untagged", s.tag));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void DropperDropsOneBulbPerPressAndNoMoreThanThree()
    {
        World01_SocketMonster_DropLight dropper = null;
        Wordl01_SocketMonster_AI monster = null;
        EngineHost.Build(() =>
        {
            var player = Scenes.Obj("Player");
            var hands = Scenes.Obj("LightDropper", player.transform);
            dropper = hands.AddComponent<World01_SocketMonster_DropLight>();
            dropper.playerController = player.AddComponent<CharacterController>();
            dropper.dropClip = Take("Drop", 1f); dropper.idleClip = Take("Idle"); dropper.runClip = Take("Run"); dropper.walkClip = Take("Walk");
            dropper.dropperAni = Animated(hands, dropper.dropClip, dropper.idleClip, dropper.runClip, dropper.walkClip);
            for (int i = 0; i < 3; i++)
            {
                // The three arrays are indexed directly, so the component must already give each
                // of them at least three slots.
                dropper.lightBulbs[i] = Scenes.Obj("Bulb0" + i, hands.transform);
                dropper.lightBulbsToDrop[i] = Scenes.Obj("BulbPrefab0" + i);
                // The bulbs to drop start 50 units below the origin.
                dropper.lightBulbsToDrop[i].transform.position = new Vector3(0, -50, 0);
                dropper.lightBulbsToDrop_Trans[i] = Scenes.Obj("DropPoint0" + i, hands.transform).transform;
            }
            dropper.bigTrans = Scenes.Obj("Big").transform;
            var m = Scenes.Obj("SocketMonster");
            m.AddComponent<UnityEngine.AI.NavMeshAgent>();
            m.AddComponent<Rigidbody>();
            // The same monster object is stored on the dropper and kept here, so the test can
            // check which target the dropper gave it.
            monster = dropper.monsterAi = m.AddComponent<Wordl01_SocketMonster_AI>();
            monster.animatorObj = m.AddComponent<Animator>();
        });
        Frames(1);
        // Dropped bulbs are counted by their "NewLightBulb_" name prefix across every Transform in
        // the scene.
        int Dropped() => Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("NewLightBulb_"));

        for (int i = 0; i < 3; i++)
        {
            // A second press 0.6 s after the first still leaves exactly i + 1 bulbs. For example,
            // the first round ends at 1 and not 2, so a press during the drop adds nothing.
            Press(KeyCode.E);
            Seconds(0.6f);
            Press(KeyCode.E);
            Assert.Equal(i + 1, Dropped());
            Seconds(0.5f);
        }
        // After three drops none of the held bulbs is shown, and the monster's target is one of
        // the dropped bulbs.
        Assert.True(dropper.lightBulbs.All(b => !b.activeSelf));
        Assert.NotNull(monster.target);
        Assert.StartsWith("NewLightBulb_", monster.target.name);
        // canDrop is still true after the third drop; it only turns false after the next attempt
        // below.
        Assert.True(dropper.canDrop);

        // A fourth attempt, even with 1.5 s between presses, leaves the count at 3. It clears
        // canDrop and leaves the dropper at local y = -2.5.
        Press(KeyCode.E);
        Seconds(1.5f);
        Press(KeyCode.E);
        Seconds(1f);
        Assert.Equal(3, Dropped());
        Assert.False(dropper.canDrop);
        Assert.Equal(-2.5f, dropper.transform.localPosition.y, 3);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The two wire switches, worked by the pillars' actuator, and the manager of their wire and cube.</summary>
    static World01_TwoSwitch_WireSwitch[] WireSwitches(World01_PillarSwitch actuator, out Animation cube)
    {
        var manager = Scenes.Obj("TwoSwitchManager").AddComponent<World01_TwoSwitch_Manager>();
        manager.unStretch = Take("UnStretch");
        manager.blockingWire = Animated(Scenes.Obj("BlockingWire"), manager.unStretch);
        manager.blockingWire_Coll = manager.blockingWire.gameObject.AddComponent<BoxCollider>();
        manager.blockCubeAni = Take("CubeOpen");
        manager.blockCube = cube = Animated(Scenes.Obj("BlockingCube"), manager.blockCubeAni);
        manager.blockCubeColl = cube.gameObject.AddComponent<BoxCollider>();
        // The two switches are built from the indices 0 and 1 only to give them distinct names.
        return new[] { 0, 1 }.Select(i =>
        {
            var go = Scenes.Obj("WireSwitch0" + i);
            go.tag = "InteractObject";
            var w = go.AddComponent<World01_TwoSwitch_WireSwitch>();
            // The actuator animation, clip, particle and audio source are copied from the given
            // pillar, so these switches drive the same actuator the pillars use.
            w.aniActuator = actuator.aniActuator; w.actuatorClip = actuator.actuatorClip;
            w.actuatorParticle = actuator.actuatorParticle; w.actuatorAudioSource = actuator.actuatorAudioSource;
            w.switchOn = Take("On"); w.switchOff = Take("Off");
            w.thisSwitch = Animated(go, w.switchOn, w.switchOff);
            w.thisSwitch_Rnd = go.AddComponent<MeshRenderer>();
            w.this_AudioSource = go.AddComponent<AudioSource>();
            return w;
        }).ToArray();
    }

    [Fact]
    public void EachLoadOfTheLevelStartsThePillarAndTwoSwitchPuzzlesAfresh()
    {
        Transform cam = null;
        World01_PillarSwitch[] pillars = null;
        World01_TwoSwitch_WireSwitch[] wires = null;
        GameObject cutscene = null;
        Animation cube = null;
        // The closure is registered under the scene name and runs again on each load, putting
        // fresh objects into the locals every time.
        SceneManager.RegisterScene("00_W01_P03", () =>
        {
            pillars = Pillars(out cam, out cutscene);
            wires = WireSwitches(pillars[0], out cube);
        });
        // The level, then a restart of it (pause > RESTART): both times the puzzles are solved anew.
        for (int load = 0; load < 2; load++)
        {
            SceneManager.LoadScene("00_W01_P03");
            Frames(2);
            // Each load starts with the cutscene off and the player in control, though the earlier
            // pass ended with the cutscene on. The static pillar counter is relied on to start
            // anew as well.
            Assert.False(cutscene.activeSelf);
            Assert.True(GameManager.canBeControlled);
            Assert.All(wires, w => Assert.Equal("InteractObject", w.tag));

            // Interact is called directly, without aiming the camera. After 2.5 s, both wire
            // switches being on has opened the cube.
            foreach (var w in wires) w.Interact();
            Seconds(2.5f);
            Assert.True(cube.IsPlaying("CubeOpen"));
            foreach (var p in pillars) Use(cam, p, 2f);
            Assert.True(cutscene.activeSelf);
        }
        Assert.Empty(EngineHost.Exceptions);
    }
}
