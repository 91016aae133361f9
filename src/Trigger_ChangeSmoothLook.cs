using UnityEngine;

public class Trigger_ChangeSmoothLook : MonoBehaviour {

	public GameObject smoothLookManager;
	public Transform newLookAt;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Fires only while GameManager.canBeFakeMoved is true. Otherwise the collider stays enabled
	/// and can fire on a later entry.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player" && GameManager.canBeFakeMoved) {
			gameObject.GetComponent<Collider>().enabled = false;

			// The receiver needs a SmoothLookAt method that takes a Vector3.
			smoothLookManager.SendMessage("SmoothLookAt", newLookAt.position);				
		}
	}
}
