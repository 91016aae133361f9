/*
 * Keeps this object's collider enabled only while GameManager.moving is true, and checks this
 * every physics step.
 */
using UnityEngine;

[RequireComponent (typeof(Collider))]
public class MoveCollider : MonoBehaviour {

	private Collider thisColl;

	void Start () {
		if (thisColl == null)
		{
			thisColl = this.GetComponent<Collider>();
		}
	}

	void FixedUpdate () {
		// Writes enabled only when it differs from the wanted state.
		if (GameManager.moving && !thisColl.enabled)
		{
			thisColl.enabled = true;
		}
		else if (!GameManager.moving && thisColl.enabled)
		{
			thisColl.enabled = false;
		}
	}
}
