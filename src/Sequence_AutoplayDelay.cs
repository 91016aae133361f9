/*
 * Uses Invoke to start the assigned USSequencer delay seconds after this component's Start.
 */
using UnityEngine;

using WellFired;

public class Sequence_AutoplayDelay : MonoBehaviour {
	public USSequencer sequence;
	public float delay = 1f;

	// Use this for initialization
	void Start () {
		Invoke ("AutoPlayDelay", delay);
	}

	void AutoPlayDelay() {
		sequence.Play ();
	}
}
