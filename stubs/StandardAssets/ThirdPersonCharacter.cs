// Stand-in for Unity Standard Assets' ThirdPersonCharacter (Characters/ThirdPerson), which the
// game's copy declares without a namespace, so src/ names it bare. No animator root motion: Move
// turns the character toward the move and walks it, unless a NavMeshAgent already places it.
using UnityEngine;
using UnityEngine.AI;

public class ThirdPersonCharacter : MonoBehaviour
{
    const float k_TurnSpeed = 360f;   // degrees per second
    const float k_MoveSpeed = 1f;     // units per second at a full move

    /// <summary>Called once a frame with the wanted world-space move (a length up to 1 is a walk
    /// speed fraction; longer is clamped to 1). Zero stands still.</summary>
    public void Move(Vector3 move)
    {
        if (move.magnitude > 1f) move.Normalize();
        Vector3 flat = Vector3.ProjectOnPlane(move, Vector3.up);
        if (flat.sqrMagnitude < 1E-6f) return;
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), k_TurnSpeed * Time.deltaTime);
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        if (agent == null || !agent.isActiveAndEnabled || !agent.updatePosition)
            transform.position += flat * k_MoveSpeed * Time.deltaTime;
    }
}
