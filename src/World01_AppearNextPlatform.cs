/*
 * Reveals the next platform the first time the player enters this trigger. It plays the appear
 * clip and a sound, then enables the platform's colliders halfway through the clip. It can also
 * deactivate this trigger afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class World01_AppearNextPlatform : MonoBehaviour {
	public Animation nextPlatform;
	public AnimationClip appearPlatformClip;

	public GameObject nextPlatformColls;
	public AudioClip appearPlatform;
	public bool deactivateAfterDone;
	private bool done;

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.tag == "Player")//and not others stuff like string tag
        {
			if (done == false)
			{
				StartCoroutine("ShowPlatform");
			}
			
        }
    }

    IEnumerator ShowPlatform()
    {
		// done is set before the first yield, so a second trigger entry in the same frame does not
		// start the sequence again.
		done = true;
		nextPlatform.wrapMode = WrapMode.ClampForever;
		nextPlatform.CrossFade(appearPlatformClip.name);
		nextPlatformColls.GetComponent<AudioSource>().PlayOneShot(appearPlatform);
		// Colliders switch on at half the clip length; for example, a 2-second clip enables them
		// after 1 second.
		yield return new WaitForSeconds(appearPlatformClip.length * 0.5f);

        Collider[] colliders;

		colliders = nextPlatformColls.GetComponents<Collider>();
		colliders[0].enabled = true;
		colliders[1].enabled = true;

		if (deactivateAfterDone == true)
		{
			gameObject.SetActive(false);
		}
	}

}
