/*
 * Moves the player toward a target transform each frame while turning the camera toward a look
 * target, then hands control back. SetHotspot stores the targets, clears GameManager.canBeMoved
 * and canMouseLook, and sets move. Update then calls OverrideMovement every frame until the player
 * is within 0.1 units, optionally frees the camera and movement, and raises OnArrive. SmoothLookAt
 * keeps its own smoothed look point and velocity between frames, and ResetCam clears them so the
 * next hotspot starts from the camera's current look point. SetHotspot relies on the input
 * component cached in Start.
 */
using UnityEngine;

public class Player_HotspotMovement : MonoBehaviour {
	[HideInInspector]public Transform target_Move;
	[HideInInspector]public Transform target_Look;
	[HideInInspector]public float lookSpeed = 0.3f;
	[HideInInspector]public bool move;
	[HideInInspector]public bool moveSeparateCam;
	[HideInInspector]bool freeCamOnArrive;
	[HideInInspector]bool freeMoveOnArrive;
	[HideInInspector]bool arrived;
	
	Vector3 m_CurrentLookPoint = Vector3.zero;
	Vector3 m_LookVelocity = Vector3.zero;
	
	vp_FPCamera fpCamera;
	vp_FPController fpController;
	vp_FPInput fpInput;
	
	// Delegate
	[HideInInspector]public delegate void PlayerArrived();
	[HideInInspector]public event PlayerArrived OnArrive;
	
	// Use this for initialization
	void Start () {
		fpCamera = GetComponentInChildren<vp_FPCamera>();
		fpController = GetComponentInChildren<vp_FPController>();
		fpInput = GetComponentInChildren<vp_FPInput>();
	}
	
	// Update is called once per frame
	void Update () {
		if(move) {
			OverrideMovement();
			
			// A step is 4 × deltaTime units, about 0.067 at 60 fps, so the player lands inside
			// this 0.1 tolerance instead of stepping past it.
			if(Vector3.Distance(target_Move.position, transform.position) <= 0.1f) {
				move = false;
				
				if(freeCamOnArrive) {
					ResetCam();
				}
				
				if(freeMoveOnArrive) {
					ResetMove();
				}
				
				DoDelegate();
			}
		}
		
		// With a separate camera, the look keeps following target_Look even after arrival, until
		// ResetCam clears moveSeparateCam.
		if(moveSeparateCam) {
			SmoothLookAt(target_Look.position);
		}
	}
	
	/// <summary>
	/// When the arrival flags are left false, the player stays locked after arriving until
	/// something else calls ResetCam or ResetMove.
	/// </summary>
	public void SetHotspot(Transform _target_Move, Transform _target_Look, float _lookSpeed = 0.3f, bool _freeCamOnArrive = false, bool _moveSeparateCam = false, bool _freeMoveOnArrive = false) {
		GameManager.canBeMoved = false;
		GameManager.canMouseLook = false;
		
		target_Move = _target_Move;
		target_Look = _target_Look;
		lookSpeed = _lookSpeed;
		move = true;
		moveSeparateCam = _moveSeparateCam;
		
		fpInput.StopInputMove();
		
		freeCamOnArrive = _freeCamOnArrive;
		freeMoveOnArrive = _freeMoveOnArrive;
	}
	
	void OverrideMovement() {
		// The lock flags are set again every frame, so other code that re-enables them mid-move is
		// overridden on the next frame.
		GameManager.canBeMoved = false;
		GameManager.canMouseLook = false;
			
		
		if(!moveSeparateCam) {
			SmoothLookAt(target_Look.position);
		}
		
		// The direction is normalized, so speed is a fixed 4 units per second whatever the
		// distance; with a deltaTime of 0.02 the step is 0.08 units toward the target.
		Vector3 newPos = ((target_Move.position - transform.position).normalized * Time.deltaTime);
		newPos *= 4.0f;
		newPos += transform.position;
		fpController.SetPosition(newPos);
	}
	
	void SmoothLookAt (Vector3 lookPoint) {
		// Vector3.zero marks that smoothing has not started, so the first call begins at the
		// camera's current look point instead of swinging in from the world origin.
		if (m_CurrentLookPoint == Vector3.zero) {
			m_CurrentLookPoint = fpCamera.LookPoint;
		}
			
		m_CurrentLookPoint = Vector3.SmoothDamp(m_CurrentLookPoint, lookPoint, ref m_LookVelocity, lookSpeed);
		fpCamera.transform.LookAt(m_CurrentLookPoint);
		// Pitch and yaw are written back into fpCamera.Angle so that the camera's own angle value
		// matches the rotation LookAt just applied.
		fpCamera.Angle = new Vector2(fpCamera.transform.eulerAngles.x, fpCamera.transform.eulerAngles.y);
	}
	
	void SmoothLookAt_Reset() {
		m_CurrentLookPoint = Vector3.zero;
		m_LookVelocity = Vector3.zero;
		// lookSpeed returns to its 0.3 default, so a hotspot set without a speed smooths at that
		// rate.
		lookSpeed = 0.3f;
	}
	
	public void ResetCam() {
		GameManager.canMouseLook = true;
		moveSeparateCam = false;
		
		SmoothLookAt_Reset();
	}
	
	public void ResetMove() {
		GameManager.canBeMoved = true;
	}
	
	void DoDelegate() {
		if(OnArrive != null) {
			OnArrive();
		}
	}
}
