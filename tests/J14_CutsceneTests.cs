// Cutscenes: a sequence plays its events in time order.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WellFired;
using Xunit;

public class J14_CutsceneTests : Play
{
    /// <summary>
    /// Creates a sequencer whose Duration bounds playback. Events attach to it as children.
    /// </summary>
    static USSequencer Sequence(string name, float duration)
    {
        var s = new GameObject(name).AddComponent<USSequencer>();
        s.Duration = duration;
        return s;
    }

    /// <summary>
    /// Each event gets its own child object named after its type, holding its fire time and
    /// duration.
    /// </summary>
    static T Event<T>(USSequencer sequence, float fireTime, float duration = 0f) where T : USEventBase
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.SetParent(sequence.transform, false);
        var e = go.AddComponent<T>();
        e.FireTime = fireTime;
        e.Duration = duration;
        return e;
    }

    /// <summary>
    /// Actions reads the same four flags in the same order that AllActions writes them, so whole
    /// arrays can be compared.
    /// </summary>
    static void AllActions(bool on) => GameManager.canRun = GameManager.canJump = GameManager.canBeMoved = GameManager.canMouseLook = on;
    static bool[] Actions() => new[] { GameManager.canRun, GameManager.canJump, GameManager.canBeMoved, GameManager.canMouseLook };

    /// <summary>
    /// The event turns all four player actions off for its duration.
    /// </summary>
    static USSetPlayerActions NoActions(USSequencer s, float at, float duration)
    {
        var e = Event<USSetPlayerActions>(s, at, duration);
        e._canRun = e._canJump = e._canBeMoved = e._canMouseLook = false;
        return e;
    }

    [Fact]
    public void J14_SequencePlaysToggleActionsAndLoadingLevelAtTheirTimes()
    {
        // The scene is registered with a root object, so a completed load can be detected by
        // finding W02_Root.
        SceneManager.RegisterScene("W02_Level", () => new GameObject("W02_Root"));
        USSequencer seq = null;
        GameObject door = null;
        USLoadingLevel loading = null;
        EngineHost.Build(() =>
        {
            seq = Sequence("Cutscene", 4f);
            door = new GameObject("Door");
            Event<USToggleOtherObjectEvent>(seq, 0.5f).receiver = new[] { door };
            NoActions(seq, 1f, 1f);
            loading = Event<USLoadingLevel>(seq, 3f);
            loading.levelToLoad = "W02_Level";
            loading.loadingSprite = new GameObject("Loading").AddComponent<Image>();
            loading.loadingText = new GameObject("LoadingText").AddComponent<Text>();
            loading.loadingSprite.gameObject.SetActive(false);
            loading.loadingText.gameObject.SetActive(false);
            door.SetActive(false);
        });
        AllActions(true);
        seq.Play();

        // The checks at 0.45 s and 0.55 s bracket the toggle's 0.5 s fire time.
        Seconds(0.45f);
        Assert.False(door.activeSelf);
        Seconds(0.1f);
        Assert.True(door.activeSelf);
        // The actions event runs from 1 s to 2 s, so the flags are on at 0.55 s, off at 1.05 s and
        // on again at 2.05 s.
        Assert.Equal(new[] { true, true, true, true }, Actions());
        Seconds(0.5f);
        Assert.Equal(new[] { false, false, false, false }, Actions());
        Seconds(1f);
        Assert.Equal(new[] { true, true, true, true }, Actions());
        // The checks at 2.95 s and 3.0 s bracket the loading event. Two frames later the new scene
        // is active.
        Seconds(0.9f);
        Assert.False(loading.loadingSprite.gameObject.activeSelf);
        Seconds(0.05f);
        Assert.True(loading.loadingSprite.gameObject.activeSelf);
        Frames(2);
        Assert.Equal("W02_Level", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("W02_Root"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void StoppingMidwayPutsBackTheRunningEventsAndFiresNoMore()
    {
        USSequencer seq = null;
        GameObject camera = null, target = null, late = null;
        USSmoothLookCameraAt look = null;
        EngineHost.Build(() =>
        {
            camera = new GameObject("PlayerCamera");
            camera.AddComponent<vp_FPCamera>();
            target = new GameObject("Statue");
            // The far target on +x makes the look turn the camera toward +x. Half a second of
            // turning gives forward.x above 0.05.
            target.transform.position = new Vector3(1000, 0, 0);
            late = new GameObject("Late");
            seq = Sequence("Cutscene", 5f);
            NoActions(seq, 0.5f, 3f);
            look = Event<USSmoothLookCameraAt>(seq, 0.5f, 3f);
            look._lookAt = target.transform;
            look.lookSpeed = 1f;
            Event<USToggleOtherObjectEvent>(seq, 3f).receiver = new[] { late };
            Event<USFakeMovement>(seq, 0.5f, 3f).movVec_y = 1f;
            late.SetActive(false);
        });
        AllActions(true);
        seq.Play();
        Seconds(1f);
        Assert.Equal(new[] { false, false, false, false }, Actions());
        Assert.Equal((true, 1f), (GameManager.canBeFakeMoved, GameManager.fake_ver));
        Vector3 turning = camera.transform.forward;
        Assert.True(turning.x > 0.05f);

        // Stopping at 1 s, inside the 0.5 to 3.5 s events, restores the actions and ends the look
        // and the fake movement at once. The toggle due at 3 s never fires.
        seq.Stop();
        Assert.Equal(new[] { true, true, true, true }, Actions());
        Assert.False(look.doLook);
        Seconds(3f);
        // The camera's forward is unchanged 3 s after the stop, so the look does not continue.
        Assert.Equal(turning, camera.transform.forward);
        Assert.Equal((false, 0f), (GameManager.canBeFakeMoved, GameManager.fake_ver));
        Assert.False(late.activeSelf);
        Assert.False(seq.IsPlaying);
        Assert.Equal(0f, seq.RunningTime);
    }

    [Fact]
    public void HotspotWalkGivesBackOnlyWhatTheEventFrees()
    {
        USSequencer seq = null;
        GameObject player = null, spot = null, opened = null;
        EngineHost.Build(() =>
        {
            player = new GameObject("Player");
            player.AddComponent<vp_FPController>();
            player.AddComponent<vp_FPInput>();
            var hotspot = player.AddComponent<Player_HotspotMovement>();
            new GameObject("PlayerCamera").transform.SetParent(player.transform, false);
            player.transform.GetChild(0).gameObject.AddComponent<vp_FPCamera>();
            spot = new GameObject("Spot");
            spot.transform.position = new Vector3(0, 0, 4);
            opened = new GameObject("Gate");
            opened.SetActive(false);
            seq = Sequence("Cutscene", 3f);
            var walk = Event<USHotspotMovement>(seq, 0.2f, 2f);
            walk.playerHotspot = hotspot;
            walk.targetMove = walk.targetLook = spot.transform;
            walk.doOnArrive = true;
            walk.objToToggle = opened;
            walk.freeMoveOnArrive = true;
            // The actions lock runs from 0 s to 2 s and does not restore on end. Only the walk's
            // freeMoveOnArrive gives movement back.
            var actions = NoActions(seq, 0f, 2f);
            actions.restoreOnEnd = false;
        });
        AllActions(true);
        seq.Play();
        Seconds(0.5f);
        Assert.False(GameManager.canBeMoved);
        Assert.False(opened.activeSelf);

        Seconds(1f);
        // By 1.5 s the walk (0.2 to 2.2 s) has reached the spot, opened the gate and freed
        // movement. Mouse look stays off.
        Assert.True(Vector3.Distance(spot.transform.position, player.transform.position) <= 0.1f);
        Assert.True(opened.activeSelf);
        Assert.True(GameManager.canBeMoved);
        Assert.False(GameManager.canMouseLook);
        // After the 3 s sequence ends, mouse look and running are still off, because nothing
        // restores them.
        Seconds(1.6f);
        Assert.False(seq.IsPlaying);
        Assert.False(GameManager.canMouseLook);
        Assert.False(GameManager.canRun);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AutoplayDelayStartsASequenceThatChangesToAnotherWhichRestartsOnEnable()
    {
        USSequencer first = null, second = null;
        GameObject lamp = null;
        EngineHost.Build(() =>
        {
            first = Sequence("Intro", 2f);
            // The rate is set to 0.5 here, but by 0.9 s it reads 1, and the autoplay's 1 s delay
            // has not yet started the sequence.
            first.PlaybackRate = 0.5f;
            first.gameObject.AddComponent<SetPlaybackRateEditor>();
            var auto = new GameObject("Autoplay").AddComponent<Sequence_AutoplayDelay>();
            auto.sequence = first;
            auto.delay = 1f;
            second = Sequence("Outro", 1f);
            second.gameObject.AddComponent<StopPlaySequence>();
            lamp = new GameObject("Lamp");
            lamp.AddComponent<Light>().intensity = 1f;
            var dim = Event<USChangeLightIntensity>(second, 0.2f);
            dim._light = lamp.GetComponent<Light>();
            dim.newIntensity = 0.2f;
            var change = Event<USChangeSequenceEvent>(first, 0.5f);
            change.cutsceneFrom = first.gameObject;
            change.cutsceneTo = second.gameObject;
            second.gameObject.SetActive(false);
        });
        Seconds(0.9f);
        Assert.False(first.IsPlaying);
        Assert.Equal(1f, first.PlaybackRate);
        // The change event at 0.5 s fires about 1.5 s after Build, so by 1.6 s the intro is
        // inactive and the outro is playing. Its light event at 0.2 s dims the lamp by 1.9 s.
        Seconds(0.7f);
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.IsPlaying);
        Seconds(0.3f);
        Assert.Equal(0.2f, lamp.GetComponent<Light>().intensity);
        Seconds(1f);
        Assert.False(second.IsPlaying);

        // Resetting the lamp and toggling the outro's object off and on replays it, and the dim
        // lands again 0.3 s later.
        lamp.GetComponent<Light>().intensity = 1f;
        second.gameObject.SetActive(false);
        second.gameObject.SetActive(true);
        Seconds(0.3f);
        Assert.Equal(0.2f, lamp.GetComponent<Light>().intensity);
    }

    [Fact]
    public void TogglePointerEventHidesThePlayersPointer()
    {
        // The registered locked scene supplies the player ray whose pointer text is checked.
        Scenes.Register();
        SceneManager.LoadScene("00_W00_LOCKED");
        Frames(1);
        USSequencer seq = null;
        EngineHost.Build(() =>
        {
            seq = Sequence("Cutscene", 1f);
            Event<USTogglePointer>(seq, 0.5f).enable = false;
        });
        seq.Play();
        var pointer = Object.FindObjectOfType<FPH_PlayerRay>().pointerText;
        // The checks at 0.4 s and 0.6 s bracket the 0.5 s event that stops the pointer from being
        // drawn.
        Seconds(0.4f);
        Assert.Contains(pointer, GUI.drawn);
        Seconds(0.2f);
        Assert.DoesNotContain(pointer, GUI.drawn);
    }
}
