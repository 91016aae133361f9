/*
 * Runs a large NavMesh enemy that chases the Player-tagged object, kills it on a timed attack, and
 * can be knocked down and finished off. Each Update steers via Move, pushes isDown/Attack/Dead
 * into the Animator, and checks attack range and cooldown. PlayerDeath and Update together run the
 * fade-out, respawn and fade-in. The object's tag selects the interaction available:
 * "InteractObject_Move" while standing, "InteractObject_Focus_Enemy" while down, "Untagged" while
 * falling or dead. Interact_Focus kills the enemy through MonsterDeath, but only while it is down.
 * FixedUpdate plays footsteps from agent speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Yume_BigEnemy_AI : MonoBehaviour
{
    [Header("Animation Stuff")] public Animator m_Animator;
    [Header("Player Stuff")] public Vector3 playerRespawnPos;
    public GameObject playerObj;
    public GameObject takeDamageSprite;
    [Header("Enemy Death Stuff")] public GameObject takeDamageParticle;
    public GameObject goDownParticle;
    public GameObject deathParticle;
    public Renderer enemyRnd;
    public Renderer enemyRnd_Move;
    [Header("Audio Sources")] public AudioSource playerDeathSource;
    public AudioSource enemySource_Foot;
    public AudioSource enemySource_Death;
    public AudioSource enemySource_Fall;
    [Header("Audio Clips")] public AudioClip[] enemyFootsteps;
    public AudioClip enemyDeathClip;
    public AudioClip enemyFallClip;
    public AudioClip playerDeathClip;

    private Transform target;
    private Rigidbody m_Rigidbody;

    private const float k_Half = 0.5f;
    private float m_TurnAmount;
    private float m_ForwardAmount;

    private float m_CapsuleHeight;
    private Vector3 m_CapsuleCenter;

    private bool isWalking;
    private bool isAttacking;
    private bool isDying;
    private bool canAttack;
    private bool isDown;
    private bool goUp;
    private bool isDead;
    private bool isFar;
    private bool canMove;

    private int currentPos;

    /// <summary>
    /// charged latches once focus has been held for chargeIn seconds; chargingTime accumulates that
    /// hold.
    /// </summary>
    private bool charged;
    private float chargingTime;

    FPH_FadeCamera fadeObj;

    [Header("Movement Stuff")] public float m_MovingTurnSpeed = 360;
    public float m_StationaryTurnSpeed = 180;
    public float m_AnimSpeedMultiplier = 1f;

    [Header("Enemy Attack & Player Take Damage")] public float attackEvery = 3.0f;
    public float maxDistance = 15f;
    public float attackDistance = 15f;

    [Header("Enemy Go Up")] public float goUpAfter = 7f;
    public float chargeIn = 1.5f;

    // FOOTSTEP STUFF
    private float nextStepTime = 0.5f;
    private float headBobFrequency = 2f;
    private float bobStrideSpeedLengthen = 0.3f;
    private float footstepCycle = 0f;
    private bool isMoving;
    /// <summary>
    /// Set true 4.5 s into the death sequence so other components can read that the enemy is gone.
    /// </summary>
    [HideInInspector] public bool _isPublicDead;

    public NavMeshAgent agent { get; private set; }

    void Start()
    {
        fadeObj = gameObject.GetComponent<FPH_FadeCamera>();
        // Alpha starts at 0 so the respawn check in Update, which waits for alpha 1, does not fire
        // before a death.
        fadeObj.alpha = 0f;

        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        agent = GetComponent<NavMeshAgent>();
        // The agent only moves the position; rotation comes from ApplyExtraTurnRotation.
        agent.updateRotation = false;
        agent.updatePosition = true;

        isDying = false;
        isMoving = false;

        // canAttack stays false for the first 2 s after start.
        StartCoroutine(InitAttack());

        tag = "InteractObject_Move";

        // An object tagged "Player" must exist, otherwise GetComponent is called on null.
        SetTarget();
    }

    void Update()
    {
        if (!isDead)
        {
            if (canMove && currentPos == 0)
            {
            }

            if (target != null && !isDown && !isAttacking && !isDead)
            {
                // Beyond maxDistance the enemy holds position and isFar blocks attacks.
                if (Vector3.Distance(transform.position, target.transform.position) > maxDistance)
                {
                    agent.SetDestination(transform.position);
                    Move(Vector3.zero);
                    isFar = true;
                }
                else
                {
                    agent.SetDestination(target.position);
                    Move(agent.desiredVelocity);
                    isFar = false;
                }
            }
            else
            {
                // The enemy stands still while down, attacking, or without a target.
                Move(Vector3.zero);

                agent.SetDestination(transform.position);
            }

            if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Attack") && isAttacking)
            {
                // At the end of the Attack state the target is refreshed and isAttacking cleared,
                // which lets movement resume.
                if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99)
                {
                    SetTarget();

                    isAttacking = false;
                }

                // The hit lands after 80% of the clip, only if the player is still within
                // attackDistance + 0.2. isDying prevents a second kill.
                if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f && !isDying &&
                    Vector3.Distance(transform.position, target.transform.position) <= attackDistance + 0.2f)
                {
                    isDying = true;
                    PlayerDeath();
                }
            }

            m_Animator.SetBool("isDown", isDown);
            m_Animator.SetBool("Attack", isAttacking);

            // "Down" damps toward 1 over about 1 s while down, and toward -1 once goUp is set.
            // Falling below -0.9 ends the down state and restores the move tag.
            if (isDown)
            {
                if (goUp)
                {
                    m_Animator.SetFloat("Down", -1f, 0.5f, Time.deltaTime);
                }
                else
                {
                    m_Animator.SetFloat("Down", 1f, 1f, Time.deltaTime);
                    // This also replaces the "Untagged" tag that GoDown sets, from the first
                    // Update after the fall.
                    tag = "InteractObject_Focus_Enemy";
                }

                if (m_Animator.GetFloat("Down") < -0.9f)
                {
                    isDown = false;
                    goUp = false;

                    tag = "InteractObject_Move";
                }
            }

            // The attack needs range (attackDistance + 0.1, e.g. 15.1 for 15), the cooldown flag,
            // and a nearby player.
            if (Vector3.Distance(transform.position, target.transform.position) <= attackDistance + 0.1f && canAttack &&
                !isFar)
            {
                // Attack Here
                PerformAttack();
            }

            // isMoving gates the footstep logic in FixedUpdate.
            if (agent.velocity != Vector3.zero)
            {
                isMoving = true;
            }
            else
            {
                isMoving = false;
            }
        }

        // This sits outside the isDead block so the Dead parameter still reaches the animator
        // after death.
        m_Animator.SetBool("Dead", isDead);

        // The highlighter is enabled only while the move tag is set.
        if (tag != "InteractObject_Move")
        {
            gameObject.GetComponent<InteractObjectHighlighter>().StopHighlight();
            gameObject.GetComponent<InteractObjectHighlighter>().enabled = false;
        }
        else
        {
            gameObject.GetComponent<InteractObjectHighlighter>().enabled = true;
        }

        // PlayerDeath fades out; once alpha reaches 1, the player is moved to playerRespawnPos,
        // the view fades in and control returns. Clearing isDying lets a later attack kill again.
        if (isDying && fadeObj.alpha == 1f)
        {
            takeDamageSprite.SetActive(false);
            isDying = false;

            playerObj.transform.position = playerRespawnPos;

            fadeObj.FadeIn();
            GameManager.canBeControlled = true;
        }
    }

    void FixedUpdate()
    {
        if (isMoving)
        {
            // Example: speed 3 gives 1 + 3·0.3 = 1.9, so the cycle grows about 0.79·dt, one step
            // per 0.5, roughly every 0.63 s.
            float speed = new Vector3(agent.velocity.x, 0, agent.velocity.z).magnitude;
            float headSpeedWithLengthen = 1f + speed * bobStrideSpeedLengthen;
            footstepCycle += (speed / headSpeedWithLengthen) * (Time.deltaTime / headBobFrequency);

            if (footstepCycle > nextStepTime)
            {
                nextStepTime = footstepCycle + 0.5f;

                // Index 0 holds the last clip played, so starting the range at 1 avoids repeating
                // it; the swap below then moves the new clip into slot 0.
                int clipIndex = Random.Range(1, enemyFootsteps.Length);
                enemySource_Foot.clip = enemyFootsteps[clipIndex];
                enemySource_Foot.Play();

                // MOVE THE PLAYED CLIP TOFIRST POSITION IN ARRAY
                enemyFootsteps[clipIndex] = enemyFootsteps[0];
                enemyFootsteps[0] = enemySource_Foot.clip;
            }
        }
    }

    public void SetTarget()
    {
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    public void Move(Vector3 move)
    {
        if (move.magnitude > 1f) move.Normalize();
        move = transform.InverseTransformDirection(move);
        // Projection onto the horizontal plane drops vertical components of the agent velocity.
        move = Vector3.ProjectOnPlane(move, Vector3.up);
        m_TurnAmount = Mathf.Atan2(move.x, move.z);
        m_ForwardAmount = move.z;

        ApplyExtraTurnRotation();

        // send input and other state parameters to the animator
        UpdateAnimator(move);
    }

    void UpdateAnimator(Vector3 move)
    {
        m_Animator.SetFloat("WalkAmount", m_ForwardAmount, 0.1f, Time.deltaTime);

        // Animator speed is only assigned while moving, so it keeps its last value when stopped.
        if (move.magnitude > 0)
        {
            m_Animator.speed = m_AnimSpeedMultiplier;
        }
    }

    void ApplyExtraTurnRotation()
    {
        // help the character turn faster (this is in addition to root rotation in the animation)
        float turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
        // A quarter turn (π/2 rad) standing still rotates at 1.571·180, about 283 degrees per
        // second.
        transform.Rotate(0, m_TurnAmount * turnSpeed * Time.deltaTime, 0);
    }

    /// <summary>
    /// isAttacking is cleared by Update at the end of the clip; canAttack returns after attackEvery
    /// seconds. With 3 s, the next attack comes no sooner than 3 s after this one.
    /// </summary>
    void PerformAttack()
    {
        if (!isAttacking)
        {
            isAttacking = true;
            canAttack = false;
            StartCoroutine(ResetAttack());
        }
    }

    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(attackEvery);
        canAttack = true;
    }

    IEnumerator InitAttack()
    {
        yield return new WaitForSeconds(2f);
        canAttack = true;
    }

    /// <summary>
    /// Does nothing if already down. It plays the fall sound, starts the dust particle, and
    /// schedules GoUp after goUpAfter seconds.
    /// </summary>
    void GoDown()
    {
        if (!isDown)
        {
            // FALL SOUND
            enemySource_Fall.PlayOneShot(enemyFallClip);

            tag = "Untagged";

            StartCoroutine(GoDownParticle_Coroutine());
            StartCoroutine(GoUpCoroutine());

            isDown = true;
        }
    }

    IEnumerator GoDownParticle_Coroutine()
    {
        yield return new WaitForSeconds(0.4f);

        goDownParticle.SetActive(true);
        goDownParticle.GetComponent<ParticleSystem>().Play();
        // The particle plays for its configured duration, then is stopped and hidden.
        yield return new WaitForSeconds(goDownParticle.GetComponent<ParticleSystem>().duration);
        goDownParticle.GetComponent<ParticleSystem>().Stop();
        goDownParticle.SetActive(false);
    }

    IEnumerator GoUpCoroutine()
    {
        yield return new WaitForSeconds(goUpAfter);
        GoUp();
    }

    /// <summary>
    /// Acts only if still down. goUp makes Update damp "Down" toward -1, which ends the down state.
    /// </summary>
    void GoUp()
    {
        if (isDown)
        {
            SetTarget();
            currentPos = 0;
            goUp = true;
        }
    }

    /// <summary>
    /// Acts only while down and not dead. isDead stops all movement and attack logic in Update.
    /// </summary>
    void MonsterDeath()
    {
        if (!isDead && isDown)
        {
            // DEATH SOUND
            enemySource_Death.PlayOneShot(enemyDeathClip);

            isDead = true;

            tag = "Untagged";
            takeDamageParticle.SetActive(false);

            StartCoroutine(MonsterDeath_Coroutine());
        }
    }

    /// <summary>
    /// Timeline: 4.5 s particle and public flag, 4.8 s renderers and collider off, then
    /// deactivation at the death clip length plus 0.1 s; a 6 s clip gives 4.5 + 0.3 + 1.3 = 6.1 s.
    /// </summary>
    IEnumerator MonsterDeath_Coroutine()
    {
        yield return new WaitForSeconds(4.5f);

        deathParticle.SetActive(true);

        _isPublicDead = true;


        yield return new WaitForSeconds(0.3f);

        enemyRnd.enabled = false;
        enemyRnd_Move.enabled = false;

        GetComponent<Collider>().enabled = false;

        yield return new WaitForSeconds(enemyDeathClip.length - 4.7f);

        gameObject.SetActive(false);
    }

    public void Interact_Move()
    {
        canMove = true;

        if (currentPos == 0)
        {
        }
    }

    public void Interact_StopMove()
    {
        canMove = false;
    }

    /// <summary>
    /// Control is locked and the view fades out; Update performs the respawn when the fade
    /// completes.
    /// </summary>
    void PlayerDeath()
    {
        playerDeathSource.PlayOneShot(playerDeathClip);

        GameManager.canBeControlled = false;
        FindObjectOfType<vp_FPCamera>().DoBomb(new Vector3(0.1f, 0f, 0.1f), 1f, 2f);

        takeDamageSprite.SetActive(true);
        fadeObj.FadeOut();
    }

    /// <summary>
    /// Called each frame while focused, adding deltaTime; with chargeIn 1.5 at 60 fps this takes
    /// about 90 calls. After that, charged stays true and MonsterDeath is tried once.
    /// </summary>
    public void Interact_Focus()
    {
        if (!charged)
        {
            if (chargingTime < chargeIn)
            {
                chargingTime += Time.deltaTime;

                takeDamageParticle.SetActive(true);
            }
            else if (chargingTime >= chargeIn)
            {
                charged = true;
                MonsterDeath();
            }
        }
    }

    /// <summary>
    /// Unless already charged, releasing focus resets progress and hides the damage particle.
    /// </summary>
    public void Interact_StopFocus()
    {
        if (!charged)
        {
            charged = false;
            chargingTime = 0;

            takeDamageParticle.SetActive(false);
        }
    }
}
