using UnityEngine;

namespace WellFired
{
	/// <summary>
	/// Activates or deactivates every object in the list at play time.
	/// </summary>
	[USequencerFriendlyName("Toggle Other Object")]
	[USequencerEvent("-Custom/Toggle Other Object")]
	[USequencerEventHideDuration]
	public class USToggleOtherObjectEvent : USEventBase
	{
		///<summary>
		///Base Var
		///<summary>
		public GameObject[] receiver;
		public bool useCustomName;
		public string customName = System.String.Empty;

		///<summary>
		///Option Var
		///<summary>
		public bool active = true;

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying)
                return;

			// An empty array passes this check and does nothing; an empty slot in the array
			// throws.
			if(receiver != null)
			{
				for(int i=0; i < receiver.Length; i++)
				{
					receiver[i].SetActive(active);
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
