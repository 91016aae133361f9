/*
 * Plays one clip through a given source when the sequencer fires, and keeps the event's Duration
 * equal to the clip length every frame. In edit mode it plays only when playInEditor is set and
 * both references exist.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("PlayOneShot Audio")]
	[USequencerEvent("-Custom/PlayOneShot Audio")]
	[USequencerEventHideDuration]
	public class USPlayOneShot : USEventBase
	{
		public bool playInEditor;
		public AudioSource _audioSource;
		public AudioClip audioToPlay;

		///<summary>
		///Run if not running
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying) 
			{
				if(playInEditor)
				{
					if(_audioSource != null && audioToPlay != null)
					{
						_audioSource.PlayOneShot(audioToPlay);
					}
				}

				return;
			}

			_audioSource.PlayOneShot(audioToPlay);
		}

		void Update()
		{
			if(audioToPlay != null)
			{
				this.Duration = audioToPlay.length;
			}
		}

		///<summary>
		///Run on call
		///<summary>
		public override void ProcessEvent(float deltaTime)
		{

		}
	}
}
