using UnityEngine;

/// <summary>
/// Bobs a carried object up and down around its local height while the player walks (movement
/// axes), and settles it back when the player stands still.
/// </summary>
public class ObjectBobbing : MonoBehaviour {

	public float bobbingSpeed = 10f;
	public float bobbingAmount = 0.05f;

	float midpoint;
	float timer;

	void OnEnable () {
		midpoint = transform.localPosition.y;
		timer = 0f;
	}

	void Update () {

		float move = Mathf.Clamp01(Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical")));

		if (move == 0f)
		{
			timer = 0f;
		}
		else
		{
			timer = Mathf.Repeat(timer + bobbingSpeed * Time.deltaTime, Mathf.PI * 2f);
		}

		Vector3 pos = transform.localPosition;
		pos.y = midpoint + Mathf.Sin(timer) * bobbingAmount * move;
		transform.localPosition = pos;
	}
}
