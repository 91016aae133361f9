// World 2 puzzles.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers for the world 2 facts; they are internal so the world 3 tests can reuse them through a
/// static using.
/// </summary>
public class J11_World2PuzzleTests : Play
{
    /// <summary>
    /// Every clip is one second long, so a clip counts as playing for only a second after it
    /// starts.
    /// </summary>
    internal static AnimationClip Clip(string name) => new AnimationClip { name = name, length = 1f };
    /// <summary>
    /// 22050 samples at 44100 Hz on one channel make a half-second clip.
    /// </summary>
    internal static AudioClip Sound(string name) => AudioClip.Create(name, 22050, 1, 44100, false);
    internal static Animation Anim(GameObject go, params AnimationClip[] clips)
    {
        var a = go.AddComponent<Animation>();
        // Each clip is stored under its own name, which is the name that IsPlaying checks.
        foreach (var c in clips) a.AddClip(c, c.name);
        return a;
    }
    internal static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
    /// <summary>The interact key on the object looked at, as the player's ray sends it: tagged objects only.</summary>
    internal static void Use(Component c)
    {
        // Untagged objects are skipped, so a puzzle that untags itself stops taking input through
        // this helper. DontRequireReceiver avoids an error when nothing handles Interact.
        if (c.CompareTag("InteractObject")) c.SendMessage("Interact", SendMessageOptions.DontRequireReceiver);
        Frames(1);
    }

    internal static BaseSwitch Switch(string name)
    {
        // Each switch gets its own "Player" object and the World02 actuator type.
        var go = new GameObject(name) { tag = "InteractObject" };
        var s = go.AddComponent<BaseSwitch>();
        s.playerObj = new GameObject("Player");
        s.currentAct = BaseSwitch.ActuatorType.World02;
        s.switchOn = Clip("On"); s.switchOff = Clip("Off");
        s.thisSwitch = Anim(go, s.switchOn, s.switchOff);
        s.thisSwitch_Rnd = go.AddComponent<MeshRenderer>();
        s.this_AudioSource = go.AddComponent<AudioSource>();
        s.audio_switchOn = Sound("SwitchOn"); s.audio_switchOff = Sound("SwitchOff");
        return s;
    }

    static W02D02_Altar Altar(string name, W02D02_Altar before)
    {
        var go = new GameObject(name) { tag = "InteractObject" };
        var a = go.AddComponent<W02D02_Altar>();
        a.altarParticle = Inactive(name + "Fire");
        a.before = before;
        // The chain is linked both ways: each altar names the one before, and that one names it as
        // after; the first altar's before is null.
        if (before != null) before.after = a;
        return a;
    }

    [Fact]
    public void J11_AltarsLitInOrderCompleteTheChainAndAWrongTouchClearsItsNeighbours()
    {
        W02D02_Altar a = null, b = null, c = null;
        EngineHost.Build(() =>
        {
            a = Altar("Altar1", null);
            b = Altar("Altar2", a);
            c = Altar("Altar3", b);
            // Only the last altar holds the sequence, which is expected to turn on when the whole
            // chain is lit.
            c.sequence = Inactive("AltarSequence");
        });
        Frames(1);
        bool[] Lit() => new[] { a, b, c }.Select(x => x.altarParticle.activeSelf).ToArray();

        // Touching b before a lights nothing, because b needs a lit.
        Use(b);
        Assert.Equal(new[] { false, false, false }, Lit());
        Use(a); Use(b);
        Assert.Equal(new[] { true, true, false }, Lit());
        // Touching the lit first altar again clears both a and b.
        Use(a);
        Assert.Equal(new[] { false, false, false }, Lit());
        // Touching c while b is dark fails, yet a, which is not c's neighbour, stays lit.
        Use(a); Use(c);
        Assert.Equal(new[] { true, false, false }, Lit());

        Use(b); Use(c);
        Assert.Equal(new[] { true, true, true }, Lit());
        Assert.True(c.sequence.activeSelf);
        Assert.All(new[] { a, b, c }, x => Assert.Equal("Untagged", x.tag));
        // Interact is called directly, past the tag check in Use, to show that a solved chain
        // stays lit.
        a.Interact();
        Assert.Equal(new[] { true, true, true }, Lit());
        Assert.Empty(EngineHost.Exceptions);
    }

    static Focus_Sigillo Sigil(string name, GameObject puzzle, string message, bool normallyOff)
    {
        var go = new GameObject(name) { tag = "InteractObject_Focus" };
        go.AddComponent<BoxCollider>();
        var s = go.AddComponent<Focus_Sigillo>();
        s.isNormallyOff = normallyOff;
        s.switchParticle = Inactive(name + "Particle");
        s.switchParticle.AddComponent<ParticleSystem>();
        s.thisSwitch = new GameObject(name + "Stone");
        s.thisSwitch.transform.SetParent(go.transform);
        s.thisSwitch_Rnd = s.thisSwitch.AddComponent<MeshRenderer>();
        s.switch_Idle = Clip("Idle"); s.switch_Active = Clip("Active");
        s.switchAni = Anim(go, s.switch_Idle, s.switch_Active);
        s.switch_Source = go.AddComponent<AudioSource>();
        s.switch_activate = Sound("Charge");
        // Each sigil sends its own message to the puzzle object when its focus ends, and it is not
        // deactivated by that.
        s.sendMessageOnEnd = true; s.sendMessageTo = puzzle; s.messageToSend = message;
        s.deactivateOnEnd = false;
        return s;
    }

    static (Animation, AnimationClip, AnimationClip, AudioSource) Platform(string name)
    {
        var go = new GameObject(name);
        AnimationClip show = Clip(name + "Show"), hide = Clip(name + "Hide");
        return (Anim(go, show, hide), show, hide, go.AddComponent<AudioSource>());
    }

    /// <summary>
    /// The tick sounds come from the caller, so one fact can use one tick clip and another can use
    /// two.
    /// </summary>
    static W02_TimerPuzzle TimerPuzzle(params string[] ticks)
    {
        var go = new GameObject("TimerPuzzle");
        var t = go.AddComponent<W02_TimerPuzzle>();
        // Seven clock clips, Clock0 to Clock6, plus a restore clip are all added to one Animation.
        t.timerClips = Enumerable.Range(0, 7).Select(i => Clip("Clock" + i)).ToArray();
        t.timerRestore = Clip("ClockRestore");
        t.timerAni = Anim(go, t.timerClips.Append(t.timerRestore).ToArray());
        t.timerSource = go.AddComponent<AudioSource>();
        t.timerTick = ticks.Select(Sound).ToArray(); t.timerReset = Sound("Reset");
        t.platformRise = Sound("Rise"); t.platformFall = Sound("Fall");
        (t.plat01Ani, t.plat01Show, t.plat01Hide, t.plat01Source) = Platform("Platform01");
        (t.plat02Ani, t.plat02Show, t.plat02Hide, t.plat02Source) = Platform("Platform02");
        (t.plat03Ani, t.plat03Show, t.plat03Hide, t.plat03Source) = Platform("Platform03");
        t.sigillo01 = Sigil("Sigil01", go, "Switch01_Message", false);
        // Sigils 2 and 3 are normally off: sigil 2's renderer is expected to be hidden until sigil
        // 1 is focused.
        t.sigillo02 = Sigil("Sigil02", go, "Switch02_Message", true);
        t.sigillo03 = Sigil("Sigil03", go, "Switch03_Message", true);
        return t;
    }

    [Fact]
    public void TimerPuzzleRunOutDropsThePlatformsAndRestoresTheSigilsThenSolvedInTimeStays()
    {
        W02_TimerPuzzle t = null;
        EngineHost.Build(() => t = TimerPuzzle("Tick"));
        // These are read straight after Build, so the closure must already have run, or t would
        // still be null here.
        Focus_Sigillo s1 = t.sigillo01, s2 = t.sigillo02, s3 = t.sigillo03;
        Frames(2);
        Assert.False(s2.thisSwitch_Rnd.enabled);
        string[] Heard(AudioSource s) => s.oneShots.Select(x => x.name).ToArray();

        // Focusing sigil 1 raises platform 1, starts Clock0 and makes sigil 2 visible.
        s1.SendMessage("OnFocus");
        Frames(1);
        Assert.Equal(new[] { "Rise" }, Heard(t.plat01Source));
        Assert.True(t.timerAni.IsPlaying("Clock0"));
        Assert.True(s2.thisSwitch_Rnd.enabled);
        // By 13 s six ticks have played and there has been no reset; the reset comes between 13 s
        // and 14.5 s.
        Seconds(13f);
        Assert.Equal(6, Heard(t.timerSource).Count(x => x == "Tick"));
        Assert.DoesNotContain("Reset", Heard(t.timerSource));

        Seconds(1.5f);
        // When time runs out, the restore clip plays and platform 1 falls. Platform 2 has made no
        // sound at all, sigil 2 is hidden again and sigil 1 is visible.
        Assert.Contains("Reset", Heard(t.timerSource));
        Assert.True(t.timerAni.IsPlaying("ClockRestore"));
        Assert.Equal(new[] { "Rise", "Fall" }, Heard(t.plat01Source));
        Assert.Empty(t.plat02Source.oneShots);
        Assert.False(s2.thisSwitch_Rnd.enabled);
        Assert.True(s1.thisSwitch_Rnd.enabled);

        // Focusing the sigils 3 s apart solves the puzzle in time. Platform 1 rises a second time,
        // platforms 2 and 3 rise once each, and the only reset heard is the earlier one.
        s1.SendMessage("OnFocus");
        Seconds(3f);
        s2.SendMessage("OnFocus");
        Seconds(3f);
        s3.SendMessage("OnFocus");
        Seconds(20f);
        Assert.Equal(new[] { "Rise", "Fall", "Rise" }, Heard(t.plat01Source));
        Assert.Equal(new[] { "Rise" }, Heard(t.plat02Source));
        Assert.Equal(new[] { "Rise" }, Heard(t.plat03Source));
        Assert.Single(Heard(t.timerSource), "Reset");
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TimerPuzzleTicksPlayEveryTickClip()
    {
        W02_TimerPuzzle t = null;
        EngineHost.Build(() => t = TimerPuzzle("Tick0", "Tick1"));
        Frames(2);
        // Each of the five runs waits 14.5 s, the time by which the first fact saw a reset.
        for (int run = 0; run < 5; run++) { t.sigillo01.SendMessage("OnFocus"); Seconds(14.5f); }
        // Ordering by name makes the heard ticks comparable with timerTick ("Tick0", "Tick1"), so
        // each tick clip must be heard at least once.
        Assert.Equal(t.timerTick, t.timerSource.oneShots.Where(t.timerTick.Contains).Distinct().OrderBy(c => c.name));
    }

    /// <summary>
    /// Both pillar builders do the same thing for their own type, and they play through the
    /// switch's audio source.
    /// </summary>
    static W02_DogPuzzlInt01 Pillar01(BaseSwitch s) { var p = s.gameObject.AddComponent<W02_DogPuzzlInt01>(); p.thisSwitch = s; p.pillarRnd = new GameObject("Pillar01").AddComponent<MeshRenderer>(); p.pillarSource = s.this_AudioSource; p.pillarOn = Sound("PillarOn"); return p; }
    static W02_DogPuzzlInt02 Pillar02(BaseSwitch s) { var p = s.gameObject.AddComponent<W02_DogPuzzlInt02>(); p.thisSwitch = s; p.pillarRnd = new GameObject("Pillar02").AddComponent<MeshRenderer>(); p.pillarSource = s.this_AudioSource; p.pillarOn = Sound("PillarOn"); return p; }

    [Fact]
    public void DogPillarsManagerOpensTheWayOnceBothPillarsAreLit()
    {
        BaseSwitch s1 = null, s2 = null;
        W02_DogPuzzlInt01 p1 = null;
        W02_DogPuzzlIntMngr m = null;
        EngineHost.Build(() =>
        {
            s1 = Switch("DogSwitch01");
            s2 = Switch("DogSwitch02");
            p1 = Pillar01(s1);
            m = new GameObject("DogPuzzle").AddComponent<W02_DogPuzzlIntMngr>();
            m.switch01 = p1;
            m.switch02 = Pillar02(s2);
            m.coll03 = Inactive("DogColl03");
        });
        Frames(1);

        Use(s1);
        // Lighting a pillar sets its material's "_EmissionStrenght" to 1.3, spelled as the code
        // uses it.
        Assert.Equal(1.3f, p1.pillarRnd.materials[0].GetFloat("_EmissionStrenght"));
        Assert.False(m.coll03.activeSelf);
        // Switching off and on again does not play pillarOn a second time.
        s1.SwitchOff();
        Use(s1);
        Assert.Single(s1.this_AudioSource.oneShots, x => x == p1.pillarOn);

        Use(s2);
        Assert.True(m.coll03.activeSelf);
        // Once it is turned off by hand, the manager does not turn coll03 on again, so it opens
        // the way only once.
        m.coll03.SetActive(false);
        Frames(3);
        Assert.False(m.coll03.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BridgeSwitchMakesTheBridgeMovableAfterASecondUnlessTurnedOffMeanwhile()
    {
        BaseSwitch s = null;
        W02_MouseInt02 bridge = null;
        EngineHost.Build(() =>
        {
            s = Switch("BridgeSwitch");
            bridge = s.gameObject.AddComponent<W02_MouseInt02>();
            bridge.thisSwitch = s;
            bridge.ponteObj = new GameObject("Bridge");
            bridge.ponte = bridge.ponteObj.AddComponent<MeshRenderer>();
            bridge.finalSequenceTrigger = Inactive("FinalTrigger");
        });
        Frames(1);
        Use(s);
        // Turning the switch off after 0.5 s cancels it; a further second later the bridge is
        // still untagged and the trigger is off.
        Seconds(0.5f);
        s.SwitchOff();
        Seconds(1f);
        Assert.Equal("Untagged", bridge.ponteObj.tag);
        Assert.False(bridge.finalSequenceTrigger.activeSelf);

        Use(s);
        // When the switch is left on for 1.1 s, the bridge gets the move tag and the final trigger
        // turns on.
        Seconds(1.1f);
        Assert.Equal("InteractObject_Move", bridge.ponteObj.tag);
        Assert.True(bridge.finalSequenceTrigger.activeSelf);
    }
}
