/*
 * Logs scroll direction: a positive wheel axis logs "Rotate DOWN" and a negative one logs "Rotate
 * UP".
 */
using UnityEngine;

public class MouseWheelTest : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetAxis("Mouse ScrollWheel") > 0f)
		{
			Debug.Log("Rotate DOWN");
		}
		if (Input.GetAxis("Mouse ScrollWheel") < 0f)
		{
			Debug.Log("Rotate UP");
		}
	}
}
