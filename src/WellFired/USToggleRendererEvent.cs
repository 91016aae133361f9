/*
 * During play, sets each listed renderer on or off from the matching receiverState entry when the
 * sequencer fires.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("Toggle Renderer")]
	[USequencerEvent("-Custom/Toggle Renderer")]
	[USequencerEventHideDuration]
	public class USToggleRendererEvent : USEventBase
	{
		///<summary>
		///Base Var
		///<summary>
		public Renderer[] receiver;

		/// <summary>
		/// Runs alongside receiver: receiverState[i] sets receiver[i], so it needs at least as many
		/// entries.
		/// </summary>
		public bool[] receiverState;

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying)
                return;

			if(receiver != null)
			{
				for(int i=0; i < receiver.Length; i++)
				{
					receiver[i].enabled = receiverState[i];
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
	}
}
