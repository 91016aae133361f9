/*
 * Runs in edit mode to set the sequencer's playback rate to 0.5 while editing and 1 in play mode.
 * It writes the rate only once each time the mode changes.
 */
using UnityEngine;

[RequireComponent (typeof(WellFired.USSequencer))]
[ExecuteInEditMode]
public class SetPlaybackRateEditor : MonoBehaviour {

	private bool doneEdit, donePlay;

	void Update () {
		if (Application.isPlaying)
		{
			// Each branch resets the other branch's flag, so the rate is rewritten once whenever
			// the mode flips.
			if (!donePlay)
			{
				donePlay = true;
				doneEdit = false;
				this.GetComponent<WellFired.USSequencer>().PlaybackRate = 1f;
			}

		}
		else
		{
			if (!doneEdit)
			{
				donePlay = false;
				doneEdit = true;
				this.GetComponent<WellFired.USSequencer>().PlaybackRate = 0.5f;
			}
		}
	}
}
