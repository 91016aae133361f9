/*
 * During play, copies enable into FPH_PlayerRay's static showPointer flag when the sequencer
 * fires; editor scrubbing leaves it unchanged.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("Toggle Pointer")]
	[USequencerEvent("-Custom/Toggle Pointer")]
	[USequencerEventHideDuration]
	public class USTogglePointer : USEventBase
	{
		public bool enable;

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying)
                return;

			FPH_PlayerRay.showPointer = enable;
		}

		///<summary>
		///Process Event
		///<summary>
		public override void ProcessEvent(float deltaTime)
		{
			//empty
		}
	}
}
