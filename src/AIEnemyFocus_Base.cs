/*
 * Drives a NavMesh-guided melee enemy that chases the player, kills them on contact, and can only
 * be hurt after a flash has stunned it. Update picks the target, either the player or a home
 * point, and HandleTarget steers through Move. Move turns the desired velocity into turn and
 * forward values for the Animator, and OnAnimatorMove turns root motion into Rigidbody velocity.
 * The attack, dodge, stunned and dead flags gate each other and are cleared by delayed Invoke
 * calls. Hits arrive through OnFocus or HandleTakeDamage; enough hits while stunned set dead, and
 * cleanup runs half a second later.
 */
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Animator))]

public class AIEnemyFocus_Base : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key written on death outside the editor; if it is left empty, nothing is saved.
    /// </summary>
    [Header("Enemy Death Save")]
    public string enemyDeathKey;

    [Header("Debug Stuff")]
    public bool isDebug;
    public bool printDistance;
    public bool resetDamageOnUnstun;

    [Header("Particles")]
    public GameObject deathParticle;

    [Header("Other")]
    public Renderer enemyRnd;
    public Collider coll;

    [Header("Player Stuff")]
    public GameObject playerObj;
    public Vector3 playerRespawnPos;
    public GameObject takeDamageSprite;
    public AudioSource playerDeathSource;
    public AudioClip playerDeathClip;

    [Header("Enemy Sounds")]
    public AudioSource enemySource_Foot;
    public AudioSource enemySource_Death;
    public AudioClip[] enemyFootsteps;
    public AudioClip[] enemyStunSfx;

    [HideInInspector]
    public Transform target;                                    // Target to aim for
    [HideInInspector]
    public bool playerReachable;
    [HideInInspector]
    public Transform homeTarget;
    [HideInInspector]
    public Transform playerTarget;
    [HideInInspector]
    public bool dead;

    private Rigidbody m_Rigidbody;
    private Animator m_Animator;
    private float m_TurnAmount;
    private float m_ForwardAmount;
    private bool attack;
    private bool dodge;
    [HideInInspector]
    public bool stunned;
    private float distanceFromTarget;
    private int damageReceived;
    private FPH_FadeCamera fadeComp;
    private bool isPlayerDead;
    private float footstepCycle;
    private GameObject homeTargetObj;
    /// <summary>
    /// Once any hit sets this, the enemy no longer goes home when the player moves past
    /// maxDistance.
    /// </summary>
    private bool tookDamageOnce;
    private float distanceFromPlayer;
    private bool seenPlayerOnce;
    private bool doDeath;
    private bool stunCalled;

    private Camera thisCam;
    private Collider thisColl;

    [HideInInspector] public NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding

    [Header ("NavMesh Stuff")]
    public float maxDistance = 35.0f;                                   //How far away from player to revert target back to home.

    [Header("Movement Var")]
    public float m_MovingTurnSpeed = 360;
    public float m_StationaryTurnSpeed = 180;
    public float m_MoveSpeedMultiplier = 1f;

    [Header("Anim Var")]
    public float m_AnimSpeedMultiplier = 1f;

    [Header("Damage Var")]
    public float flashDistance = 10.0f;
    public float stunnedFor = 5.0f;
    /// <summary>
    /// Only hits taken while stunned count, so with the default the fourth stunned hit kills the
    /// enemy.
    /// </summary>
    public int damageToDie = 4;

    // Use this for initialization
    private void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_Rigidbody = GetComponent<Rigidbody> ();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();

        // Physics must not tip the body over; turning comes from ApplyExtraTurnRotation and root
        // motion instead.
        m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

        // The agent plans the path and moves its own position, while the body faces wherever Move
        // turns it.
        agent.updateRotation = false;
        agent.updatePosition = true;
        agent.speed *= 1.4f; //Agent speed should match the normal run animation.

        stunned = false;
        damageReceived = 0;
        isPlayerDead = false; //Start of.

        fadeComp = gameObject.GetComponent<FPH_FadeCamera>();
        fadeComp.alpha = 0; //When player is alive.

        // Without a home point, a new empty object at the spawn position becomes the home point,
        // so reverting returns the enemy to where it started.
        if(homeTarget == null) //Set defaultt home target if none present.
        {
            homeTargetObj = new GameObject();
            homeTargetObj.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position;
            homeTarget = homeTargetObj.GetComponent<Transform>();
        }
    }

    private void FixedUpdate() //Handle Footsteps here.
    {
        // The cycle grows with horizontal speed, damped by stride lengthening. At speed 3 the
        // stride factor is 1.9, so the cycle gains about 0.79 per second, and with a step every
        // 0.5 a footstep plays about every 0.63 seconds.
        if(agent.velocity != Vector3.zero)
        {
            float speed = new Vector3(agent.velocity.x, 0.0f, agent.velocity.z).magnitude;
            float strideLengthen = 1 + (speed * bobStrideSpeedLengthen);
            footstepCycle += (speed / strideLengthen) * (Time.deltaTime / headBobFrequency);

            if(footstepCycle > nextStepTime) //FootSteps.
            {
                nextStepTime = footstepCycle + 0.5f;
                
                // Picking from index 1 upward and then swapping the chosen clip into slot 0 means
                // the clip just played cannot be picked next time.
                int selectedItem = Random.Range (1, enemyFootsteps.Length); //Play sound.
                enemySource_Foot.clip = enemyFootsteps [selectedItem];
                enemySource_Foot.Play ();

                //Move item to front.
                enemyFootsteps[selectedItem] = enemyFootsteps[0];
                enemyFootsteps[0] = enemySource_Foot.clip;
            }
        }
    }

    // Update is called once per frame - most of AI update tich occur here
    private void Update()
    {
        if(!dead)
        {
            if(target == null)
            {
                // With no target yet, the object tagged Player becomes both playerTarget and the
                // current target; the distances below need both.
                playerTarget = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
                SetTarget(playerTarget);
            }

            distanceFromTarget = Vector3.Distance(target.position, gameObject.GetComponent<Transform>().position);
            distanceFromPlayer = Vector3.Distance(playerTarget.position, gameObject.GetComponent<Transform>().position);

            #region Logic
            // With the default maxDistance of 35, a player at 20 units becomes the target again.
            // At 40 units the enemy goes home unless it has been hit.
            if(seenPlayerOnce && playerReachable) //Update AI Target.
            {
                if((distanceFromPlayer < maxDistance) && target != playerTarget)
                {
                    SetTarget(playerTarget);
                }

                if(!tookDamageOnce && (target == playerTarget) && (distanceFromPlayer >= maxDistance))
                {
                    SetTarget(homeTarget);
                }
            }
            #endregion

            //Do Stuff
            HandleTarget();
            // Runs every frame while alive. It starts an attack based on distance to the player,
            // whatever the current target is.
            HandleDoDamage();
            HandleFlash();

            // PlayerDeath starts a fade-out. Once alpha reaches exactly 1, the player is moved to
            // playerRespawnPos, control returns and the fade reverses.
            if(isPlayerDead && fadeComp.alpha == 1.0f) //Player was dead and fade is done.
            {
                isPlayerDead = false;
                takeDamageSprite.SetActive(false);
                playerObj.transform.position = playerRespawnPos;
                fadeComp.FadeIn();
                GameManager.canBeControlled = true;
            }
        }

        // doDeath makes sure EnemyDeath is scheduled only once, half a second after dead is set.
        if(dead && !doDeath) //Then destroy.
        {
            doDeath = true;
            Invoke("EnemyDeath", 0.5f);
        }

        // Runs even after death so the Animator receives isDead.
        HandleAnimation();

        //Debug Stuff.
        if(printDistance)
        {
            Debug.Log("From " + target.gameObject.name + ": " + distanceFromTarget);
        }
    }

    public void SetTarget(Transform target) //Set the target of the AI.
    {
        this.target = target;
    }

    /// <summary>
    /// Stopping works by pointing the agent at the enemy's own position and calling Move with zero,
    /// which lowers the Forward parameter to idle. If the target is the player but the player is
    /// not reachable, neither branch runs.
    /// </summary>
    private void HandleTarget() //Main functionality AI.
    {
        //Target is one of player waypoints.
        if(target != playerTarget)
        {
            if(target != null && !dodge && !attack && !dead && !stunned) //Update waypoints.
            {
                agent.SetDestination(target.position);
            }

            if(distanceFromTarget > agent.stoppingDistance)
            {
                if(!dodge && !attack && !dead && !stunned)
                {
                    Move(agent.desiredVelocity);
                }
                else
                {
                    agent.SetDestination(gameObject.GetComponent<Transform>().position);
                    Move(Vector3.zero);
                }
            }
            else if(distanceFromTarget <= agent.stoppingDistance)
            {
                agent.SetDestination(gameObject.GetComponent<Transform>().position);
                Move(Vector3.zero);
            }
        }

        //Target is player and player is reachable.
        if(target == playerTarget && playerReachable)
        {
            if(target != null && !dodge && !attack && !dead && !stunned) //Update position of target. Occasionally player gets lost as it uses static target. (Default)
            {
                agent.SetDestination(target.position);
            }

            // Beyond maxDistance the chase stops even though the player is still the target; the
            // logic in Update may then send the enemy home.
            if(distanceFromTarget > agent.stoppingDistance && distanceFromTarget < maxDistance)
            {
                if(!dodge && !attack && !dead && !stunned) //Chase player OR dont if busy.
                {
                    Move(agent.desiredVelocity);
                    // This flag turns on the target switching in Update, so the enemy only starts
                    // reverting home after it has chased once.
                    if(!seenPlayerOnce) //Start reverting.
                    {
                        seenPlayerOnce = true;
                    }
                }
                else
                {
                    agent.SetDestination(gameObject.GetComponent<Transform>().position);
                    Move(Vector3.zero);
                }
            }
            else if(distanceFromTarget <= agent.stoppingDistance || distanceFromTarget >= maxDistance) //Stop if reached player or lost it.
            {
                agent.SetDestination(gameObject.GetComponent<Transform>().position);
                Move(Vector3.zero);
            }
        }
    }

    public void OnFocus() //Called if tails collider.
    {
        HandleTakeDamage();
    }

    private void HandleDoDamage() //Target is the actual player, handle animation for damage.
    {
        // Within 3.3 units the attack flag is set for one second. The player dies only if the
        // Attack state passes 60% of its clip while the player is still within 4 units.
        if(distanceFromPlayer <= 3.3f && !attack) //Start animation.
        {
            PerformAttack();
        }

        if(m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Attack") && attack && !stunned) //Damage.
        {
            if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.6f && !dead && distanceFromPlayer < 4.0f)
            {
                // isPlayerDead keeps PlayerDeath from firing again until the respawn in Update
                // clears it.
                if(!isPlayerDead)
                {
                    isPlayerDead = true;
                    PlayerDeath();
                }
            }
        }
    }

    private void HandleFlash()
    {
        // The enemy's collider bounds must lie inside the player camera's frustum. CanBeSeen also
        // caches thisColl before this method disables it.
        if(CanBeSeen() && !attack && !stunned)
        {
            if(isDebug)
            {
                if(Input.GetKeyUp(KeyCode.S) && distanceFromPlayer < (flashDistance + 0.5f))
                {
                    stunned = true;
                    m_Animator.SetBool("isStunned", stunned);

                    // The collider stays off until UnStun re-enables it after stunnedFor seconds.
                    thisColl.enabled = false;

                    Invoke("UnStun", stunnedFor);
                }
            }
            else if(GameManager.flashing && distanceFromPlayer < (flashDistance + 0.5f))
            {
                Debug.Log("Stun");
                stunned = true;
                m_Animator.SetBool("isStunned", stunned);

                thisColl.enabled = false;

                Invoke("UnStun", stunnedFor);
            }
        }
    }

    /// <summary>
    /// Hits during an attack are ignored. A hit while not stunned only starts a dodge, and a hit
    /// while stunned counts toward damageToDie. Cancelling UnStun keeps a dead enemy's collider
    /// disabled and stunned true.
    /// </summary>
    public void HandleTakeDamage() //Attacked. Either shield or hurt.
    {
        if(isDebug)
        {
            Debug.Log("Take Damage");
        }

        if(!attack)
        {
            if(!tookDamageOnce)
            {
                tookDamageOnce = true;
            }

            if(!stunned) //dodge anim.
            {
                if(!dodge)
                {
                    PerformDodge();
                }
            }
            else if(stunned) //True damage.
            {
                damageReceived++;
                if(damageReceived >= damageToDie) //Enemy death.
                {
                    dead = true;
                    CancelInvoke("UnStun");
                }
            }
        }
    }

    private void UnStun() //Called if waited stunnedFor seconds..
    {
        stunned = false;
        thisColl.enabled = true;

        // Without this flag, hits carry over between stuns, so the fatal count can be split across
        // several flashes.
        if(resetDamageOnUnstun)
        {
            damageReceived = 0;
        }
    }

    private void HandleAnimation() //Do off animator.
    {
        m_Animator.SetBool("isAttacking", attack);
        m_Animator.SetBool("isDodging", dodge);
        m_Animator.SetBool("isStunned", stunned);
        m_Animator.SetBool("isDead", dead);
    }

    /// <summary>
    /// The desired velocity is clamped to length 1, turned into local space and flattened. Turn is
    /// the angle off forward in radians, and forward is the local z part. A target straight to the
    /// right gives x=1 and z=0, so turn is about 1.57 and forward is 0, and the enemy rotates at
    /// the stationary speed.
    /// </summary>
    public void Move(Vector3 move)
    {
        if (move.magnitude > 1f) { move.Normalize(); }

        move = transform.InverseTransformDirection(move);
        move = Vector3.ProjectOnPlane(move, Vector3.up);

        m_TurnAmount = Mathf.Atan2(move.x, move.z);
        m_ForwardAmount = move.z;
        ApplyExtraTurnRotation();

        UpdateAnimator(move);
    }

    private void UpdateAnimator(Vector3 move)
    {
        m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);

        if (move.magnitude > 0f) { m_Animator.speed = m_AnimSpeedMultiplier; }
    }

    private void ApplyExtraTurnRotation()
    {
        // help the character turn faster (this is in addition to root rotation in the animation)
        float turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
        transform.Rotate(0, m_TurnAmount * turnSpeed * Time.deltaTime, 0);
    }

    /// <summary>
    /// Velocity is the root-motion delta divided by deltaTime. The deltaTime check avoids dividing
    /// by zero while the game is paused.
    /// </summary>
    public void OnAnimatorMove()
    {
        // we implement this function to override the default root motion.
        // this allows us to modify the positional speed before it's applied.
        if (Time.deltaTime > 0)
        {
            Vector3 v = (m_Animator.deltaPosition * m_MoveSpeedMultiplier) / Time.deltaTime;

            // we preserve the existing y part of the current velocity.
            v.y = m_Rigidbody.velocity.y;
            m_Rigidbody.velocity = v;
        }
    }

    //Do dmg on enemy.
    private void PerformAttack()
    {
        attack = true;
        // The attack lasts one second; after that, distance can start another.
        Invoke("ResetAttack", 1f);
    }

    private void ResetAttack()
    {
        attack = false;
    }

    //Do on unshielded.
    private void PerformDodge()
    {
        dodge = true;
        // While dodging, further unstunned hits start no new dodge.
        Invoke("ResetDodge", 0.833f);
    }

    private void ResetDodge()
    {
        dodge = false;
    }

    //Attack player anim dmg.
    private void PlayerDeath() //Play animation of death.
    {
        // Control is taken away and the screen fades out; Update finishes the respawn after the
        // fade.
        playerDeathSource.PlayOneShot(playerDeathClip);
        playerObj.SendMessage("HideActuator");
        GameManager.canBeControlled = false;
        FindObjectOfType<vp_FPCamera>().DoBomb(new Vector3 (0.1f, 0, 0.1f), 1f, 2f);
        takeDamageSprite.SetActive(true);
        fadeComp.FadeOut();
    }

    private void EnemyDeath() //Enemy died, do cleanup.
    {
        // The death is saved only in a build, only with a non-empty key, and only if it has not
        // been saved before.
        if(!Application.isEditor && enemyDeathKey != null && enemyDeathKey.Length > 0 && !PlayerPrefs.HasKey(enemyDeathKey))
        {
            GameManager.SaveBool(enemyDeathKey, true);
        }

        // Instead of destroying the object, the Animator is frozen and the renderer and collider
        // are hidden.
        m_Animator.speed = 0;
        deathParticle.SetActive(true);
        enemyRnd.enabled = false;
        coll.enabled = false;
    }

    private bool CanBeSeen()
    {
        if(playerObj.activeSelf)
        {
            if(thisColl == null)
            {
                thisColl = gameObject.GetComponent<Collider>();
            }

            if(thisCam == null)
            {
                // The camera named PlayerCamera is looked up on first use and cached.
                thisCam = GameObject.Find("PlayerCamera").GetComponent<Camera>();
            }

            Plane[] planes = GeometryUtility.CalculateFrustumPlanes(thisCam);

            if (GeometryUtility.TestPlanesAABB(planes, thisColl.bounds))
            {
                return true;
            }
            else return false;
        }
        else return false;
    }

    private void DoOnStun()
    {
        // Random.Range with ints excludes its upper bound, so any clip in the array can play.
        enemySource_Death.PlayOneShot(enemyStunSfx[Random.Range(0, enemyStunSfx.Length)]); //Play random sfx.
    }

    //Footstep stuff.
    private float nextStepTime = 0.5f;
    /// <summary>
    /// Footstep timing: a step plays each time the cycle passes nextStepTime, which then moves 0.5
    /// further ahead.
    /// </summary>
    private float headBobFrequency = 2f;
    private float bobStrideSpeedLengthen = 0.3f;
}
