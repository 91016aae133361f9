/*
 * The first time an object tagged Player enters, plays clip once through source and disables this
 * collider so the trigger cannot repeat.
 */
using UnityEngine;

public class Trigger_PlayAudio : MonoBehaviour {
	public AudioSource source;
	public AudioClip clip;

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			GetComponent<Collider>().enabled = false;
			source.PlayOneShot(clip);
		}
	}
}
