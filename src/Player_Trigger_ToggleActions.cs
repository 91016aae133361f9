/*
 * When an object tagged Player enters, disables this object's collider so the trigger fires once,
 * then copies the three flags into GameManager's run, jump and move switches.
 */
using UnityEngine;

public class Player_Trigger_ToggleActions : MonoBehaviour {
	[Header("Actions")]
	public bool _canRun = true;
	public bool _canJump = true;
	public bool _canBeMoved = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			gameObject.GetComponent<Collider>().enabled = false;
			GameManager.canRun = _canRun;
			GameManager.canJump = _canJump;
			GameManager.canBeMoved = _canBeMoved;
		}
	}
}
