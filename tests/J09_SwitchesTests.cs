// Switches, light targets, seals and time objects.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Builds switches, light targets, single and group seals, and time objects from bare game objects,
/// then checks how each reacts to the player's ray, a light beam, focus shots, the flash and a time
/// sphere. Take, Animated and Box make named clips, non-autoplaying animations and box colliders.
/// PlayerRay adds the game manager and a camera carrying the aiming ray. The tests read results
/// from the clip that is playing, an AudioSource's recorded one-shots, material colors, tags,
/// collider and renderer states, and OnActivation listeners. Where no tool is present,
/// GameManager.flashing is set directly to stand for the flash.
/// </summary>
public class J09_SwitchesTests : Play
{
    /// <summary>
    /// Clips default to 0.5 s. Tests that time a clip's end pass a length explicitly.
    /// </summary>
    internal static AnimationClip Take(string name, float length = 0.5f) => new AnimationClip { name = name, length = length };

    internal static Animation Animated(GameObject go, params AnimationClip[] clips)
    {
        var a = go.AddComponent<Animation>();
        // Autoplay is off so a clip plays only when the component under test plays it, which makes
        // IsPlaying a reliable sign of its reaction.
        a.playAutomatically = false;
        foreach (var c in clips) a.AddClip(c, c.name);
        return a;
    }

    /// <summary>
    /// Builds a tagged box of equal sides; trigger is off by default, giving a solid collider.
    /// </summary>
    internal static GameObject Box(string name, Vector3 at, float size = 1f, bool trigger = false, string tag = "Untagged")
    {
        var go = Scenes.Obj(name);
        go.tag = tag;
        go.transform.position = at;
        var box = go.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>The game manager and the player's camera with its aiming ray, looking along +z.</summary>
    internal static Transform PlayerRay()
    {
        var gm = Scenes.GameManagerObject(false);
        // The observe text label gets an empty string.
        gm.GetComponent<FPH_LanguageManager>().observeTextMesh = Scenes.Label("ObserveText", null, "");
        var cam = Scenes.Obj("PlayerCamera");
        // The camera sits at height 1, so a switch at (0, 1, 3) is 3 m straight ahead on the ray.
        cam.transform.position = Vector3.up;
        cam.AddComponent<FPH_PlayerRay>().playerTrans = cam.transform;
        return cam.transform;
    }

    static BaseSwitch Switch(GameObject go)
    {
        var s = go.AddComponent<BaseSwitch>();
        // World02 is the actuator type assigned to every switch made here; playerObj is only an
        // empty placeholder object.
        s.currentAct = BaseSwitch.ActuatorType.World02;
        s.playerObj = Scenes.Obj("Player");
        s.switchOn = Take("SwitchOn"); s.switchOff = Take("SwitchOff");
        s.thisSwitch = Animated(go, s.switchOn, s.switchOff);
        s.thisSwitch_Rnd = go.AddComponent<MeshRenderer>();
        s.this_AudioSource = go.AddComponent<AudioSource>();
        s.audio_switchOn = Scenes.Clip("On"); s.audio_switchOff = Scenes.Clip("Off");
        return s;
    }

    [Fact]
    public void J09_PlayerUsesASwitchThroughTheRayAndItsListenerIsTold()
    {
        BaseSwitch s = null;
        W03P06_ActSeq listener = null;
        EngineHost.Build(() =>
        {
            PlayerRay();
            s = Switch(Box("Switch", new Vector3(0, 1, 3), tag: "InteractObject"));
            listener = s.gameObject.AddComponent<W03P06_ActSeq>();
            listener.thisSwitch = s;
            listener.sequence = Scenes.Obj("Sequence", active: false);
        });
        // Two frames are stepped before the press so the ray has run at least once with the switch
        // in front of it.
        Frames(2);
        Press(GameManager.static_interactButton);

        Assert.True(s.isOnOff);
        // Turning on clears the tag, which the next test relies on to ignore further use.
        Assert.Equal("Untagged", s.tag);
        Assert.True(s.thisSwitch.IsPlaying("SwitchOn"));
        Assert.Contains(s.audio_switchOn, s.this_AudioSource.oneShots);
        // The emission color doubles as the on indicator: white when on, black after SwitchOff.
        Assert.Equal(Color.white, s.thisSwitch_Rnd.material.GetColor("_EmissionColor"));
        Assert.True(listener.sequence.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AnOnSwitchIgnoresUseUntilSwitchedOffAndListenersHearBothWays()
    {
        BaseSwitch s = null;
        EngineHost.Build(() => { PlayerRay(); s = Switch(Box("Switch", new Vector3(0, 1, 3), tag: "InteractObject")); });
        var heard = new System.Collections.Generic.List<bool>();
        // The listener records isOnOff at the moment of each event, so the list shows both the
        // order and the direction of each switch.
        s.OnActivation += () => heard.Add(s.isOnOff);
        Frames(2);
        Press(GameManager.static_interactButton);
        // The second press finds the switch untagged, so heard keeps a single entry.
        Press(GameManager.static_interactButton);
        Assert.Equal(new[] { true }, heard);

        // SwitchOff restores the InteractObject tag, which is why the third press below turns the
        // switch on again.
        s.SwitchOff();
        Assert.Equal(new[] { true, false }, heard);
        Assert.Equal("InteractObject", s.tag);
        Assert.True(s.thisSwitch.IsPlaying("SwitchOff"));
        Assert.Equal(Color.black, s.thisSwitch_Rnd.material.GetColor("_EmissionColor"));

        Press(GameManager.static_interactButton);
        Assert.Equal(new[] { true, false, true }, heard);
        Assert.Empty(EngineHost.Exceptions);
    }

    static BaseLightTarget LightTarget(out GameObject beam)
    {
        // The target is a 1 m trigger at the origin, spanning −0.5 to 0.5 on each axis.
        var go = Box("LightTarget", Vector3.zero, trigger: true);
        var t = go.AddComponent<BaseLightTarget>();
        t.lightTargetOn = Take("On"); t.lightTargetOff = Take("Off");
        t.lightTargetAnim = Animated(go, t.lightTargetOn, t.lightTargetOff);
        t.lightTargetSource = go.AddComponent<AudioSource>();
        t.lightTargetAudioOn = Scenes.Clip("LitOn"); t.lightTargetAudioOff = Scenes.Clip("LitOff");
        t.lightTargetRnd = go.AddComponent<MeshRenderer>();
        // The beam starts 10 m away. Its kinematic Rigidbody is needed because Unity reports
        // trigger contacts only when a Rigidbody is involved.
        beam = Box("LightBeam_Particle_Trigger", new Vector3(0, 0, 10), trigger: true);
        beam.AddComponent<Rigidbody>().isKinematic = true;
        return t;
    }

    /// <summary>
    /// Reads the first material's emission, the color the target is expected to change.
    /// </summary>
    static Color Emission(BaseLightTarget t) => t.lightTargetRnd.materials[0].GetColor("_EmissionColor");

    [Fact]
    public void LightTargetLightsWhileTheBeamIsInsideAndGoesDarkWhenItLeaves()
    {
        BaseLightTarget t = null; GameObject beam = null, other = null;
        EngineHost.Build(() =>
        {
            t = LightTarget(out beam);
            // The crate at z 0.5 overlaps the target from the start, yet the target must stay
            // dark. So the target's reaction depends on which object enters, not merely on an
            // overlap.
            other = Box("Crate", new Vector3(0, 0, 0.5f));
            other.AddComponent<Rigidbody>().isKinematic = true;
        });
        var heard = new System.Collections.Generic.List<bool>();
        t.OnActivation += () => heard.Add(t.done);
        Frames(3);
        Assert.False(t.done);
        // Color.black * 0f is (0, 0, 0, 0): unlit means zero alpha too, unlike Color.black, whose
        // alpha is 1.
        Assert.Equal(Color.black * 0f, Emission(t));

        // Moving the beam to z 0.5 puts it inside the target. Three frames let the physics step
        // report the contact.
        beam.transform.position = new Vector3(0, 0, 0.5f);
        Frames(3);
        Assert.True(t.done);
        Assert.Equal(Color.white, Emission(t));
        Assert.True(t.lightTargetAnim.IsPlaying("On"));
        Assert.Contains(t.lightTargetAudioOn, t.lightTargetSource.oneShots);

        beam.transform.position = new Vector3(0, 0, 10);
        Frames(3);
        Assert.False(t.done);
        Assert.Equal(Color.black * 0f, Emission(t));
        Assert.True(t.lightTargetAnim.IsPlaying("Off"));
        // The listener heard exactly one event each way: on when the beam entered, off when it
        // left.
        Assert.Equal(new[] { true, false }, heard);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BlockedTargetLightsOnceAllowedWithTheBeamInsideAndStaysLitIfBlockedWhenItLeaves()
    {
        BaseLightTarget t = null; GameObject beam = null;
        EngineHost.Build(() => t = LightTarget(out beam));
        t.canBeActivated = false;
        beam.transform.position = Vector3.zero;
        Frames(3);
        Assert.False(t.done);

        // The beam never moved, so lighting within two frames shows the target also checks while
        // the beam stays inside, not only when it enters.
        t.canBeActivated = true;
        Frames(2);
        Assert.True(t.done);

        // Blocked again, the target ignores the beam leaving and keeps its white emission.
        t.canBeActivated = false;
        beam.transform.position = new Vector3(0, 0, 10);
        Frames(3);
        Assert.True(t.done);
        Assert.Equal(Color.white, Emission(t));
    }

    static Focus_Sigillo Seal(bool afterCharge, out GameObject door)
    {
        // The InteractObject_Focus tag marks the seal as a focus target, and the tests expect it
        // cleared once the seal completes.
        var go = Box("Seal", Vector3.zero, tag: "InteractObject_Focus");
        var s = go.AddComponent<Focus_Sigillo>();
        s.thisSwitch = Scenes.Obj("SealModel", go.transform);
        s.thisSwitch_Rnd = s.thisSwitch.AddComponent<MeshRenderer>();
        // The particle starts hidden under the seal. Its 1 s duration is the time it runs once
        // shown.
        s.switchParticle = Scenes.Obj("SealParticle", go.transform, false);
        var main = s.switchParticle.AddComponent<ParticleSystem>().main;
        main.duration = 1f;
        // The 1 s Active clip sets when the seal finishes charging, checked at 1 s and 2 s below.
        s.switch_Idle = Take("Idle"); s.switch_Active = Take("Active", 1f);
        s.switchAni = Animated(go, s.switch_Idle, s.switch_Active);
        s.switch_Source = go.AddComponent<AudioSource>();
        s.switch_activate = Scenes.Clip("Charge");
        s.doOnCharderAfter = afterCharge;
        s.setDone = true;
        s.switchObj = true;
        // On completion the door is set to the matching objState entry, false, so a completed seal
        // hides the door.
        s.objToSwitch = new[] { door = Scenes.Obj("Door") };
        s.objState = new[] { false };
        return s;
    }

    /// <summary>A focus projectile fired at the seal from 3 m away, as the actuator launches it.</summary>
    static Focus_Projectile Shot()
    {
        // The 0.2 m shot starts at z −3 and the seal's face is at z −0.5. Its front (−2.9) covers
        // the 2.4 m gap at 20 m/s in 0.12 s, inside the 0.2 s wait below.
        var go = Box("FocusProjectile", new Vector3(0, 0, -3), 0.2f);
        var p = go.AddComponent<Focus_Projectile>();
        p.particleSource = go.AddComponent<AudioSource>();
        p.particleExplode = new[] { Scenes.Clip("Boom") };
        p.thisParticle = go.AddComponent<ParticleSystem>();
        p.explosionParticle = Scenes.Obj("Explosion", active: false);
        go.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
        return p;
    }

    [Fact]
    public void SealHitByAFocusShotCompletesAtOnceAndHidesAfterItsCharge()
    {
        Focus_Sigillo s = null; GameObject door = null;
        EngineHost.Build(() => s = Seal(false, out door));
        Frames(1);
        EngineHost.Build(() => Shot());
        Seconds(0.2f);

        // Without doOnCharderAfter, the door and done change on impact, while the collider and tag
        // are cleared so the seal takes no second hit.
        Assert.True(s.done);
        Assert.False(door.activeSelf);
        Assert.Equal("Untagged", s.tag);
        Assert.False(s.GetComponent<Collider>().enabled);
        Assert.True(s.switchAni.IsPlaying("Active"));
        Assert.Contains(s.switch_activate, s.switch_Source.oneShots);

        // At 1 s, when the Active clip ends, the particle shows and the model's renderer hides. By
        // 2 s the model object is inactive.
        Seconds(0.8f);
        Assert.True(s.switchParticle.activeSelf);
        Assert.False(s.thisSwitch_Rnd.enabled);
        Seconds(1f);
        Assert.False(s.thisSwitch.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void SealChargedAfterItsParticleActsLateIgnoresHitsWhileLockedAndRestoreRearmsIt()
    {
        Focus_Sigillo s = null; GameObject door = null;
        EngineHost.Build(() => s = Seal(true, out door));
        // deactivateOnEnd is turned off so the seal stays in place to be locked and then restored
        // below.
        s.deactivateOnEnd = false;
        s.playAudio = true;
        s._audioSource = s.gameObject.AddComponent<AudioSource>();
        s.clipToPlay = Scenes.Clip("SealOpen");
        Frames(1);
        s.OnFocus();
        // With doOnCharderAfter set, nothing has completed at 1 s. The door goes only after the
        // further second.
        Seconds(1f);
        Assert.False(s.done);
        Assert.True(door.activeSelf);
        Seconds(1f);
        Assert.True(s.done);
        Assert.False(door.activeSelf);

        // The door is re-shown and the seal focused again; the door staying active proves the
        // completed seal ignored the hit.
        door.SetActive(true);
        s.OnFocus();
        Seconds(2f);
        Assert.True(door.activeSelf);

        // Restore clears done, re-enables the collider and renderer and returns to Idle, so the
        // next focus completes again.
        s.Restore();
        Assert.False(s.done);
        Assert.True(s.GetComponent<Collider>().enabled);
        Assert.True(s.thisSwitch_Rnd.enabled);
        Assert.True(s.switchAni.IsPlaying("Idle"));
        s.OnFocus();
        Seconds(2f);
        Assert.True(s.done);
        Assert.False(door.activeSelf);
        // clipToPlay is recorded once per completion, so two entries mean both completions played
        // it and the ignored hit did not.
        Assert.Equal(new[] { s.clipToPlay, s.clipToPlay }, s._audioSource.oneShots);
    }

    static Focus_SigilloMulti MultiSeal(string name, Vector3 at)
    {
        // The 8 m trigger box is the volume the player must stand inside. Around z 3 it spans z −1
        // to 7.
        var go = Box(name, at, 8f, true);
        var m = go.AddComponent<Focus_SigilloMulti>();
        m.thisSwitch = go;
        m.thisSwitch_Rnd = go.AddComponent<MeshRenderer>();
        m.switchParticle = Scenes.Obj(name + "Particle", active: false);
        m.switchParticle.AddComponent<ParticleSystem>();
        m.switchIdle = Take("Idle"); m.switchSeen = Take("Seen"); m.switchActivate = Take("Activate", 1f);
        m.switchAni = Animated(go, m.switchIdle, m.switchSeen, m.switchActivate);
        m.switch_Source = go.AddComponent<AudioSource>();
        m.switch_activate = Scenes.Clip("Activate");
        m.toggleObj = true;
        // Each group seal's door starts hidden, and objsState true means activation shows it.
        m.objs = new[] { Scenes.Obj(name + "Door", active: false) };
        m.objsState = new[] { true };
        return m;
    }

    [Fact]
    public void GroupSealsActivateOnAFlashOnlyWhenEveryMemberIsSeenWithThePlayerInside()
    {
        Focus_SigilloMulti a = null, b = null;
        EngineHost.Build(() =>
        {
            Scenes.Obj("PlayerCamera").AddComponent<Camera>();
            var player = Scenes.Obj("Player");
            player.tag = "Player";
            player.AddComponent<CharacterController>();
            a = MultiSeal("SealA", new Vector3(0, 0, 3));
            // B's box spans z −12 to −4, so the player at the origin is inside A's box but not
            // B's.
            b = MultiSeal("SealB", new Vector3(0, 0, -8));
            a.groupSwitches = new[] { b };
            b.groupSwitches = new[] { a };
        });
        GameManager.flashing = false;
        // Being seen plays Seen even without a flash, but Activate needs the flash.
        Frames(3);
        Assert.True(a.switchAni.IsPlaying("Seen"));
        Assert.False(a.switchAni.IsPlaying("Activate"));

        GameManager.flashing = true;
        // With the flash on but the player outside B's box, neither seal may activate: every group
        // member must qualify.
        Frames(3);
        Assert.False(a.switchAni.IsPlaying("Activate"));
        Assert.False(a.objs[0].activeSelf);

        // Moving B to (1, 0, 3) puts the player inside both boxes, so the flash now activates both
        // seals and shows both doors.
        b.transform.position = new Vector3(1, 0, 3);
        Frames(3);
        // The flag is cleared only after the frames have run, so activation has already happened
        // by the asserts.
        GameManager.flashing = false;
        Assert.True(a.switchAni.IsPlaying("Activate"));
        Assert.True(b.switchAni.IsPlaying("Activate"));
        Assert.True(a.objs[0].activeSelf && b.objs[0].activeSelf);
        // Six seconds after activating, the group seal's own object is switched off.
        Seconds(6f);
        Assert.False(a.gameObject.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TimeSphereSlowsATimeObjectAndItsListenersRestoreAfterward()
    {
        Time_BaseSwitch s = null; Animation anim = null; GameObject effect = null; Renderer rnd = null; AudioSource src = null;
        Time_ChangeAudioClip audio = null;
        EngineHost.Build(() =>
        {
            var go = Box("Pendulum", new Vector3(2, 0, 0), tag: "InteractObject_Time");
            s = go.AddComponent<Time_BaseSwitch>();
            // restoreTimeAfter of 3 s is why the test expects every effect undone by 3.5 s.
            s.restoreTimeAfter = 3f;
            anim = Animated(go, Take("Swing", 2f));
            // The 2 s swing loops so its speed can be read at any time; the slowdown should halve
            // it to 0.5.
            anim.wrapMode = WrapMode.Loop;
            var slow = go.AddComponent<Time_SlowdownAnim>();
            slow.thisSwitch = s; slow._animation = anim;
            var toggle = go.AddComponent<Time_ToggleObj>();
            toggle.thisSwitch = s;
            toggle.objToSwitch = new[] { effect = Scenes.Obj("SlowEffect", active: false) };
            // The effect starts hidden; slowing sets it to objToSwitchState (true), and restoring
            // returns it to objToSwitchInitState (false).
            toggle.objToSwitchState = new[] { true };
            toggle.objToSwitchInitState = new[] { false };
            var rim = go.AddComponent<Time_RimLight>();
            rim.thisSwitch = s; rim._renderer = rnd = go.AddComponent<MeshRenderer>(); rim.rimColor = Color.cyan;
            audio = go.AddComponent<Time_ChangeAudioClip>();
            audio.thisSwitch = s; audio._source = src = go.AddComponent<AudioSource>();
            audio.slowClip = Scenes.Clip("Slow", 10f); audio.fastClip = Scenes.Clip("Fast", 10f);
        });
        anim.Play("Swing");
        Frames(1);
        EngineHost.Build(() =>
        {
            var sphere = Scenes.Obj("TimeSphere");
            var col = sphere.AddComponent<SphereCollider>();
            col.isTrigger = true;
            sphere.AddComponent<Rigidbody>().isKinematic = true;
            // The expanding sphere is a kinematic trigger, which is needed for its trigger
            // contacts to be reported as it grows over the pendulum at x 2.
            sphere.AddComponent<TimeTest_TimeSphereExpanding>().expander = sphere.transform;
        });
        Seconds(1f);

        Assert.True(s.done);
        Assert.Equal("Untagged", s.tag);
        Assert.Equal(0.5f, anim["Swing"].speed);
        Assert.True(effect.activeSelf);
        Assert.Equal(Color.cyan, rnd.materials[0].GetColor("_RimColor"));
        // Slowing sets the rim color and a strength of 4.3, and swaps the audio to the slow clip
        // and plays it.
        Assert.Equal(4.3f, rnd.materials[0].GetFloat("_RimStrenght"));
        Assert.Same(audio.slowClip, src.clip);
        Assert.True(src.isPlaying);

        // At 3.5 s every listener has undone its change and the tag is back, so the switch can be
        // hit again.
        Seconds(2.5f);
        Assert.False(s.done);
        Assert.Equal("InteractObject_Time", s.tag);
        Assert.Equal(1f, anim["Swing"].speed);
        Assert.False(effect.activeSelf);
        Assert.Equal(Color.black, rnd.materials[0].GetColor("_RimColor"));
        Assert.Same(audio.fastClip, src.clip);
        // By 5.5 s the sphere object no longer exists.
        Seconds(2f);
        Assert.Null(GameObject.Find("TimeSphere"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ASealInTheStartsLevelFindsThePlayersCameraAndActivatesOnTheToolsFlash()
    {
        J08_ActuatorTests.Level();
        Focus_SigilloMulti seal = null;
        EngineHost.Build(() =>
        {
            // The seal is 3 m ahead at height 1.7, and its box spans z −1 to 7, so the player
            // standing at the origin of the loaded level is inside it.
            seal = MultiSeal("Seal", new Vector3(0, 1.7f, 3));
            // The empty group means this seal alone must qualify for the flash to activate it.
            seal.groupSwitches = new Focus_SigilloMulti[0];
        });
        Press(KeyCode.Alpha1);
        Seconds(0.6f);
        // The right click is the tool's flash; the seal must activate within 0.5 s of it.
        Press(KeyCode.Mouse1);
        Seconds(0.5f);
        Assert.True(seal.switchAni.IsPlaying("Activate"));
        Assert.True(seal.objs[0].activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }
}
