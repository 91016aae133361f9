using UnityEngine;
using UnityEngine.AI;

public class AICharacterControl : MonoBehaviour
{
	public NavMeshAgent agent { get; private set; } // the navmesh agent required for the path finding
	public ThirdPersonCharacter character { get; private set; } // the character we are controlling
	public Transform target;
	// target to aim for

	private void Start()
	{
		// get the components on the object we need
		agent = GetComponentInChildren<NavMeshAgent>();

		character = GetComponent<ThirdPersonCharacter>();

		// The agent only plans the path. Turning is left to ThirdPersonCharacter, which gets
		// desiredVelocity every frame.
		agent.updateRotation = false;
		agent.updatePosition = true;
	}


	private void Update()
	{
		// Without a target, or once within the agent's stopping distance of it, Move(zero) brings
		// the character to a stop instead of leaving the last motion running.
		if (target != null)
		{
			agent.SetDestination(target.position);
			character.Move(agent.remainingDistance > agent.stoppingDistance ? agent.desiredVelocity : Vector3.zero);
		}
		else
			character.Move(Vector3.zero);
	}

	public void SetTarget(Transform target)
	{
		this.target = target;
	}
}
