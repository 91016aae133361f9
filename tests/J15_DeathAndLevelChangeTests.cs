// Death, respawn and level change.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class J15_DeathAndLevelChangeTests : Play
{
    /// <summary>
    /// Builds a tagged body with a CharacterController, so the tests can move it with Move and let
    /// the physics step report trigger contacts.
    /// </summary>
    static GameObject Body(string name, string tag, Vector3 at)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = at;
        go.AddComponent<CharacterController>();
        return go;
    }

    /// <summary>
    /// Makes a trigger BoxCollider at its default unit size around the point, then adds the
    /// listening component last, so the caller gets that component.
    /// </summary>
    static T Zone<T>(string name, Vector3 at) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = at;
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go.AddComponent<T>();
    }

    static void Walk(GameObject body, Vector3 step, int frames)
    {
        // Each step moves the body and then advances one frame. The loop ends early once the body
        // is destroyed, because a destroyed Unity object converts to false.
        for (int i = 0; i < frames && body; i++) { body.GetComponent<CharacterController>().Move(step); Frames(1); }
    }

    [Fact]
    public void J15_WalkingIntoADeathTriggerFadesOutAndRespawnsThePlayer()
    {
        FPH_FadeCamera fade = null;
        GameObject player = null, crate = null;
        EngineHost.Build(() =>
        {
            fade = new GameObject("-GameManager").AddComponent<FPH_FadeCamera>();
            player = Body("Player", "Player", Vector3.zero);
            crate = new GameObject("Crate");
            var death = Zone<DeathTrigger>("Pit", new Vector3(0, 0, 5));
            death.playerObj = player;
            death.newPos = new Vector3(0, 0, -3);
            death.otherObjs = new[] { crate };
            death.otherObjsPos = new[] { new Vector3(1, 0, 0) };
        });
        // Control is set on first, so the later false proves the death trigger turned it off.
        GameManager.canBeControlled = true;
        // After 0.6 s the screen fade has already run out to a clear screen, which gives the test
        // a known starting alpha.
        Seconds(0.6f);
        Assert.Equal(0f, fade.alpha);
        // The crate is moved off its respawn position, so the restore to (1, 0, 0) can be seen
        // later.
        crate.transform.localPosition = new Vector3(4, 0, 0);

        // 45 steps of 0.1 carry the player from z = 0 to about z = 4.5. That reaches the unit box
        // centred at z = 5.
        Walk(player, new Vector3(0, 0, 0.1f), 45);
        // Partway through the fade, control is off and alpha has started to rise above zero.
        Assert.False(GameManager.canBeControlled);
        Assert.True(fade.alpha > 0f);

        // After another 0.6 s the player is at newPos and the crate's local position matches
        // otherObjsPos, because both arrays pair up by index.
        Seconds(0.6f);
        Assert.Equal(new Vector3(0, 0, -3), player.transform.position);
        Assert.Equal(new Vector3(1, 0, 0), crate.transform.localPosition);
        Assert.True(GameManager.canBeControlled);
        // The fade then clears again, which checks the whole out-and-back cycle.
        Seconds(0.6f);
        Assert.Equal(0f, fade.alpha);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TriggerChangeLevelLoadsItsLevelOnlyForThePlayerAndOnce()
    {
        int loads = 0;
        // Registering the scene with a callback lets the test count how many times it is loaded.
        SceneManager.RegisterScene("Next", () => loads++);
        GameObject player = null, rock = null;
        TriggerChangeLevel trigger = null;
        EngineHost.Build(() =>
        {
            player = Body("Player", "Player", new Vector3(0, 0, -3));
            // The rock is untagged. Walking it 30 × −0.1 from x = 3 to x = 0 takes it straight
            // through the exit.
            rock = Body("Rock", "Untagged", new Vector3(3, 0, 0));
            trigger = Zone<TriggerChangeLevel>("Exit", Vector3.zero);
            trigger.levelToLoad = "Next";
            trigger.deactivateController = true;
            trigger.loadingSprite = new GameObject("Loading").AddComponent<Image>();
            trigger.loadingSprite.gameObject.SetActive(false);
            trigger.loadingText = new GameObject("LoadingText").AddComponent<Text>();
        });
        GameManager.canBeControlled = true;
        Walk(rock, new Vector3(-0.1f, 0, 0), 30);
        // Neither the loading sprite nor the load reacts to the non-player body.
        Assert.False(trigger.loadingSprite.gameObject.activeSelf);
        Assert.Equal(0, loads);

        // 12 steps of 0.25 carry the player from z = −3 to the centre of the exit, so it stays
        // inside for several frames.
        Walk(player, new Vector3(0, 0, 0.25f), 12);
        Assert.Equal(1, loads);
        Assert.Equal("Next", SceneManager.GetActiveScene().name);
        // deactivateController was set, so control is cleared when the level starts loading.
        Assert.False(GameManager.canBeControlled);
        // Staying inside for another second must not load the scene a second time.
        Seconds(1f);
        Assert.Equal(1, loads);
    }

    [Fact]
    public void InteractChangeLevelLoadsOnlyAfterTheScreenIsBlack()
    {
        int loads = 0;
        SceneManager.RegisterScene("Next", () => loads++);
        InteractChangeLevel door = null;
        EngineHost.Build(() =>
        {
            door = new GameObject("Door").AddComponent<InteractChangeLevel>();
            door.levelToLoad = "Next";
            door.blackFadeImage = new GameObject("Black").AddComponent<Image>();
            // The black image starts fully transparent, so the load has to wait for the fade.
            door.blackFadeImage.color = new Color(0, 0, 0, 0);
            door.loadingSprite = new GameObject("Loading").AddComponent<Image>();
            door.loadingSprite.gameObject.SetActive(false);
            door.loadingText = new GameObject("LoadingText").AddComponent<Text>();
        });
        GameManager.canBeControlled = true;
        // Interact is called directly, and no trigger is involved.
        door.Interact();
        // At 0.5 s control is already off, but the loading sprite is still hidden and nothing has
        // loaded, because the screen is not black yet.
        Seconds(0.5f);
        Assert.False(GameManager.canBeControlled);
        Assert.False(door.loadingSprite.gameObject.activeSelf);
        Assert.Equal(0, loads);
        // By 0.8 s in total, the scene has loaded exactly once.
        Seconds(0.3f);
        Assert.Equal(1, loads);
    }

    [Fact]
    public void GenericDeathTriggerRespawnsMovesObjectsAndSendsItsMessage()
    {
        GameObject player = null, block = null;
        Generic_DeathTrigger death = null;
        W03P05_BossAI boss = null;
        EngineHost.Build(() =>
        {
            player = Body("Player", "Player", Vector3.zero);
            block = new GameObject("Block");
            // The boss component on the block receives the "GoCanKill" message, and the test reads
            // its canKill flag afterwards.
            boss = block.AddComponent<W03P05_BossAI>();
            death = Zone<Generic_DeathTrigger>("Spikes", new Vector3(0, 0, 2));
            death.playerObj = player;
            death.respawnPos = new Vector3(0, 0, -4);
            death.moveOtherObj = true;
            death.objToMove = new[] { block };
            death.moveObjTo = new[] { new Vector3(2, 0, 2) };
            death._sendMessage = true;
            death.sendMessageTo = block;
            death.messageToSend = "GoCanKill";
        });
        GameManager.canBeControlled = true;
        // 12 steps of 0.1 move the player to z = 1.2. Its capsule then reaches the unit spikes box
        // centred at z = 2.
        Walk(player, new Vector3(0, 0, 0.1f), 12);
        Assert.False(GameManager.canBeControlled);
        Seconds(0.35f);
        Assert.Equal(new Vector3(0, 0, -4), player.transform.position);
        // The block has no parent, so its world position equals the moveObjTo entry at the same
        // index.
        Assert.Equal(new Vector3(2, 0, 2), block.transform.position);
        Assert.True(boss.canKill);
        Assert.True(GameManager.canBeControlled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ChangeLevelTestLoadsTheSceneOfTheReleasedArrowKey()
    {
        // The callback does nothing, because only the active scene's name is checked.
        SceneManager.RegisterScene("Test_UFSteam_2", () => { });
        EngineHost.Build(() => new GameObject("Debug").AddComponent<ChangeLevelTest>());
        // Holding the key for two frames loads nothing, and the active scene name stays empty.
        Input.SetKey(KeyCode.RightArrow, true);
        Frames(2);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        // The load happens on the frame the key is released.
        Input.SetKey(KeyCode.RightArrow, false);
        Frames(1);
        Assert.Equal("Test_UFSteam_2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ADeathTriggerInTheStartsLevelFadesWithTheGameManagersFaderAndRespawns()
    {
        // The level from the actuator tests supplies the player. Its game manager's fader is the
        // one that must run here.
        var player = J08_ActuatorTests.Level().gameObject;
        EngineHost.Build(() =>
        {
            var death = Zone<DeathTrigger>("Pit", new Vector3(0, 0, 2));
            death.playerObj = player;
            death.newPos = new Vector3(0, 0, -3);
            // An empty otherObjs array means there is nothing else to move. The respawn must still
            // work.
            death.otherObjs = new GameObject[0];
        });
        // This waits out the level's own opening before the walk starts.
        Seconds(0.6f);
        Walk(player, new Vector3(0, 0, 0.1f), 15);
        Assert.False(GameManager.canBeControlled);
        Seconds(0.6f);
        Assert.Equal(new Vector3(0, 0, -3), player.transform.position);
        Assert.True(GameManager.canBeControlled);
        Assert.Empty(EngineHost.Exceptions);
    }
}
