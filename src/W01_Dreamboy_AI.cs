/*
 * Drives a character along a NavMesh path toward a target while the animator's root motion
 * supplies the actual movement speed. Update feeds the agent's desired velocity into Move, which
 * turns it into a turn amount and a forward amount. The forward amount goes to the animator, and
 * OnAnimatorMove converts the animation's root displacement into Rigidbody velocity.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Animator))]
public class W01_Dreamboy_AI : MonoBehaviour
{
    public Transform target;
    public NavMeshAgent agent { get; private set; }
    private Rigidbody m_Rigidbody;
    private Animator m_Animator;
    private bool m_IsGrounded;
    private float m_TurnAmount;
    private float m_ForwardAmount;
    private Vector3 m_GroundNormal;
    public float m_MovingTurnSpeed = 360f;
    public float m_StationaryTurnSpeed = 180f;
    [Range(1f, 4f)] public float m_GravityMultiplier = 2f;
    public float m_RunCycleLegOffset = 0.2f;
    public float m_MoveSpeedMultiplier = 1f;
    public float m_GroundCheckDistance = 0.1f;

    void Start()
    {
        m_IsGrounded = true;
        m_Animator = GetComponent<Animator>();
        m_Rigidbody = GetComponent<Rigidbody>();
        agent = GetComponentInChildren<NavMeshAgent>();

        // Frozen rotation stops physics from tipping the body; turning is done only in
        // ApplyExtraTurnRotation.
        m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

        // The agent must not rotate the transform, because Move computes turning from local
        // directions.
        agent.updateRotation = false;
        agent.updatePosition = true;
    }

    void Update()
    {
        if (target != null)
            agent.SetDestination(target.position);

        // The character stops once it is within the agent's stopping distance, by passing a zero
        // vector.
        if (agent.remainingDistance > agent.stoppingDistance)
            Move(agent.desiredVelocity);
        else
            Move(Vector3.zero);
    }

    public void Move(Vector3 move)
    {
        if (move.magnitude > 1f) move.Normalize();
        move = transform.InverseTransformDirection(move);
        move = Vector3.ProjectOnPlane(move, m_GroundNormal);
        // This is an angle in radians; a target directly to the right gives local (1,0,0), so
        // atan2(1,0) = π/2.
        m_TurnAmount = Mathf.Atan2(move.x, move.z);
        m_ForwardAmount = move.z;

        ApplyExtraTurnRotation();

        UpdateAnimator(move);
    }

    void UpdateAnimator(Vector3 move)
    {
        m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);

        float runCycle = Mathf.Repeat(
                             m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime + m_RunCycleLegOffset, 1);
    }

    void ApplyExtraTurnRotation()
    {
        // A forward amount of 0.5 gives Lerp(180, 360, 0.5) = 270 degrees per second per radian of
        // turn.
        float turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
        transform.Rotate(0, m_TurnAmount * turnSpeed * Time.deltaTime, 0);
    }

    public void OnAnimatorMove()
    {
        // The deltaTime check avoids dividing by zero while time is paused.
        if (m_IsGrounded && Time.deltaTime > 0)
        {
            // The root motion is converted into a velocity, e.g. 0.02 m over 0.016 s with
            // multiplier 1 gives 1.25 m/s.
            Vector3 v = (m_Animator.deltaPosition * m_MoveSpeedMultiplier) / Time.deltaTime;

            // Vertical velocity is kept from the Rigidbody so gravity and falling are not
            // overwritten by the animation.
            v.y = m_Rigidbody.velocity.y;
            m_Rigidbody.velocity = v;
        }
    }

    public void SetTarget(Transform target)
    {
        this.target = target;
    }
}
