// World 3 puzzles.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static J11_World2PuzzleTests;

/// <summary>
/// These facts reuse the world 2 builders (Clip, Sound, Anim, Inactive, Use) to build world 3
/// puzzles and check them.
/// </summary>
public class J12_World3PuzzleTests : Play
{
    static W03P01_Knob Knob(string name, int right, int wrong02)
    {
        var go = new GameObject(name) { tag = "InteractObject" };
        var k = go.AddComponent<W03P01_Knob>();
        k.toPos1Anim = Clip("ToPos1"); k.toPos2Anim = Clip("ToPos2"); k.toPos3Anim = Clip("ToPos3");
        k.knobAnim = Anim(go, k.toPos1Anim, k.toPos2Anim, k.toPos3Anim);
        k.knobSource = go.AddComponent<AudioSource>();
        k.tickKnob = Sound("Tick");
        k.monitorText = new GameObject(name + "Monitor").AddComponent<Text>();
        // wrongInt01 is always 0 here. Only the Italian texts for right and wrongText01 get a font
        // size, which the first fact checks.
        k.rightInt = right; k.wrongInt01 = 0; k.wrongInt02 = wrong02;
        k.rightText = "RIGHT"; k.rightText_IT = "GIUSTO"; k.rightTextSize_IT = 80;
        k.wrongText01 = "WRONG"; k.wrongText01_IT = "SBAGLIATO"; k.wrongText01Size_IT = 70;
        k.wrongText02 = "NO"; k.wrongText02_IT = "NO!";
        return k;
    }

    [Fact]
    public void J12_FourKnobsOnTheirRightPositionsStartTheSequenceAndShowTheirMessageInTheLanguage()
    {
        // The language key is set before the scene is built; with value 2, the texts are expected
        // in Italian.
        PlayerPrefs.SetInt("keyLang", 2);
        W03P01_Knob k1 = null, k2 = null, k3 = null, k4 = null;
        EngineHost.Build(() =>
        {
            new GameObject("-GameManager").AddComponent<FPH_LanguageManager>();
            k1 = Knob("Knob01", 1, 2);
            k2 = Knob("Knob02", 2, 1);
            k3 = Knob("Knob03", 1, 2);
            k4 = Knob("Knob04", 2, 1);
            k1.isManager = true;
            k1.knob02 = k2; k1.knob03 = k3; k1.knob04 = k4;
            k1._sequence = new GameObject("KnobSequence");
            k1._sequence.SetActive(false);
        });
        // Before any use, knob 1 shows its wrongInt01 text at size 70.
        Seconds(1.1f);
        Assert.Equal("SBAGLIATO", k1.monitorText.text);
        Assert.Equal(70, k1.monitorText.fontSize);

        // Two uses bring knob 1 to its right value, which shows GIUSTO at size 80.
        Use(k1); Use(k1);
        Assert.Equal("GIUSTO", k1.monitorText.text);
        Assert.Equal(80, k1.monitorText.fontSize);
        Seconds(1.1f);
        // Knob 2 is used twice, and knobs 3 and 4 once each. Knob 4 then shows its wrongInt02 text
        // "NO!" and the sequence stays off.
        foreach (var k in new[] { k2, k2, k3, k4 }) { Use(k); Seconds(1.1f); }
        Assert.Equal("GIUSTO", k2.monitorText.text);
        Assert.Equal("NO!", k4.monitorText.text);
        Assert.False(k1._sequence.activeSelf);

        // One more use puts knob 4 right as well, which starts the sequence and untags all four
        // knobs.
        Use(k4);
        Assert.True(k1._sequence.activeSelf);
        Assert.All(new[] { k1, k2, k3, k4 }, k => Assert.Equal("Untagged", k.tag));
        Assert.Empty(EngineHost.Exceptions);
    }

    static W03P03_CrystalPillar CrystalPillar(string name, float x)
    {
        var pillar = new GameObject(name) { tag = "InteractObject_Move" };
        // The pillar starts 50 units above its target trigger, and the crystal child carries the
        // puzzle component.
        pillar.transform.position = new Vector3(x, 50f, 0f);
        pillar.AddComponent<Rigidbody>().isKinematic = true;
        pillar.AddComponent<MoveObject_Rot_Sfx>();
        var crystal = new GameObject(name + "Crystal");
        crystal.transform.SetParent(pillar.transform, false);
        crystal.AddComponent<BoxCollider>();
        var c = crystal.AddComponent<W03P03_CrystalPillar>();
        c.switchOn = Clip("On"); c.switchOff = Clip("Off");
        c.crystalAni = Anim(crystal, c.switchOn, c.switchOff);
        c.crystalRnd = crystal.AddComponent<MeshRenderer>();
        c.crystalSource = crystal.AddComponent<AudioSource>();
        c.crystalAudioOn = Sound("CrystalOn"); c.crystalAudioOff = Sound("CrystalOff");
        c.colliderOk = new GameObject(name + "Ok");
        c.colliderOk.AddComponent<BoxCollider>().isTrigger = true;
        c.colliderOk.transform.position = new Vector3(x, 0f, 0f);
        return c;
    }

    [Fact]
    public void CrystalPillarsOpenTheWallOnlyWhenAllThreeSitRightAtOnce()
    {
        W03P03_CrystalPillar c1 = null, c2 = null, c3 = null;
        W03P03_CrystalPillarMngr m = null;
        EngineHost.Build(() =>
        {
            c1 = CrystalPillar("Pillar01", 0f);
            c2 = CrystalPillar("Pillar02", 10f);
            c3 = CrystalPillar("Pillar03", 20f);
            var go = new GameObject("PillarWall");
            m = go.AddComponent<W03P03_CrystalPillarMngr>();
            m.crystal01 = c1; m.crystal02 = c2; m.crystal03 = c3;
            m.pillar01 = c1.transform.parent.gameObject; m.pillar02 = c2.transform.parent.gameObject; m.pillar03 = c3.transform.parent.gameObject;
            m.pillar01RotSfx = m.pillar01.GetComponent<MoveObject_Rot_Sfx>();
            m.pillar02RotSfx = m.pillar02.GetComponent<MoveObject_Rot_Sfx>();
            m.pillar03RotSfx = m.pillar03.GetComponent<MoveObject_Rot_Sfx>();
            m.wallDownClip = Clip("WallDown");
            m.wallAni = Anim(go, m.wallDownClip);
            m.wallSource = go.AddComponent<AudioSource>();
            m.wallDownSfx = Sound("WallDown");
        });
        Frames(2);
        void Place(W03P03_CrystalPillar c, bool right)
        {
            // The pillar is put either onto its target trigger or 50 units above it. The three
            // frames let the trigger results arrive before the next check.
            c.transform.parent.position = c.colliderOk.transform.position + (right ? Vector3.zero : Vector3.up * 50f);
            Frames(3);
        }

        Place(c1, true); Place(c2, true);
        Assert.True(c1.done && c2.done);
        Assert.Equal(1.3f, c1.crystalRnd.materials[0].GetFloat("_EmissionStrenght"));
        // Moving pillar 2 away clears its done flag. Through these moves all three are never in
        // place together, so the wall stays silent.
        Place(c2, false); Place(c3, true);
        Assert.False(c2.done);
        Place(c1, false); Place(c2, true);
        Assert.Empty(m.wallSource.oneShots);

        // Putting pillar 1 back with the other two in place drops the wall once and untags the
        // pillars.
        Place(c1, true);
        Assert.True(m.done);
        Assert.Equal(new[] { m.wallDownSfx }, m.wallSource.oneShots);
        Assert.True(m.wallAni.IsPlaying("WallDown"));
        Assert.Equal("Untagged", m.pillar02.tag);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RebootUnlocksOnceWhenFloppyAndButtonAreBothIn()
    {
        W03P06_CheckReboot check = null;
        Sequence_ActivateInteraction act = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("RebootPc") { tag = "InteractObject" };
            check = go.AddComponent<W03P06_CheckReboot>();
            act = go.AddComponent<Sequence_ActivateInteraction>();
            check.floppy = Inactive("Floppy");
            check.button = Inactive("Button");
            act.sequence = Inactive("RebootSequence");
        });
        Frames(1);
        // With the floppy and the button both inactive, the PC starts untagged, and a direct
        // Interact does not start the sequence.
        Assert.Equal("Untagged", check.tag);
        act.SendMessage("Interact");
        Assert.False(act.sequence.activeSelf);

        // The floppy alone disables the interaction component.
        check.floppy.SetActive(true);
        Frames(2);
        Assert.False(act.enabled);
        // With both in place, the PC is tagged, and one use starts the sequence and untags it
        // again.
        check.button.SetActive(true);
        Frames(1);
        Assert.Equal("InteractObject", check.tag);
        Use(act);
        Assert.True(act.sequence.activeSelf);
        Assert.Equal("Untagged", check.tag);

        // Removing the floppy and putting it back after the reboot does not tag the PC again, so
        // the unlock happens only once.
        act.sequence.SetActive(false);
        check.floppy.SetActive(false);
        Frames(2);
        check.floppy.SetActive(true);
        Frames(2);
        Assert.Equal("Untagged", check.tag);
        act.SendMessage("Interact");
        Assert.False(act.sequence.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PendulumPlaysEveryClip()
    {
        W03_PendolumLoop pendulum = null;
        EngineHost.Build(() =>
        {
            pendulum = new GameObject("Pendulum").AddComponent<W03_PendolumLoop>();
            pendulum._source = pendulum.gameObject.AddComponent<AudioSource>();
            pendulum.clips = new[] { Sound("Swing0"), Sound("Swing1"), Sound("Swing2"), Sound("Swing3") };
        });
        // After 20 s each of the four swing clips must have been heard at least once; sorting by
        // name matches the array's order.
        Seconds(20f);
        Assert.Equal(pendulum.clips, pendulum._source.oneShots.Distinct().OrderBy(c => c.name));
    }
}
