/*
 * Keeps objToToggle active while the triggerToCollideWith object is inside this trigger, and
 * deactivates it when that object leaves. Other colliders are ignored.
 */
using UnityEngine;

public class Trigger_ToggleOnTrigger : MonoBehaviour {
	[Header("Other Object")]
	public GameObject triggerToCollideWith;
	
	[Header("Object To Activate")]
	public GameObject objToToggle;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject == triggerToCollideWith) {
			objToToggle.SetActive(true);
		}
	}

	/// <summary>
	/// Setting the object active on every stay callback turns it back on if something else
	/// deactivates it while the watched object is still inside.
	/// </summary>
	void OnTriggerStay(Collider col) {
		if(col.gameObject == triggerToCollideWith) {
			objToToggle.SetActive(true);
		}
	}

	void OnTriggerExit(Collider col) {
		if(col.gameObject == triggerToCollideWith) {
			objToToggle.SetActive(false);
		}
	}
}
