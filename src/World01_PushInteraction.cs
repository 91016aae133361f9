/*
 * Interact takes control from the player, removes the highlight and plays the push sequence. After
 * StartLoop runs, the push object loops its idle clip and pressing E starts the push. The push
 * sound plays one second in, and halfway through the push clip the fall sequence replaces this
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WellFired;

public class World01_PushInteraction : MonoBehaviour {
	public USSequencer sequence;
	public GameObject thisSequenceObj;
	public GameObject otherSequenceObj;
	public GameObject playerObj;

	public Animation pushObj;
	public AnimationClip idleAnimation;
	public AnimationClip pushAnimation;

	public AudioClip inPlaceClip;
	public AudioClip pushClip;

	private bool canPush;

	void Start () {
		
	}
	
	void Update () {
		// GoPush clears canPush before its first yield, so a repeated key press cannot start a
		// second push.
		if (canPush == true)
		{
			if (Input.GetKeyDown(KeyCode.E))
			{
				StartCoroutine("GoPush");
			}
		}
	}

	public void Interact()
	{
		GameManager.canBeControlled = false;
		if (GetComponent<InteractObjectHighlighter>() != null)
		{
			GetComponent<InteractObjectHighlighter>().DestroyHighlight();
		}
		sequence.Play();
	}

	public void StartLoop()
    {
		pushObj.wrapMode = WrapMode.Loop;
		pushObj.CrossFade(idleAnimation.name);
		canPush = true;
	}

	IEnumerator GoPush()
    {
		canPush = false;
		pushObj.wrapMode = WrapMode.Default;
		pushObj.CrossFade(pushAnimation.name);
		yield return new WaitForSeconds(1.0f);
		gameObject.GetComponent<AudioSource>().PlayOneShot(pushClip);
		yield return new WaitForSeconds(pushAnimation.length * 0.5f);

		PlayFallSequence();
	}

	public void PlayFallSequence()
    {
		// The fall sequence is activated before this sequence is stopped and its object and the
		// player object are hidden.
		otherSequenceObj.SetActive(true);
		sequence.Stop();
		thisSequenceObj.SetActive(false);
		playerObj.SetActive(false);
	}
}
