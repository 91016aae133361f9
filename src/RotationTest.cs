/*
 * A test rotator. Each arrow key turns the object about a world axis at rotSpeed degrees per
 * second, and Space tweens it back to zero rotation over 1 s.
 */
using DG.Tweening;
using UnityEngine;

public class RotationTest : MonoBehaviour
{
	public float rotSpeed = 60f;

	private void Start()
	{
	}

	private void Update()
	{
		// Each branch needs its arrow to be the only arrow held, so pressing two arrows at once
		// rotates nothing.
		if (Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
		{
			// Scaling by deltaTime makes the rate frame-independent: at 60 degrees per second and
			// 60 fps, each frame turns 1 degree.
			transform.Rotate(Vector3.right * rotSpeed * Time.deltaTime, Space.World);
		}
		if (!Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
		{
			transform.Rotate(Vector3.left * rotSpeed * Time.deltaTime, Space.World);
		}
		if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
		{
			transform.Rotate(Vector3.up * rotSpeed * Time.deltaTime, Space.World);
		}
		if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow))
		{
			transform.Rotate(Vector3.down * rotSpeed * Time.deltaTime, Space.World);
		}
		if (Input.GetKey(KeyCode.Space))
		{
			// While Space is held, a new 1 s tween to zero rotation starts every frame.
			transform.DORotate(Vector3.zero, 1f);
		}
	}
}
