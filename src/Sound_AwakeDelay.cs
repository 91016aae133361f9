/*
 * Sets the required AudioSource's loop flag at once, then starts playback delay seconds later from
 * a Start coroutine.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Sound_AwakeDelay : MonoBehaviour {
	public bool loop;
	public float delay = 1f;

	IEnumerator Start () {
		AudioSource _source = GetComponent<AudioSource> ();
		_source.loop = loop;

		yield return new WaitForSeconds (delay);

		_source.Play ();
	}
}
