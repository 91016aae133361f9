using UnityEngine;
namespace WellFired
{
	/// <summary>
	/// Sequencer event that hands the player a hotspot to walk to and look at, and can activate an
	/// object once the player arrives.
	/// </summary>
	[USequencerFriendlyName("Hotspot Movement")]
	[USequencerEvent("-Custom/Hotspot Movement")]
	public class USHotspotMovement : USEventBase
	{
		///<summary>
		///Options Var
		///<summary>
		[Space]
		public bool doOnArrive;
		public GameObject objToToggle;

		///<summary>
		///Base Hotspot Var
		///<summary>
		[Header("Hotspot Stuff")]
		public Player_HotspotMovement playerHotspot;
		public Transform targetMove;
		public Transform targetLook;
		public float lookSpeed = 0.3f;
		public bool freeCamOnArrive;
		public bool freeMoveOnArrive;
		public bool moveSeparateCam;

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying)
                return;

			// Only the camera is driven at play time; in editor preview this event does nothing.
			playerHotspot.SetHotspot(targetMove, targetLook, lookSpeed, freeCamOnArrive, moveSeparateCam, freeMoveOnArrive);
		}

		///<summary>
		///Process Event
		///<summary>
		public override void ProcessEvent(float deltaTime)
		{

		}

		///<summary>
		/// End Event
		///<summary>
		public override void EndEvent()
		{
			// Control is handed back only for the options that were asked for, so a hotspot that
			// keeps the camera locked stays locked after the event ends.
			if(freeCamOnArrive)
				playerHotspot.ResetCam();

			if(freeMoveOnArrive)
				playerHotspot.ResetMove();
		}

		///<summary>
		/// Stop Event
		///<summary>
		public override void StopEvent()
		{
			UndoEvent();
		}

		///<summary>
		///Undo Event
		///<summary>
		public override void UndoEvent()
		{
			if(freeCamOnArrive)
				playerHotspot.ResetCam();

			if(freeMoveOnArrive)
				playerHotspot.ResetMove();
		}

		// Add the function to the delegate.
		void OnEnable()
		{
			// Subscribes as soon as the event object is enabled, so playerHotspot must already be
			// assigned here, not just before firing.
			playerHotspot.OnArrive += PlayerArrived;
		}

		// Remove the function from the delegate.
		void OnDisable()
		{
			playerHotspot.OnArrive -= PlayerArrived;
		}

		void PlayerArrived()
		{
			// The arrival callback is heard whenever this event is enabled, not only while it is
			// firing.
			if(doOnArrive)
				objToToggle.SetActive(true);
		}
	}
}
