/*
 * Sequencer event that plays the chosen clip from mouseVoices on mouseVoiceSource and sets the
 * event's duration to that clip's length.
 */
using UnityEngine;
using WellFired;

[USequencerFriendlyName( "PlayMouseVoice" )]
[USequencerEvent( "-Custom_W02/Play Mouse Voice" )]
[USequencerEventHideDuration]
public class W02_MouseRandomVoice : USEventBase {
	[Space]
	public bool playOnEditor;
	[Space]
	public int 				soundToPlay;
	[Space]
	public AudioSource 		mouseVoiceSource;
	public AudioClip[]		mouseVoices;

	void Update () {
		// soundToPlay must be a valid index into mouseVoices; Duration tracks the clip's length
		// every frame.
		base.Duration = mouseVoices[soundToPlay].length;
	}

	public override void FireEvent() {
		// In edit mode the event plays nothing unless playOnEditor is set.
		if ( !Application.isPlaying && !playOnEditor ) {
			return;
		}
		else {
			if ( Application.isPlaying && playOnEditor ) {
				mouseVoiceSource.PlayOneShot( mouseVoices[ soundToPlay ] );
			}
		}
		mouseVoiceSource.PlayOneShot( mouseVoices[ soundToPlay ] );
	}

	public override void ProcessEvent(float deltaTime) {
	}

}
