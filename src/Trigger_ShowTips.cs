using UnityEngine;

/// <summary>
/// Shows the TipsShowScript tip on this same object when the player enters.
/// </summary>
[RequireComponent(typeof(TipsShowScript))]
public class Trigger_ShowTips : MonoBehaviour {
	public bool deactivateOnTrigger = true;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			// With deactivateOnTrigger off, every entry shows the tip again.
			if(deactivateOnTrigger) {
				gameObject.GetComponent<Collider>().enabled = false;
			}
			
			gameObject.GetComponent<TipsShowScript>().ShowTips();
		}
	}
}
