using UnityEngine;

/// <summary>
/// Needs an FPH_ObserveObject on this object, because the trigger hands off to its Observe().
/// </summary>
[RequireComponent(typeof(AudioSource), typeof(FPH_ObserveObject))]
public class ObserveOnTrigger : MonoBehaviour {
	public bool deactivateOnTrigger;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			// Only the first Collider found is disabled. Any other colliders on this object can
			// still fire.
			if(deactivateOnTrigger) {
				gameObject.GetComponent<Collider>().enabled = false;
			}
			gameObject.GetComponent<FPH_ObserveObject>().Observe();
		}
	}
}
