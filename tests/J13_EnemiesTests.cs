// Enemies and the boss.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The helpers below build the scene pieces: player, focus enemy, zone, big enemy, socket monster
/// and boss arms. Each test calls them inside EngineHost.Build, then drives the scene with Frames,
/// Seconds, Press and direct messages, and checks the state it expects at fixed times.
/// </summary>
public class J13_EnemiesTests : Play
{
    /// <summary>
    /// The object is created already inactive, so a test can later assert through activeSelf that
    /// the code under test switched it on.
    /// </summary>
    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The camera is the player's only child, so GetChild(0) elsewhere reaches it. The body flag
    /// adds the CharacterController that Walk needs; the big-enemy tests pass false and keep the
    /// player still.
    /// </summary>
    static GameObject Player(Vector3 at, bool body)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = at;
        if (body) player.AddComponent<CharacterController>();
        var cam = new GameObject("PlayerCamera");
        cam.transform.SetParent(player.transform, false);
        cam.AddComponent<Camera>();
        cam.AddComponent<vp_FPCamera>();
        return player;
    }

    /// <summary>
    /// One Move per frame lets the enemy logic see every intermediate position. Walk(player,
    /// (0,0,0.1), 50) covers up to 5 units, so a player starting at z = -10 ends near z = -5.
    /// </summary>
    static void Walk(GameObject body, Vector3 step, int frames)
    {
        for (int i = 0; i < frames; i++) { body.GetComponent<CharacterController>().Move(step); Frames(1); }
    }

    /// <summary>
    /// The 180° yaw turns the enemy toward negative z, where every test here places the player.
    /// </summary>
    static AIEnemyFocus_Base FocusEnemy(GameObject player, Vector3 at)
    {
        var go = new GameObject("Enemy");
        go.transform.position = at;
        go.transform.rotation = Quaternion.Euler(0, 180, 0);
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<FPH_FadeCamera>();
        var e = go.AddComponent<AIEnemyFocus_Base>();
        var animator = go.GetComponent<Animator>();
        // These are the states the tests observe, such as isDodging, which is read back with
        // GetBool after the first focus.
        animator.AddStateCondition("Dead", "isDead", 2f);
        animator.AddStateCondition("Stunned", "isStunned", 1f);
        animator.AddStateCondition("Dodge", "isDodging", 0.833f);
        animator.AddStateCondition("Attack", "isAttacking", 1f);
        e.playerObj = player;
        e.playerRespawnPos = new Vector3(0, 0, -20);
        // The test reads this key back from PlayerPrefs after the death and expects 1.
        e.enemyDeathKey = "keyW02_Enemy01";
        e.coll = go.GetComponent<CapsuleCollider>();
        e.enemyRnd = go.AddComponent<MeshRenderer>();
        e.deathParticle = Inactive("DeathParticle");
        e.takeDamageSprite = Inactive("TakeDamage");
        // All three sound slots share one AudioSource, so assertions about a clip filter oneShots
        // by that clip instead of counting the whole list.
        e.playerDeathSource = e.enemySource_Foot = e.enemySource_Death = go.AddComponent<AudioSource>();
        e.playerDeathClip = Scenes.Clip("PlayerDeath");
        e.enemyFootsteps = new[] { Scenes.Clip("Step0"), Scenes.Clip("Step1"), Scenes.Clip("Step2") };
        e.enemyStunSfx = new[] { Scenes.Clip("Stun") };
        return e;
    }

    /// <summary>
    /// With center (0,0,-3) and size (10,4,6), the box spans z from -6 to 0. A player at z = -10
    /// starts outside it and is inside after the 5-unit walk to z = -5.
    /// </summary>
    static AIEnemyFocus_TriggerPlayer Zone(Vector3 at, Vector3 size, params AIEnemyFocus_Base[] enemies)
    {
        var go = new GameObject("EnemyZone");
        go.transform.position = at;
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        var zone = go.AddComponent<AIEnemyFocus_TriggerPlayer>();
        zone.enemies = enemies;
        return zone;
    }

    [Fact]
    public void J13_EnemyChasesThePlayerInItsZoneAndDiesWhenFocused()
    {
        // These locals are declared outside the Build lambda so the test body can reach the
        // objects built inside it.
        GameObject player = null;
        AIEnemyFocus_Base enemy = null;
        EnemyFocus_Tail tail = null;
        EngineHost.Build(() =>
        {
            player = Player(new Vector3(0, 0, -10), true);
            enemy = FocusEnemy(player, new Vector3(0, 0, 6));
            // The tail is a child with its own collider that links back to the enemy through
            // thisEnemy. Focus messages go to it rather than to the enemy.
            tail = new GameObject("Tail").AddComponent<EnemyFocus_Tail>();
            tail.transform.SetParent(enemy.transform, false);
            tail.gameObject.AddComponent<BoxCollider>();
            tail.thisEnemy = enemy;
            Zone(new Vector3(0, 0, -3), new Vector3(10, 4, 6), enemy);
        });
        // Flashing is cleared so that the one-frame pulse later in the test is the only flash the
        // enemy sees.
        GameManager.flashing = false;
        Seconds(0.5f);
        // While the player is still outside the zone, the enemy is expected not to have moved at
        // all.
        Assert.Equal(new Vector3(0, 0, 6), enemy.transform.position);

        Walk(player, new Vector3(0, 0, 0.1f), 50);
        // Once the player is at z = -5, the agent's destination must equal the player's position
        // exactly.
        Assert.Equal(player.transform.position, enemy.agent.destination);
        float distance = Vector3.Distance(player.transform.position, enemy.transform.position);
        Frames(10);
        // Ten more frames must close the gap by more than half a unit, which shows the agent
        // actually moves toward the player.
        Assert.True(Vector3.Distance(player.transform.position, enemy.transform.position) < distance - 0.5f);

        // This focus comes before any flash, and the test expects it not to put the enemy into its
        // dodge state.
        tail.SendMessage("OnFocus");
        Frames(1);
        Assert.False(enemy.GetComponent<Animator>().GetBool("isDodging"));
        // A flash lasting a single frame is enough to stun the enemy and turn off its collider.
        // The flag is reset at once so later frames carry no flash.
        GameManager.flashing = true;
        Frames(1);
        GameManager.flashing = false;
        Assert.True(enemy.stunned);
        Assert.False(enemy.coll.enabled);
        // Counting from the stun, three focus messages leave the enemy alive and the fourth kills
        // it immediately, with no frame in between.
        for (int i = 0; i < 3; i++) tail.SendMessage("OnFocus");
        Frames(1);
        Assert.False(enemy.dead);
        tail.SendMessage("OnFocus");
        Assert.True(enemy.dead);

        // After 0.6 s the death particle is on, the renderer, collider and tail are off, and the
        // death key has been written.
        Seconds(0.6f);
        Assert.True(enemy.deathParticle.activeSelf);
        Assert.False(enemy.enemyRnd.enabled);
        Assert.False(enemy.coll.enabled);
        Assert.False(tail.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("keyW02_Enemy01"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void CaughtPlayerIsFadedOutAndRespawnedAndTheEnemyGoesHome()
    {
        GameObject player = null;
        AIEnemyFocus_Base enemy = null;
        EngineHost.Build(() =>
        {
            // The player starts at z = -3, already inside the zone and 4.5 units from the enemy at
            // z = 1.5.
            player = Player(new Vector3(0, 0, -3), true);
            enemy = FocusEnemy(player, new Vector3(0, 0, 1.5f));
            Zone(new Vector3(0, 0, -3), new Vector3(10, 4, 6), enemy);
        });
        var fade = enemy.GetComponent<FPH_FadeCamera>();
        GameManager.flashing = false;
        Seconds(0.5f);
        // The catch is timed by the two waits: no damage sprite at 0.5 s, but by 1.1 s the sprite
        // shows and control has been taken away.
        Assert.False(enemy.takeDamageSprite.activeSelf);
        Seconds(0.6f);
        Assert.True(enemy.takeDamageSprite.activeSelf);
        Assert.False(GameManager.canBeControlled);
        // The death clip is filtered out of the shared source's one-shots and must appear exactly
        // once.
        Assert.Equal(new[] { enemy.playerDeathClip }, enemy.playerDeathSource.oneShots.Where(c => c == enemy.playerDeathClip));
        // Bombs stays at 1 here and again after the enemy returns home at the end, so the
        // respawned player is caught only once.
        Assert.Equal(1, Object.FindObjectOfType<vp_FPCamera>().Bombs);
        // An alpha strictly between 0 and 1 means the fade is partway through.
        Assert.True(fade.alpha > 0f && fade.alpha < 1f);

        // By 1.7 s the player stands at playerRespawnPos (0,0,-20) and has control again. By 2.3 s
        // the fade is fully cleared.
        Seconds(0.6f);
        Assert.Equal(new Vector3(0, 0, -20), player.transform.position);
        Assert.False(enemy.takeDamageSprite.activeSelf);
        Assert.True(GameManager.canBeControlled);
        Seconds(0.6f);
        Assert.Equal(0f, fade.alpha);
        Seconds(3f);
        // Three seconds later the enemy is back at its starting point.
        Assert.Equal(new Vector3(0, 0, 1.5f), enemy.transform.position);
        Assert.Equal(1, Object.FindObjectOfType<vp_FPCamera>().Bombs);
    }

    /// <summary>
    /// Puts GameManager into the state of a player who holds the focus actuator, stands still and
    /// has every control on. The on argument toggles only focusing.
    /// </summary>
    static void Focus(bool on)
    {
        GameManager.canBeControlled = GameManager.canMouseLook = GameManager.showInteractionGlowTips = true;
        GameManager.moving = false;
        GameManager.equippedActuator = "focus";
        GameManager.focusing = on;
    }

    /// <summary>
    /// The enemy at z = 4 in the death test lies beyond maxDistance 3 from a player at the origin.
    /// The one at z = 1 in the hit test lies within attackDistance 1.5.
    /// </summary>
    static Yume_BigEnemy_AI BigEnemy(GameObject player, Vector3 at)
    {
        var go = new GameObject("BigEnemy");
        go.transform.position = at;
        go.AddComponent<BoxCollider>().size = new Vector3(2, 3, 2);
        go.AddComponent<Rigidbody>().isKinematic = true;
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<FPH_FadeCamera>();
        // The highlighter targets the enemy itself, and the death test checks its constant flag.
        go.AddComponent<InteractObjectHighlighter>().objectToHighlight = go;
        var enemy = go.AddComponent<Yume_BigEnemy_AI>();
        enemy.m_Animator = go.AddComponent<Animator>();
        enemy.m_Animator.AddStateCondition("Attack", "Attack", 2f);
        enemy.maxDistance = 3f;
        enemy.attackDistance = 1.5f;
        enemy.playerObj = player;
        enemy.takeDamageSprite = Inactive("TakeDamage");
        enemy.takeDamageParticle = Inactive("TakeDamageParticle");
        enemy.goDownParticle = Inactive("GoDownParticle");
        enemy.goDownParticle.AddComponent<ParticleSystem>();
        enemy.deathParticle = Inactive("DeathParticle");
        enemy.enemyRnd = go.AddComponent<MeshRenderer>();
        enemy.enemyRnd_Move = new GameObject("MoveGlow").AddComponent<MeshRenderer>();
        // Four slots share one AudioSource, so the death test can require that exactly the fall
        // clip and then the death clip were played on it.
        enemy.playerDeathSource = enemy.enemySource_Foot = enemy.enemySource_Death = enemy.enemySource_Fall = go.AddComponent<AudioSource>();
        enemy.enemyFootsteps = new[] { Scenes.Clip("Step0"), Scenes.Clip("Step1") };
        enemy.enemyDeathClip = Scenes.Clip("BigDeath", 6f);
        enemy.enemyFallClip = Scenes.Clip("Fall");
        enemy.playerDeathClip = Scenes.Clip("PlayerDeath");
        return enemy;
    }

    [Fact]
    public void BigEnemyDiesOnlyUnderASteadyFocusWhileDown()
    {
        Yume_BigEnemy_AI enemy = null;
        EngineHost.Build(() =>
        {
            var player = Player(Vector3.zero, false);
            // The player ray goes on the camera, which is the only child Player creates.
            var ray = player.transform.GetChild(0).gameObject.AddComponent<FPH_PlayerRay>();
            ray.playerTrans = player.transform;
            FPH_LanguageManager.static_observeTextMesh = new GameObject("ObserveText").AddComponent<Text>();
            enemy = BigEnemy(player, new Vector3(0, 0, 4));
        });
        var sounds = enemy.enemySource_Death.oneShots;
        // Focus alone, before GoDown, only tags and highlights the enemy. The damage particle
        // stays off.
        Focus(true);
        Seconds(2f);
        Assert.Equal("InteractObject_Move", enemy.tag);
        Assert.True(enemy.GetComponent<HighlightingSystem.Highlighter>().constant);
        Assert.False(enemy.takeDamageParticle.activeSelf);

        // GoDown is sent directly. One second later the tag becomes InteractObject_Focus_Enemy,
        // and the held focus now shows the damage particle.
        enemy.SendMessage("GoDown");
        Seconds(1f);
        Assert.Equal("InteractObject_Focus_Enemy", enemy.tag);
        Assert.True(enemy.takeDamageParticle.activeSelf);
        // Dropping focus for one frame hides the particle. After focus resumes, the test expects
        // no death clip after 1 s, but both clips by 1.6 s.
        Focus(false);
        Frames(1);
        Assert.False(enemy.takeDamageParticle.activeSelf);
        Focus(true);
        Seconds(1f);
        Assert.DoesNotContain(enemy.enemyDeathClip, sounds);
        Seconds(0.6f);
        // An exact match means no footstep or player-death sound may have played on the shared
        // source.
        Assert.Equal(new[] { enemy.enemyFallClip, enemy.enemyDeathClip }, sounds);
        Assert.Equal("Untagged", enemy.tag);

        // Five seconds later the enemy reports itself dead with its renderer and collider off.
        // After another 1.5 s the whole object is inactive.
        Seconds(5f);
        Assert.True(enemy._isPublicDead);
        Assert.False(enemy.enemyRnd.enabled);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Seconds(1.5f);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BigEnemysHitTakesControlAwayUntilTheRespawn()
    {
        GameObject player = null;
        Yume_BigEnemy_AI enemy = null;
        EngineHost.Build(() =>
        {
            player = Player(Vector3.zero, false);
            // The enemy at z = 1 is within attackDistance of the player at the origin, so it
            // strikes without having to move.
            enemy = BigEnemy(player, new Vector3(0, 0, 1));
            enemy.playerRespawnPos = new Vector3(0, 0, -20);
        });
        GameManager.canBeControlled = true;
        // The hit lands by 3.7 s. 0.6 s later the player has been moved to (0,0,-20) and control
        // is restored.
        Seconds(3.7f);
        Assert.True(enemy.takeDamageSprite.activeSelf);
        Assert.False(GameManager.canBeControlled);
        Seconds(0.6f);
        Assert.Equal(new Vector3(0, 0, -20), player.transform.position);
        Assert.True(GameManager.canBeControlled);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Creates a bare transform at ground height, used for targets and bulbs.
    /// </summary>
    static Transform Point(string name, float x, float z)
    {
        var t = new GameObject(name).transform;
        t.position = new Vector3(x, 0, z);
        return t;
    }

    /// <summary>
    /// Both base targets lie behind the monster's origin at z = -3 and z = -6. The last target's z
    /// is set by the caller.
    /// </summary>
    static Wordl01_SocketMonster_AI SocketMonster(float lastTargetZ)
    {
        var go = new GameObject("SocketMonster");
        go.AddComponent<Rigidbody>();
        go.AddComponent<NavMeshAgent>();
        var monster = go.AddComponent<Wordl01_SocketMonster_AI>();
        monster.animatorObj = go.AddComponent<Animator>();
        monster.baseTarget01 = Point("Base01", 0, -3);
        monster.baseTarget02 = Point("Base02", 0, -6);
        monster.lastTarget = Point("LastTarget", 0, lastTargetZ);
        monster.lightToEat = Inactive("LightToEat");
        monster.cutscene = Inactive("EndCutscene");
        return monster;
    }

    [Fact]
    public void SocketMonsterEatsThreeBulbsNearestFirstAndWinsNearTheLastTarget()
    {
        Wordl01_SocketMonster_AI monster = null;
        Transform[] bulbs = null;
        EngineHost.Build(() =>
        {
            monster = SocketMonster(28f);
            // The bulbs are dropped in the order z = 20, 10, 30, so the nearest one is not the
            // first one dropped.
            bulbs = new[] { Point("Bulb0", 0, 20), Point("Bulb1", 0, 10), Point("Bulb2", 0, 30) };
        });
        Frames(1);
        monster.MonsterStandUp();
        Seconds(0.7f);
        // O with no bulb to walk to eats nothing.
        Press(KeyCode.O);
        Assert.False(monster.lightToEat.activeSelf);
        monster.PlaceLightInPool(bulbs[0]);
        monster.PlaceLightInPool(bulbs[1]);
        Frames(1);
        // After two drops and a frame, the monster still has no target.
        Assert.Null(monster.target);
        monster.PlaceLightInPool(bulbs[2]);
        // No frame passes between the third drop and this check. The target is bulb 1 at z = 10,
        // the nearest of 20, 10 and 30 to a monster at the origin.
        Assert.Same(bulbs[1], monster.target);
        Seconds(2f);
        Assert.Null(monster.target);
        Assert.True(monster.lightToEat.activeSelf);
        // The bulb it ate is the one hidden, not the first dropped.
        Assert.False(bulbs[1].gameObject.activeSelf);
        Assert.True(bulbs[0].gameObject.activeSelf);
        Seconds(14f);
        // The bulbs are eaten nearest first: z = 10, then z = 20 after 14 s, then z = 30 after
        // another 17 s.
        Assert.Same(bulbs[0], monster.target);
        Seconds(17f);
        Assert.Same(bulbs[2], monster.target);
        Seconds(17f);
        // The last target at z = 28 lies just short of the final bulb. The end cutscene stays off
        // until the final 1.2 s wait.
        Assert.False(monster.cutscene.activeSelf);
        Seconds(1.2f);
        Assert.True(monster.cutscene.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// The arm sits at the trap's z of 10. Its child's name ends with the lock marker, which also
    /// appears in the expected clip names: leftArmLockPos2 and rightArmLockPos1 match markers 2 and
    /// 1.
    /// </summary>
    static GameObject Arm(string side, int marker, float x)
    {
        var arm = new GameObject("Arm_" + side + "_Collider");
        arm.transform.position = new Vector3(x, 0, 10);
        arm.AddComponent<BoxCollider>().isTrigger = true;
        arm.AddComponent<Rigidbody>().isKinematic = true;
        arm.AddComponent<Generic_DeathTrigger>();
        arm.AddComponent<W03P05_BossEverDead>();
        var lockPos = new GameObject("Arm_" + side + "_LockPos" + marker);
        lockPos.transform.SetParent(arm.transform, false);
        lockPos.AddComponent<BoxCollider>().isTrigger = true;
        return arm;
    }

    [Fact]
    public void BossArmsLockByMarkerOneAtATimeAndThreeFocusHitsKillItOnce()
    {
        W03P05_BossAI boss = null;
        W03P05_Trap trap = null;
        GameObject left = null, right = null;
        AudioSource stomps = null;
        EngineHost.Build(() =>
        {
            boss = new GameObject("Boss").AddComponent<W03P05_BossAI>();
            boss.bodyAnim = new GameObject("Body").AddComponent<Animation>();
            boss.leftArmAnim = new GameObject("LeftArm").AddComponent<Animation>();
            boss.rightArmAnim = new GameObject("RightArm").AddComponent<Animation>();
            boss.doorAnim = new GameObject("Door").AddComponent<Animation>();
            // Each AnimationClip field on the boss gets a one-second clip named after the field.
            // It goes to the Animation whose prefix matches (left, right, door, else body), so
            // IsPlaying can be checked by field name.
            foreach (var f in typeof(W03P05_BossAI).GetFields().Where(f => f.FieldType == typeof(AnimationClip)))
            {
                var anim = f.Name.StartsWith("left") ? boss.leftArmAnim : f.Name.StartsWith("right") ? boss.rightArmAnim
                    : f.Name.StartsWith("door") ? boss.doorAnim : boss.bodyAnim;
                var clip = new AnimationClip { name = f.Name, length = 1f };
                anim.AddClip(clip, f.Name);
                f.SetValue(boss, clip);
            }
            boss.voiceSource = boss.gameObject.AddComponent<AudioSource>();
            boss.pain01Clip = Scenes.Clip("Pain01");
            boss.pain02Clip = Scenes.Clip("Pain02");
            boss.deathClip = Scenes.Clip("BossDeath");
            boss.leftColliderObj = left = Arm("Left", 2, -5);
            boss.rightColliderObj = right = Arm("Right", 1, 5);
            boss.deathParticle = Inactive("BossDeathParticle");
            boss.achPC = Inactive("Achievement");
            // The death interaction starts inactive, and the test expects it to appear only after
            // the second arm locks.
            var death = Inactive("DeathInteraction").AddComponent<W03P05_DeathInt>();
            boss.deathInt = death.gameObject;
            death.bossAi = boss;
            death.eyeRnd = new GameObject("Eye").AddComponent<MeshRenderer>();
            death.eyeRnd.material = new Material(Shader.Find("Standard"));
            death.hitParticle01 = Inactive("Hit01");
            death.hitParticle02 = Inactive("Hit02");
            death.hitParticle03 = Inactive("Hit03");

            var go = new GameObject("Trap");
            go.transform.position = new Vector3(0, 0, 10);
            go.AddComponent<BoxCollider>().isTrigger = true;
            trap = go.AddComponent<W03P05_Trap>();
            trap.bossAi = boss;
            trap.parentColl = new GameObject("TrapParent") { tag = "InteractObject_Move" };
            trap.trapAnim = go.AddComponent<Animation>();
            trap.trapClose = new AnimationClip { name = "TrapClose", length = 0.5f };
            trap.trapCloseIdle = new AnimationClip { name = "TrapCloseIdle" };
            trap.trapAnim.AddClip(trap.trapClose, "TrapClose");
            trap.trapAnim.AddClip(trap.trapCloseIdle, "TrapCloseIdle");
            // The trap and the stomp share one source, and the stomp count below is read from it.
            trap.trapSource = stomps = go.AddComponent<AudioSource>();
            trap.trapCloseClip = Scenes.Clip("TrapClose");
            var stomp = go.AddComponent<W03P05_BossStomp>();
            stomp.stompParticle = Inactive("Stomp");
            stomp.stompSource = stomps;
            stomp.stompClip = new[] { Scenes.Clip("Stomp") };
        });
        GameManager.moving = false;
        // The move tool is off before GoCanKill, so the first arm counts as dropped as soon as it
        // reaches the trap.
        boss.GoCanKill();
        Frames(1);

        // The left arm is placed straight onto the trap. Within three frames it is locked with
        // marker 2, no longer a trigger and without its death trigger.
        left.transform.position = trap.transform.position;
        Frames(3);
        Assert.Equal(1, boss.lockedArm);
        Assert.True(boss.leftDone);
        Assert.True(boss.bodyAnim.IsPlaying("bodyHit01"));
        Assert.True(boss.leftArmAnim.IsPlaying("leftArmLockPos2"));
        Assert.False(left.GetComponent<Collider>().isTrigger);
        Assert.Null(left.GetComponent<Generic_DeathTrigger>());

        // The right arm is simply placed in the trap while the first lock is finished. After 1.5 s
        // it is still not locked and increasingLock is false.
        right.transform.position = trap.transform.position;
        Seconds(1.5f);
        Assert.Equal(1, boss.lockedArm);
        Assert.False(boss.increasingLock);
        // The player drags the arm out and back in with the move tool, then lets go.
        GameManager.moving = true;
        right.transform.position = new Vector3(5, 0, 10);
        Frames(2);
        right.transform.position = trap.transform.position;
        Frames(2);
        GameManager.moving = false;
        Frames(3);
        // Releasing the moved arm locks it as the second arm with marker 1. By then three Stomp
        // clips have played on the shared source.
        Assert.Equal(2, boss.lockedArm);
        Assert.True(boss.rightArmAnim.IsPlaying("rightArmLockPos1"));
        Assert.Equal(3, stomps.oneShots.Count(c => c.name == "Stomp"));
        Assert.False(boss.deathInt.activeSelf);
        // The death interaction appears only after the further 1.2 s. The voice has played the two
        // pain clips in order and nothing else.
        Seconds(1.2f);
        Assert.True(boss.bodyAnim.IsPlaying("BodyHit02Idle"));
        Assert.True(boss.deathInt.activeSelf);
        Assert.Equal(new[] { boss.pain01Clip, boss.pain02Clip }, boss.voiceSource.oneShots);

        var eye = boss.deathInt.GetComponent<W03P05_DeathInt>().eyeRnd;
        // Each focus raises the eye's emission: 0.4, 0.75, 1, then 1 again. The fourth focus
        // changes nothing, and the death clip must play exactly once.
        foreach (float emission in new[] { 0.4f, 0.75f, 1f, 1f })
        {
            boss.deathInt.SendMessage("OnFocus");
            Assert.Equal(emission, eye.materials[0].GetFloat("_EmissionStrenght"));
        }
        Assert.Equal(1, boss.voiceSource.oneShots.Count(c => c == boss.deathClip));
        // The death clips carry the same markers as the locks, 2 for the left arm and 1 for the
        // right.
        Assert.True(boss.leftArmAnim.IsPlaying("leftArmDeath2"));
        Assert.True(boss.rightArmAnim.IsPlaying("rightArmDeath1"));
        Assert.True(boss.doorAnim.IsPlaying("doorOpen"));
        Assert.True(boss.achPC.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void DreamboyAndCharacterControlWalkTheirAgentsToTheirTargets()
    {
        W01_Dreamboy_AI boy = null;
        AICharacterControl npc = null;
        Transform goal = null;
        EngineHost.Build(() =>
        {
            // The goal at (6,0,8) lies 10 units from the Dreamboy at the origin and at (10,0,8)
            // from the NPC at (-4,0,0).
            goal = Point("Goal", 6, 8);
            boy = new GameObject("Dreamboy").AddComponent<W01_Dreamboy_AI>();
            boy.gameObject.AddComponent<NavMeshAgent>();
            boy.target = goal;
            var go = new GameObject("Npc");
            go.transform.position = new Vector3(-4, 0, 0);
            go.AddComponent<NavMeshAgent>();
            go.AddComponent<ThirdPersonCharacter>();
            npc = go.AddComponent<AICharacterControl>();
            npc.SetTarget(goal);
        });
        Seconds(1f);
        Assert.Equal(goal.position, boy.agent.destination);
        // Because the Dreamboy starts at the origin, goal.position is also its direction to the
        // goal. Within 1 s both bodies face their goals within 15°.
        Assert.True(Vector3.Angle(boy.transform.forward, goal.position) < 15f);
        Assert.True(Vector3.Angle(npc.transform.forward, goal.position - new Vector3(-4, 0, 0)) < 15f);
        Seconds(3f);
        // Three more seconds bring both within 0.01 of the goal.
        Assert.True(Vector3.Distance(goal.position, boy.transform.position) < 0.01f);
        Assert.True(Vector3.Distance(goal.position, npc.transform.position) < 0.01f);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ZoneSkipsADisabledEnemyAndSendsTheOthersAfterThePlayerAndHome()
    {
        GameObject player = null;
        AIEnemyFocus_Base off = null, enemy = null;
        EngineHost.Build(() =>
        {
            player = Player(new Vector3(0, 0, -10), true);
            off = FocusEnemy(player, new Vector3(-4, 0, 6));
            enemy = FocusEnemy(player, new Vector3(0, 0, 6));
            Zone(new Vector3(0, 0, -3), new Vector3(10, 4, 6), off, enemy);
        });
        // The first enemy stays in the zone's list but is disabled after Build, so the test checks
        // that the zone handles the other enemy normally.
        off.enabled = false;
        GameManager.flashing = false;
        Seconds(0.5f);

        Walk(player, new Vector3(0, 0, 0.1f), 50);
        Assert.Equal(player.transform.position, enemy.agent.destination);
        // Twenty steps back move the player from z = -5 to z = -7, outside the zone's lower edge
        // at -6. After 3 s the chasing enemy is home again.
        Walk(player, new Vector3(0, 0, -0.1f), 20);
        Seconds(3f);
        Assert.Equal(new Vector3(0, 0, 6), enemy.transform.position);

        // At home and in view, but 13 from the player: beyond the flash's reach.
        GameManager.flashing = true;
        // The flash lasts a single frame, as in the first test, and this time the enemy must not
        // be stunned.
        Frames(1);
        Assert.False(enemy.stunned);
    }
}
