/*
 * Turns off its own collider the first time an object tagged Player enters, so it reacts only
 * once.
 */
using UnityEngine;

public class W03P05_BossShowTrigger : MonoBehaviour {

	public W03P05_BossAI bossAi;
	
	void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player"){
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}
}
