// J13 Enemies and the boss.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class J13_EnemiesTests : Play
{
    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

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

    static void Walk(GameObject body, Vector3 step, int frames)
    {
        for (int i = 0; i < frames; i++) { body.GetComponent<CharacterController>().Move(step); Frames(1); }
    }

    static AIEnemyFocus_Base FocusEnemy(GameObject player, Vector3 at)
    {
        var go = new GameObject("Enemy");
        go.transform.position = at;
        go.transform.rotation = Quaternion.Euler(0, 180, 0);
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<FPH_FadeCamera>();
        var e = go.AddComponent<AIEnemyFocus_Base>();
        var animator = go.GetComponent<Animator>();
        animator.AddStateCondition("Dead", "isDead", 2f);
        animator.AddStateCondition("Stunned", "isStunned", 1f);
        animator.AddStateCondition("Dodge", "isDodging", 0.833f);
        animator.AddStateCondition("Attack", "isAttacking", 1f);
        e.playerObj = player;
        e.playerRespawnPos = new Vector3(0, 0, -20);
        e.enemyDeathKey = "keyW02_Enemy01";
        e.coll = go.GetComponent<CapsuleCollider>();
        e.enemyRnd = go.AddComponent<MeshRenderer>();
        e.deathParticle = Inactive("DeathParticle");
        e.takeDamageSprite = Inactive("TakeDamage");
        e.playerDeathSource = e.enemySource_Foot = e.enemySource_Death = go.AddComponent<AudioSource>();
        e.playerDeathClip = Scenes.Clip("PlayerDeath");
        e.enemyFootsteps = new[] { Scenes.Clip("Step0"), Scenes.Clip("Step1"), Scenes.Clip("Step2") };
        e.enemyStunSfx = new[] { Scenes.Clip("Stun") };
        return e;
    }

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
        GameObject player = null;
        AIEnemyFocus_Base enemy = null;
        EnemyFocus_Tail tail = null;
        EngineHost.Build(() =>
        {
            player = Player(new Vector3(0, 0, -10), true);
            enemy = FocusEnemy(player, new Vector3(0, 0, 6));
            tail = new GameObject("Tail").AddComponent<EnemyFocus_Tail>();
            tail.transform.SetParent(enemy.transform, false);
            tail.gameObject.AddComponent<BoxCollider>();
            tail.thisEnemy = enemy;
            Zone(new Vector3(0, 0, -3), new Vector3(10, 4, 6), enemy);
        });
        GameManager.flashing = false;
        Seconds(0.5f);
        Assert.Equal(new Vector3(0, 0, 6), enemy.transform.position);

        Walk(player, new Vector3(0, 0, 0.1f), 50);
        Assert.Equal(player.transform.position, enemy.agent.destination);
        float distance = Vector3.Distance(player.transform.position, enemy.transform.position);
        Frames(10);
        Assert.True(Vector3.Distance(player.transform.position, enemy.transform.position) < distance - 0.5f);

        tail.SendMessage("OnFocus");
        Frames(1);
        Assert.False(enemy.GetComponent<Animator>().GetBool("isDodging"));
        GameManager.flashing = true;
        Frames(1);
        GameManager.flashing = false;
        Assert.True(enemy.stunned);
        Assert.False(enemy.coll.enabled);
        for (int i = 0; i < 3; i++) tail.SendMessage("OnFocus");
        Frames(1);
        Assert.False(enemy.dead);
        tail.SendMessage("OnFocus");
        Assert.True(enemy.dead);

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
            player = Player(new Vector3(0, 0, -3), true);
            enemy = FocusEnemy(player, new Vector3(0, 0, 1.5f));
            Zone(new Vector3(0, 0, -3), new Vector3(10, 4, 6), enemy);
        });
        var fade = enemy.GetComponent<FPH_FadeCamera>();
        GameManager.flashing = false;
        Seconds(0.5f);
        Assert.False(enemy.takeDamageSprite.activeSelf);
        Seconds(0.6f);
        Assert.True(enemy.takeDamageSprite.activeSelf);
        Assert.Equal(new[] { enemy.playerDeathClip }, enemy.playerDeathSource.oneShots.Where(c => c == enemy.playerDeathClip));
        Assert.Equal(1, Object.FindObjectOfType<vp_FPCamera>().Bombs);
        Assert.True(fade.alpha > 0f && fade.alpha < 1f);

        Seconds(0.6f);
        Assert.Equal(new Vector3(0, 0, -20), player.transform.position);
        Assert.False(enemy.takeDamageSprite.activeSelf);
        Seconds(0.6f);
        Assert.Equal(0f, fade.alpha);
        Seconds(3f);
        Assert.Equal(new Vector3(0, 0, 1.5f), enemy.transform.position);
        Assert.Equal(1, Object.FindObjectOfType<vp_FPCamera>().Bombs);
    }

    static void Focus(bool on)
    {
        GameManager.canBeControlled = GameManager.canMouseLook = GameManager.showInteractionGlowTips = true;
        GameManager.moving = false;
        GameManager.equippedActuator = "focus";
        GameManager.focusing = on;
    }

    [Fact]
    public void BigEnemyDiesOnlyUnderASteadyFocusWhileDown()
    {
        Yume_BigEnemy_AI enemy = null;
        EngineHost.Build(() =>
        {
            var player = Player(Vector3.zero, false);
            var ray = player.transform.GetChild(0).gameObject.AddComponent<FPH_PlayerRay>();
            ray.playerTrans = player.transform;
            FPH_LanguageManager.static_observeTextMesh = new GameObject("ObserveText").AddComponent<Text>();
            var go = new GameObject("BigEnemy");
            go.transform.position = new Vector3(0, 0, 4);
            go.AddComponent<BoxCollider>().size = new Vector3(2, 3, 2);
            go.AddComponent<Rigidbody>().isKinematic = true;
            go.AddComponent<NavMeshAgent>();
            go.AddComponent<FPH_FadeCamera>();
            go.AddComponent<InteractObjectHighlighter>().objectToHighlight = go;
            enemy = go.AddComponent<Yume_BigEnemy_AI>();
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
            enemy.playerDeathSource = enemy.enemySource_Foot = enemy.enemySource_Death = enemy.enemySource_Fall = go.AddComponent<AudioSource>();
            enemy.enemyFootsteps = new[] { Scenes.Clip("Step0"), Scenes.Clip("Step1") };
            enemy.enemyDeathClip = Scenes.Clip("BigDeath", 6f);
            enemy.enemyFallClip = Scenes.Clip("Fall");
            enemy.playerDeathClip = Scenes.Clip("PlayerDeath");
        });
        var sounds = enemy.enemySource_Death.oneShots;
        Focus(true);
        Seconds(2f);
        Assert.Equal("InteractObject_Move", enemy.tag);
        Assert.True(enemy.GetComponent<HighlightingSystem.Highlighter>().constant);
        Assert.False(enemy.takeDamageParticle.activeSelf);

        enemy.SendMessage("GoDown");
        Seconds(1f);
        Assert.Equal("InteractObject_Focus_Enemy", enemy.tag);
        Assert.True(enemy.takeDamageParticle.activeSelf);
        Focus(false);
        Frames(1);
        Assert.False(enemy.takeDamageParticle.activeSelf);
        Focus(true);
        Seconds(1f);
        Assert.DoesNotContain(enemy.enemyDeathClip, sounds);
        Seconds(0.6f);
        Assert.Equal(new[] { enemy.enemyFallClip, enemy.enemyDeathClip }, sounds);
        Assert.Equal("Untagged", enemy.tag);

        Seconds(5f);
        Assert.True(enemy._isPublicDead);
        Assert.False(enemy.enemyRnd.enabled);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Seconds(1.5f);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    static Transform Point(string name, float x, float z)
    {
        var t = new GameObject(name).transform;
        t.position = new Vector3(x, 0, z);
        return t;
    }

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
            bulbs = new[] { Point("Bulb0", 0, 20), Point("Bulb1", 0, 10), Point("Bulb2", 0, 30) };
        });
        Frames(1);
        monster.MonsterStandUp();
        Seconds(0.7f);
        monster.PlaceLightInPool(bulbs[0]);
        monster.PlaceLightInPool(bulbs[1]);
        Frames(1);
        Assert.Null(monster.target);
        monster.PlaceLightInPool(bulbs[2]);
        Assert.Same(bulbs[1], monster.target);
        Seconds(2f);
        Assert.Null(monster.target);
        Assert.True(monster.lightToEat.activeSelf);
        Seconds(14f);
        Assert.Same(bulbs[0], monster.target);
        Seconds(17f);
        Assert.Same(bulbs[2], monster.target);
        Seconds(17f);
        Assert.False(monster.cutscene.activeSelf);
        Seconds(1.2f);
        Assert.True(monster.cutscene.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }
}
