/*
 * Tests a scripted camera turn. H sets GameManager.canBeFakeMoved and starts turning the player
 * camera toward arrivalTrans, setting fake_ver to 1 each frame. Within 2.3 units of the arrival
 * point, the look is reset and both GameManager values are cleared; this check runs every frame
 * the player stays near.
 */
using UnityEngine;

public class TestCutsceneMovement : MonoBehaviour
{
	public Transform playerTrans;
	public Transform arrivalTrans;

	public vp_FPInput playerInput;

	[HideInInspector]
	public bool doLook;

	private vp_FPCamera playerCam;

	public float lookSpeed = 0.3f;

	/// <summary>
	/// Vector3.zero means no look is in progress; the next SmoothLookAt then starts from the
	/// camera's own look point.
	/// </summary>
	private Vector3 m_CurrentLookPoint = Vector3.zero;

	private Vector3 m_LookVelocity = Vector3.zero;

	private void Start()
	{
		SmoothLookAt_CatchCamera();
	}

	private void OnEnable()
	{
		SmoothLookAt_CatchCamera();
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.H))
		{
			GameManager.canBeFakeMoved = true;
			doLook = true;
		}
		if (doLook)
		{
			SmoothLookAt(arrivalTrans.position);
			GameManager.fake_ver = 1f;
		}
		// Checked apart from doLook, so the reset and the "Arrived" log repeat every frame the
		// player is in range.
		if (Vector3.Distance(playerTrans.position, arrivalTrans.position) < 2.3f)
		{
			SmoothLookAt_Reset();
			Debug.Log("Arrived");
			GameManager.fake_ver = 0f;
			GameManager.canBeFakeMoved = false;
		}
		Debug.Log(Vector3.Distance(playerTrans.position, arrivalTrans.position));
	}

	public void FireEvent()
	{
		SmoothLookAt_CatchCamera();
		doLook = true;
	}

	/// <summary>
	/// Each call moves the look point toward the target with SmoothDamp, using lookSpeed as the
	/// smoothing time. The camera is aimed at that point, and its Angle is rewritten from the new
	/// euler angles so the camera's stored angle matches the transform.
	/// </summary>
	private void SmoothLookAt(Vector3 lookPoint)
	{
		if (m_CurrentLookPoint == Vector3.zero)
		{
			m_CurrentLookPoint = playerCam.LookPoint;
		}
		m_CurrentLookPoint = Vector3.SmoothDamp(m_CurrentLookPoint, lookPoint, ref m_LookVelocity, lookSpeed);
		playerCam.transform.LookAt(m_CurrentLookPoint);
		playerCam.Angle = new Vector2(playerCam.transform.eulerAngles.x, playerCam.transform.eulerAngles.y);
	}

	/// <summary>
	/// Zeroing the look point and velocity makes the next look start again from the camera's
	/// current look point.
	/// </summary>
	private void SmoothLookAt_Reset()
	{
		doLook = false;
		m_CurrentLookPoint = Vector3.zero;
		m_LookVelocity = Vector3.zero;
		lookSpeed = 0.3f;
	}

	/// <summary>
	/// Finds the vp_FPCamera only if none is cached; it is called from Start, OnEnable and
	/// FireEvent.
	/// </summary>
	private void SmoothLookAt_CatchCamera()
	{
		if (playerCam == null)
		{
			playerCam = Object.FindObjectOfType<vp_FPCamera>();
		}
	}
}
