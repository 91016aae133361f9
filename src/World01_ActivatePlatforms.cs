/*
 * Loops an ambient clip from Start. Interact stops the loop, plays the activation sound and
 * animation, and enables the platform's colliders. After half a second it plays the platform's
 * "InPosition" animation and its appear sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WellFired;

public class World01_ActivatePlatforms : MonoBehaviour {
	public Animation platform01Animation;
	public GameObject platform01Coll;
	public AudioClip appearPlatform;
	public AudioSource thisAudioSource;
	public AudioClip loopAudioClip;
    public AudioClip activateAudioClip;

    void Start () {
		thisAudioSource.clip = loopAudioClip;
		thisAudioSource.loop = true;
		thisAudioSource.Play();
	}
	
	void Update () {
		
	}

	public void Interact()
    {
		thisAudioSource.Stop();
		thisAudioSource.PlayOneShot(activateAudioClip);
		gameObject.GetComponent<Animation>().wrapMode = WrapMode.Default;
		gameObject.GetComponent<Animation>().CrossFade("Activate");

		Collider[] platform01Colliders;

		// This needs at least two colliders on platform01Coll, and only the first two are enabled.
		platform01Colliders = platform01Coll.GetComponents<Collider>();
		platform01Colliders[0].enabled = true;
		platform01Colliders[1].enabled = true;

		StartCoroutine("StartCutscene");
	}

    IEnumerator StartCutscene()
    {
		// The half-second wait lets the activation animation begin before the platform moves into
		// place.
		yield return new WaitForSeconds(0.5f);
		platform01Animation.wrapMode = WrapMode.Default;
		platform01Animation.CrossFade("InPosition");
		platform01Coll.GetComponent<AudioSource>().PlayOneShot(appearPlatform);

	}

   

}
