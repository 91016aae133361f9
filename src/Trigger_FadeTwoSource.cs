using UnityEngine;

using DG.Tweening;

public class Trigger_FadeTwoSource : MonoBehaviour {
	public AudioSource sourceToFadeOut;
	[Space]
	public AudioSource sourceToFadeIn;

	public float fadeTo;
	public float fadeOutIn = 0.5f;
	public float fadeIn = 0.5f;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both fades start at once with their own durations, and the collider stays enabled so every
	/// entry repeats them.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			sourceToFadeOut.DOFade(0f, fadeOutIn);
			sourceToFadeIn.DOFade(fadeTo, fadeIn);
		}
	}
}
