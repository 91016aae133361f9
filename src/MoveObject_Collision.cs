/*
 * Removes the InteractObject_Move tag while a Player-tagged collider overlaps this trigger, and
 * restores the tag on exit.
 */
using UnityEngine;

public class MoveObject_Collision : MonoBehaviour {

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player")
		{
			this.gameObject.tag = "Untagged";
		}
	}
	
	void OnTriggerStay (Collider col) {
		// Repeats on every stay callback, so the tag stays cleared for the whole overlap.
		if (col.gameObject.tag == "Player")
		{
			this.gameObject.tag = "Untagged";
		}
	}
	
	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Player")
		{
			this.gameObject.tag = "InteractObject_Move";
		}
	}
}
