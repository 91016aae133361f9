/*
 * Fades targetAudioSource to fadeTo, either on the player's first entry or whenever FadeExternal
 * is called, and optionally after fadeDelay seconds. With fadeBack set, it later fades back to
 * fadeBack_To. With restoreAtPosition also set, the first fade ends by pausing the source at
 * position, and the fade-back restarts it from zero volume.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class Trigger_FadeAudio : MonoBehaviour {
	public AudioSource targetAudioSource;
	public AudioSource otherAudioSource;
	
	public bool fadeWithDelay;
	public float fadeDelay;
	public float fadeTo;
	
	public bool fadeBack;
	public float fadeBack_After;
	public float fadeBack_To;
	
	public bool restoreAtPosition;
	public float position;

	public float fadeIn = 1f;
	public float fadeBack_In = 1f;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			// Disabling the collider stops later entries from starting overlapping fades.
			gameObject.GetComponent<Collider>().enabled = false;
			StartCoroutine("FadeAudio_Coroutine");
		}
	}

	public void FadeExternal() {
		StartCoroutine("FadeAudio_Coroutine");
	}

	IEnumerator FadeAudio_Coroutine() {
		if (fadeWithDelay) {
			yield return new WaitForSeconds (fadeDelay);
		}

		if (restoreAtPosition) {
			targetAudioSource.DOFade(fadeTo, fadeIn).OnComplete(PauseAudio);
		} else {
			targetAudioSource.DOFade(fadeTo, fadeIn);
		}

		if (fadeBack) {
			// This wait is counted from the start of the first fade. If fadeBack_After is shorter
			// than fadeIn, Play runs before PauseAudio does.
			yield return new WaitForSeconds (fadeBack_After);

			if (restoreAtPosition) {
				targetAudioSource.volume = 0f;
				targetAudioSource.Play();
			}

			targetAudioSource.DOFade(fadeBack_To, fadeBack_In);
		}
	}

	void PauseAudio() {
		targetAudioSource.Pause();
		targetAudioSource.time = position;
	}
}
