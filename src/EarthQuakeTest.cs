/*
 * A test component: in Awake it finds the scene's vp_FPPlayerEventHandler, then fires camera shake
 * events from key releases.
 */
using UnityEngine;

public class EarthQuakeTest : MonoBehaviour
{
	public vp_FPPlayerEventHandler PlayerEventHandler;

	private void Awake()
	{
		PlayerEventHandler = (vp_FPPlayerEventHandler)Object.FindObjectOfType(typeof(vp_FPPlayerEventHandler));
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.L))
		{
			// L starts an earthquake with the given vector, J sends a bomb shake, and K sends a
			// ground stomp, each with strength 1.
			PlayerEventHandler.CameraEarthQuake.TryStart(new Vector3(0.1f, 0.1f, 2f));
		}
		if (Input.GetKeyUp(KeyCode.J))
		{
			PlayerEventHandler.CameraBombShake.Send(1f);
		}
		if (Input.GetKeyUp(KeyCode.K))
		{
			PlayerEventHandler.CameraGroundStomp.Send(1f);
		}
	}
}
