/*
 * Triggers a dialog on an FPH_ObserveObject when the sequencer fires. During play it calls
 * Observe. In editor preview it plays the receiver's dialog clip on its cutscene source. Duration
 * follows the receiver's secToOserve every frame.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("Show Dialog")]
	[USequencerEvent("-Custom/Show Dialog")]
	[USequencerEventHideDuration]
	public class USShowDialogEvent : USEventBase
	{
		///<summary>
		///Base Var
		///<summary>
		public FPH_ObserveObject receiver;

		///<summary>
		///Option Var
		///<summary>
		[Header("Dialog Object")]
		public bool canObserve = true;

		public void Update()
		{
			if(receiver != null)
			{
				this.Duration = receiver.secToOserve;
			}
		}

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			// A missing receiver and canObserve set to false both end in the same warning.
			if(receiver && canObserve)
			{
                //Runtime
				if(Application.isPlaying)
                    receiver.Observe();
                //Preview
                else
                {
                    receiver.audioSource_Cutscene.PlayOneShot(receiver.dialogAudioClip);
                }
			}

			else
				Debug.LogWarning("No receiver");
		}

		///<summary>
		///Process Event
		///<summary>
		public override void ProcessEvent(float deltaTime)
		{
			//empty
		}

        public override void StopEvent()
        {
            // Only preview audio is stopped; at runtime StopEvent does nothing.
            if(!Application.isPlaying)
            {
                if(receiver != null && receiver.audioSource_Cutscene != null)
                {
                    receiver.audioSource_Cutscene.Stop();
                }
            }
        }
	}
}
