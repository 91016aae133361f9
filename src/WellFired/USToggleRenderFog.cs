using UnityEngine;

namespace WellFired
{
	/// <summary>
	/// Switches scene fog on or off through RenderSettings at play time.
	/// </summary>
	[USequencerFriendlyName("Toggle Render Fog")]
	[USequencerEvent("-Custom/Toggle Render Fog")]
	[USequencerEventHideDuration]
	public class USToggleRenderFog : USEventBase
	{
		///<summary>
		/// Var
		///<summary>
		public bool enabled;

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying)
                return;

			RenderSettings.fog = enabled;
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
