// Ambient triggers and effects: sound, light, tips, movement.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J16_AmbientTriggersTests : Play
{
    /// <summary>The player's body, away from every trigger.</summary>
    static GameObject Player()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        // At z = −20 the player lies outside every 4 m zone used in these tests.
        player.transform.position = new Vector3(0f, 0f, -20f);
        return player;
    }

    /// <summary>A 4 m trigger box at a point, with the component that listens to it.</summary>
    static T Zone<T>(string name, Vector3 at) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = at;
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // A 4 m box spans ±2 m around its point. The zone at z = 0 covers −2..2 and the fader at z
        // = 20 covers 18..22.
        box.size = new Vector3(4f, 4f, 4f);
        return go.AddComponent<T>();
    }

    [Fact]
    public void J16_RunAndJumpAreOffInsideTheZoneAndTheMusicFadesToItsTarget()
    {
        GameObject player = null;
        Trigger_DisableRunJump zone = null;
        Trigger_FadeAudio fader = null;
        AudioSource music = null;
        EngineHost.Build(() =>
        {
            Scenes.GameManagerObject(true);
            player = Player();
            zone = Zone<Trigger_DisableRunJump>("NoRunJumpZone", Vector3.zero);
            zone._canRun = false;
            zone._canJump = false;
            // Both icons start with alpha 0, so any alpha above 0.1 later shows a flash.
            zone.runJumpIconNo = Scenes.Picture("RunJumpNo", null, new Color(1f, 1f, 1f, 0f));
            zone.runJumpIconYes = Scenes.Picture("RunJumpYes", null, new Color(1f, 1f, 1f, 0f));
            music = new GameObject("Music").AddComponent<AudioSource>();
            music.clip = Scenes.Clip("Ambient", 60f);
            music.loop = true;
            fader = Zone<Trigger_FadeAudio>("FadeMusic", new Vector3(0f, 0f, 20f));
            fader.targetAudioSource = music;
            fader.fadeTo = 0.2f;
            fader.fadeIn = 1f;
        });
        // Before entering the zone, running and jumping are both allowed.
        Frames(2);
        Assert.True(GameManager.canRun && GameManager.canJump);

        // The player is placed inside the zone directly rather than walked there.
        player.transform.position = Vector3.zero;
        Frames(2);
        Assert.False(GameManager.canRun);
        Assert.False(GameManager.canJump);
        // Pressing jump inside the zone flashes the "no" icon instead of jumping.
        Input.SetKey(KeyCode.Space, true);
        Seconds(0.25f);
        Input.SetKey(KeyCode.Space, false);
        Assert.True(zone.runJumpIconNo.color.a > 0.1f, "the blocked sign flashes on a jump");

        // z = 10 is outside both zones. Leaving restores both flags and flashes the "yes" icon.
        player.transform.position = new Vector3(0f, 0f, 10f);
        Seconds(0.25f);
        Assert.True(GameManager.canRun && GameManager.canJump);
        Assert.True(zone.runJumpIconYes.color.a > 0.1f, "the allowed sign flashes on leaving");

        // The music starts at the AudioSource default volume of 1. Halfway through the 1 s fade to
        // 0.2 it sits near 0.6, which lies inside the accepted 0.3–0.9 range.
        player.transform.position = new Vector3(0f, 0f, 20f);
        Seconds(0.5f);
        Assert.InRange(music.volume, 0.3f, 0.9f);
        // At 1.1 s the fade is finished at 0.2. The music keeps playing, and the fader's collider
        // is off, so it fires only once.
        Seconds(0.6f);
        Assert.Equal(0.2f, music.volume, 3);
        Assert.True(music.isPlaying);
        Assert.False(fader.GetComponent<Collider>().enabled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TipsShowInTheChosenLanguageAndClearAfterTheirTime()
    {
        // Language 3 selects the German text, as the later assertion confirms.
        PlayerPrefs.SetInt("keyLang", 3);
        GameObject player = null;
        TipsShowScript tips = null;
        FPH_LanguageManager language = null;
        EngineHost.Build(() =>
        {
            language = Scenes.GameManagerObject(true).GetComponent<FPH_LanguageManager>();
            player = Player();
            // The TipsShowScript is fetched from the same object that carries the trigger.
            tips = Zone<Trigger_ShowTips>("TipsZone", Vector3.zero).GetComponent<TipsShowScript>();
            tips.tipsUi = new GameObject("TipsUI", typeof(RectTransform)).GetComponent<RectTransform>();
            // The tips panel starts at scale zero, which means hidden.
            tips.tipsUi.localScale = Vector3.zero;
            tips.tipsText = Scenes.Label("TipsText", tips.tipsUi, "");
            tips.tips_English = "Hold Shift to run";
            tips.tips_Italian = "Tieni Shift per correre";
            tips.tips_German = "Halte Shift zum Laufen";
            tips.showWithDelay = true;
            tips.delay = 1f;
        });
        player.transform.position = Vector3.zero;
        // 0.5 s is still inside the 1 s delay, so no text is shown yet.
        Seconds(0.5f);
        Assert.Equal("", tips.tipsText.text);
        // At 1.5 s the German tip is shown and the panel has scaled to 0.7.
        Seconds(1f);
        Assert.Equal("Halte Shift zum Laufen", tips.tipsText.text);
        Assert.Equal(0.7f, tips.tipsUi.localScale.x, 3);
        // After its display time the text is cleared and the panel shrinks back to zero.
        Seconds(2.5f);
        Assert.Equal("", tips.tipsText.text);
        Assert.Equal(0f, tips.tipsUi.localScale.x, 3);

        // Saving language 2 and calling SetLanguage switches the shown tip to Italian.
        PlayerPrefs.SetInt("keyLang", 2);
        language.SetLanguage();
        // Without the delay, a direct ShowTips call fills the text within one frame.
        tips.showWithDelay = false;
        tips.ShowTips();
        Frames(1);
        Assert.Equal("Tieni Shift per correre", tips.tipsText.text);
        // The zone's collider was switched off after the first entry.
        Assert.False(tips.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void SwitchObjectsSetsEachObjectToItsStateForThePlayerOnly()
    {
        GameObject player = null, crate = null, door = null, bridge = null;
        Trigger_SwitchObjects trigger = null;
        EngineHost.Build(() =>
        {
            player = Player();
            crate = new GameObject("Crate");
            // The kinematic crate with its collider is a non-player body that can still touch the
            // trigger.
            crate.AddComponent<Rigidbody>().isKinematic = true;
            crate.AddComponent<BoxCollider>();
            crate.transform.position = new Vector3(10f, 0f, 0f);
            door = new GameObject("Door");
            bridge = new GameObject("Bridge");
            bridge.SetActive(false);
            trigger = Zone<Trigger_SwitchObjects>("SwitchZone", Vector3.zero);
            // The two arrays pair up by index: the door becomes inactive and the bridge becomes
            // active.
            trigger.objects = new[] { door, bridge };
            trigger.objectsState = new[] { false, true };
        });
        // The crate entering the zone changes no object.
        crate.transform.position = Vector3.zero;
        Frames(3);
        Assert.True(door.activeSelf);
        Assert.False(bridge.activeSelf);

        player.transform.position = Vector3.zero;
        Frames(3);
        Assert.False(door.activeSelf);
        Assert.True(bridge.activeSelf);
        Assert.False(trigger.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void OstFaderLowersTheMusicForItsClipAndRestoresItAtTheClipsEnd()
    {
        AudioSource background = null;
        OstFader ost = null;
        EngineHost.Build(() =>
        {
            background = new GameObject("Background").AddComponent<AudioSource>();
            background.clip = Scenes.Clip("Background", 60f);
            background.volume = 0.25f;
            // The theme object starts inactive. Activating it later is what starts the fader.
            var go = Scenes.Obj("OstTheme", null, false);
            go.AddComponent<AudioSource>().clip = Scenes.Clip("Theme", 3f);
            ost = go.AddComponent<OstFader>();
            ost.mainBackSource = background;
            ost.musicFadeToVolume = 0.5f;
            // The restore volume of 0.3 differs from the background's own 0.25, so the end check
            // shows which value is used.
            ost.mainBackInitVolume = 0.3f;
        });
        Frames(1);
        var theme = ost.GetComponent<AudioSource>();
        // The theme starts silent, so its rise to 0.5 can be measured.
        theme.volume = 0f;
        ost.gameObject.SetActive(true);
        // By 0.6 s the theme is playing at 0.5 and the background has dropped to zero.
        Seconds(0.6f);
        Assert.True(theme.isPlaying);
        Assert.Equal(0.5f, theme.volume, 3);
        Assert.Equal(0f, background.volume, 3);

        // At 2.4 s the 3 s theme is still running and the background stays silent.
        Seconds(1.8f);
        Assert.Equal(0f, background.volume, 3);
        // At 3.1 s the clip has ended. The background is back at 0.3, and the theme object has
        // stopped and deactivated itself.
        Seconds(0.7f);
        Assert.Equal(0.3f, background.volume, 3);
        Assert.False(theme.isPlaying);
        Assert.False(ost.gameObject.activeSelf);
    }

    [Fact]
    public void FadeAudioWithRestoreAtPositionResumesTheMusicThereWhenItFadesBack()
    {
        GameObject player = null;
        AudioSource music = null;
        EngineHost.Build(() =>
        {
            player = Player();
            music = new GameObject("Music").AddComponent<AudioSource>();
            music.clip = Scenes.Clip("Ambient", 60f);
            var fader = Zone<Trigger_FadeAudio>("FadeMusic", Vector3.zero);
            fader.targetAudioSource = music;
            fader.restoreAtPosition = true;
            fader.position = 12f;
            fader.fadeBack = true;
            fader.fadeBack_After = 3f;
            fader.fadeBack_To = 1f;
        });
        // The music is left alone for 2 s before the player enters.
        Seconds(2f);
        player.transform.position = Vector3.zero;
        // The fade back comes 3 s after entry. Half a second later the music is playing, and its
        // time lies between 12 and 13, so it resumed at the chosen position.
        Seconds(3.5f);
        Assert.True(music.isPlaying);
        Assert.InRange(music.time, 12f, 13f);
    }
}
