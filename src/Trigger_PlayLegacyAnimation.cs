/*
 * When an object tagged Player enters, cross-fades animationObj to animationClip using _wrapMode.
 * Depending on the flags, it also plays a one-shot clip now or later, fades _audioSource
 * (optionally fading it back), activates a sequence object after a delay, sends a message, and
 * sets objects active or inactive. The delayed steps run as coroutines, and everything else
 * happens in the frame of the entry.
 */
using UnityEngine;

using System.Collections;

using DG.Tweening;

public class Trigger_PlayLegacyAnimation : MonoBehaviour {
	public Animation animationObj;
	public AnimationClip animationClip;
	
	[Header("Objects")]
	public bool switchObjects;
	public GameObject[] objs;
	/// <summary>
	/// Each flag is read by the same index as objs, so this array needs at least as many entries.
	/// </summary>
	public bool[] objState;

	[Header("Audio Stuff")]
	public bool playAudio;
	public bool delayAudio;
	public float audioDelay;
	public AudioSource _audioSource;
	public AudioClip audioToPlay;
	
	public bool fadeAudio;
	/// <summary>
	/// y is the volume faded to; x is the volume restored after restoreAfter seconds.
	/// </summary>
	public Vector2 fromTo;
	public float fadeTime;
	public bool restoreAudio;
	public float restoreAfter;
	
	[Header("Monolog Sequence")]
	public bool playMonologSequence;
	public float activateAfter;
	public GameObject sequenceToPlay;

	[Header("Send Message")]
	public bool sendMessage;
	public string messageToSend;
	public GameObject sendMessageTo;

	[Header("Deactivation")]
	public bool deactivateOnTrigger = true;
	
	[Header("Animation Stuff")]
	public WrapMode _wrapMode = WrapMode.ClampForever;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			if(deactivateOnTrigger) {
				// Every collider on the object is disabled, not just one, so a trigger built from
				// several colliders still fires once.
				Collider[] _cols = gameObject.GetComponents<Collider>();
				
				for(int i=0; i<_cols.Length; i++) {
					_cols[i].enabled = false;
				}
			}

			if(playAudio) {
				if (delayAudio) {
					StartCoroutine("PlayAudioDelay");
				} else {
					_audioSource.PlayOneShot(audioToPlay);
				}
			}
			
			animationObj.wrapMode = _wrapMode;
			// CrossFade takes the clip's name, so the clip must already be added to animationObj
			// under that name.
			animationObj.CrossFade(animationClip.name);
			
			if(fadeAudio) {
				if (!restoreAudio) {
					_audioSource.DOFade(fromTo.y, fadeTime);
				} else {
					StartCoroutine("FadeAndRestore");
				}
			}
			
			if(playMonologSequence) {
				StartCoroutine("PlaySequenceWithDelay");
			}

			if(sendMessage) {
				sendMessageTo.SendMessage(messageToSend);
			}

			if(switchObjects) {
				for(int i=0; i<objs.Length; i++) {
					objs[i].SetActive(objState[i]);
				}
			}
		}
	}
	
	IEnumerator PlayAudioDelay() {
		yield return new WaitForSeconds(audioDelay);
		
		_audioSource.PlayOneShot(audioToPlay);
	}
	
	IEnumerator PlaySequenceWithDelay() {
		yield return new WaitForSeconds(activateAfter);
		
		sequenceToPlay.SetActive(true);
	}
	
	IEnumerator FadeAndRestore() {
		_audioSource.DOFade(fromTo.y, fadeTime);
		
		// restoreAfter is counted from the start of the first fade, and both fades use the same
		// fadeTime.
		yield return new WaitForSeconds(restoreAfter);
		
		_audioSource.DOFade(fromTo.x, fadeTime);
	}
}
