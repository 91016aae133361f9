/*
 * Moves the first-person camera smoothly toward a target while look mode is on, and the G key
 * switches look mode on and off. Update damps the current look point toward the target each frame.
 * Turning look mode off clears the damping state, so the next look starts again from the camera's
 * own look point.
 */
using UnityEngine;

public class TestUFPSFeature : MonoBehaviour {
	public Transform _lookAt;
	vp_FPCamera playerCam;
	[HideInInspector] public bool doLook;

	/// <summary>
	/// Vector3.zero marks the look point as unset, so SmoothLookAt seeds it from the camera on the
	/// first call after a reset.
	/// </summary>
	private Vector3 m_CurrentLookPoint = Vector3.zero;
    private Vector3 m_LookVelocity = Vector3.zero;
    private float lookSpeed = 0.3f;

	void Start() {
		if (playerCam == null) {
			playerCam = GameObject.FindObjectOfType<vp_FPCamera>();
		}
	}

	void OnEnable() {
		if (playerCam == null) {
			playerCam = GameObject.FindObjectOfType<vp_FPCamera>();
		}
	}

	void Update () {
		if (doLook)//for test
        {
			SmoothLookAt(_lookAt.position);
        }

		if (Input.GetKeyUp(KeyCode.G))
        {
            if (doLook == false)
            {
				doLook = true;
			}
            else
            {
				doLook = false;
				SmoothLookAt_Reset();
            }
        }
	}

	/// <summary>
	/// SmoothLookAt writes the resulting Euler angles back into playerCam.Angle, so the camera
	/// controller keeps the new orientation.
	/// </summary>
	void SmoothLookAt (Vector3 lookPoint) {
        if (m_CurrentLookPoint == Vector3.zero)
        {
            m_CurrentLookPoint = playerCam.LookPoint;
        }
        // Damp toward the target position.
        m_CurrentLookPoint = Vector3.SmoothDamp(m_CurrentLookPoint, lookPoint, ref m_LookVelocity, lookSpeed);
        // Set the look target.
        playerCam.transform.LookAt(m_CurrentLookPoint);
        // Set the current camera angle.
        playerCam.Angle = new Vector2(playerCam.transform.eulerAngles.x, playerCam.transform.eulerAngles.y);
    }

	/// <summary>
	/// Zeroing the velocity as well keeps leftover SmoothDamp speed out of the next look.
	/// </summary>
	void SmoothLookAt_Reset () {
		m_CurrentLookPoint = Vector3.zero;
        m_LookVelocity = Vector3.zero;
		lookSpeed = 0.3f;
	}
}
