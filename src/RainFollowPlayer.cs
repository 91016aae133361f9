/*
 * Each frame, while control is allowed and canFollow is set, moves this object to the player's
 * position and copies only the player's yaw.
 */
using UnityEngine;

public class RainFollowPlayer : MonoBehaviour {

	public Transform playerTrans;

	[HideInInspector]
	public bool canFollow = true;

	private Transform thisTrans;
	private Vector3 followVector, followRotVector;

	void Start () {
		thisTrans = this.GetComponent<Transform>();
	}

	void Update () {
		if (GameManager.canBeControlled && canFollow)
		{
			followVector.x = playerTrans.position.x;
			followVector.y = playerTrans.position.y;
			followVector.z = playerTrans.position.z;
			
			// Pitch and roll are set to zero, so the object stays upright when the player tilts.
			followRotVector.x = 0;
			followRotVector.y = playerTrans.eulerAngles.y;
			followRotVector.z = 0;
			thisTrans.position = followVector;
			thisTrans.eulerAngles = followRotVector;
		}
	}
}
