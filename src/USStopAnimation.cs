using UnityEngine;

/// <summary>
/// Stops every clip on the given Animation component when the event fires, in preview as well as at
/// play time.
/// </summary>
[WellFired.USequencerFriendlyName("Stop Animation")]
[WellFired.USequencerEvent("-Custom/Stop Animation")]
[WellFired.USequencerEventHideDuration]
public class USStopAnimation : WellFired.USEventBase
{
	///<summary>
	///Base Var
	///<summary>
	[Header("Dialog Object")]
	public Animation _animation;

	///<summary>
	///Start Event
	///<summary>
	public override void FireEvent()
	{
		if(_animation != null)
		{
			_animation.Stop();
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

	///<summary>
	///Stop Event
	///<summary>
	public override void StopEvent()
	{
		//empty
	}
}
