using UnityEngine;
using System.Collections;

/// <summary>
/// Replaces whatever clip the AudioSource holds. The AudioSource has to be added by hand.
/// </summary>
public class PlayAudioAfterSeconds : MonoBehaviour {
	public AudioClip clipToPlay;
	public float playAfter;
	
	// Use this for initialization
	void Start () {
		// Started by name, so renaming StartAudioAfter breaks it without a compile error.
		StartCoroutine ("StartAudioAfter");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator StartAudioAfter() {
		yield return new WaitForSeconds (playAfter);
		gameObject.GetComponent<AudioSource> ().clip = clipToPlay;
		gameObject.GetComponent<AudioSource> ().Play ();
	}
}
