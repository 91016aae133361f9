using UnityEngine;

namespace WellFired
{
	/// <summary>
	/// Smoothly turns the first-person camera toward a target for the length of the event.
	/// </summary>
	[USequencerFriendlyName("Smooth Look Camera At")]
	[USequencerEvent("-Custom/Smooth LookC amera At")]
	public class USSmoothLookCameraAt : USEventBase
	{
		///<summary>
		///Player Camera
		///<summary>
		vp_FPCamera playerCam;

		///<summary>
		///Base look Var
		///<summary>
		float initLookSpeed;
		/// <summary>
		/// Vector3.zero means no look point yet; the next update takes the camera's current look
		/// point as its start.
		/// </summary>
		Vector3 m_CurrentLookPoint = Vector3.zero;
		Vector3 m_LookVelocity		= Vector3.zero;

		///<summary>
		///Transform To Look Var
		///<summary>
		[Header("Look At Var")]
		public Transform _lookAt;
		public float lookSpeed 		= 0.3f;
		[HideInInspector]
		public bool doLook;

		///<summary>
		///Start Event
		///<summary>
		public override void FireEvent()
		{
			if(!Application.isPlaying)
				return;

			// Remembers the speed at fire time so a reset can restore it, even if something
			// changes lookSpeed while the event runs.
			initLookSpeed = lookSpeed;
			SmoothLookAt_CatchCamera();

			doLook = true;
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
			SmoothLookAt_Reset();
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
			SmoothLookAt_Reset();
		}

		///<summary>
		///Update
		///<summary>
		void Update()
		{
			if(doLook)
				SmoothLookAt(_lookAt.position);
		}

		///<summary>
		///Start
		///<summary>
		void Start()
		{
			SmoothLookAt_CatchCamera();
		}

		void OnEnable()
		{
			SmoothLookAt_CatchCamera();
		}

		///<summary>
		///Base LookAt fucntion
		///<summary>
		void SmoothLookAt(Vector3 lookPoint)
		{
			// A real look point sitting exactly at the world origin would also count as empty and
			// restart from the camera's look point.
			if (m_CurrentLookPoint == Vector3.zero)
			m_CurrentLookPoint = playerCam.LookPoint;
			m_CurrentLookPoint = Vector3.SmoothDamp(m_CurrentLookPoint, lookPoint, ref m_LookVelocity, lookSpeed);
			
			playerCam.transform.LookAt(m_CurrentLookPoint);
			// Writes the new rotation back into the camera's own angles; otherwise its next update
			// may turn the view away again.
			playerCam.Angle = new Vector2(playerCam.transform.eulerAngles.x, playerCam.transform.eulerAngles.y);
		}

		///<summary>
		///Reset
		///<summary>
		void SmoothLookAt_Reset()
		{
			if(!Application.isPlaying)
				return;
				
			// Clearing the point and the velocity makes the next fire start again from where the
			// camera is looking.
			doLook = false;
			m_CurrentLookPoint = Vector3.zero;
			m_LookVelocity = Vector3.zero;

			lookSpeed = initLookSpeed;
		}

		///<summary>
		///Catch Player Camera
		///<summary>
		void SmoothLookAt_CatchCamera()
		{
			// Searches the scene only while no camera is cached; the result is reused after that.
			if(playerCam == null)
				playerCam = FindObjectOfType<vp_FPCamera>();
		}
	}
}
