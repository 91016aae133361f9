/*
 * StartRandom plays a random clip at once and then repeats at a single interval drawn from
 * playSoundEvery. StopRandom cancels all invokes and stops the source.
 */
using UnityEngine;

public class W02_MouseRuntimeVoice : MonoBehaviour {

	[Header( "Source and Clips" )]
	public AudioSource 		mouseSource;
	public AudioClip[] 		mouseClips;
	
	[Header( "Random Stuff" )]
	public Vector2 			playSoundEvery;
	public RangeInt 		test;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void StartRandom () {
		// The interval is drawn once per call: for example, (2, 5) might give 3.2 s between every
		// sound.
		InvokeRepeating( "PlaySound", 0.0f, Random.Range( playSoundEvery.x, playSoundEvery.y ) );
	}
	
	public void StopRandom () {
		CancelInvoke();
		mouseSource.Stop();
	}
	
	void PlaySound () {
		// Integer Range excludes the upper bound, so every index is valid, but mouseClips must not
		// be empty.
		mouseSource.PlayOneShot(mouseClips[Random.Range( 0, mouseClips.Length )] );
	}
}
