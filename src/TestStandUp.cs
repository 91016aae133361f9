/*
 * Pressing A tweens a value from 0 to 1 over 6.25 s into the Animator's "StandUp" float, logging
 * "TRUE" when the value reaches exactly 1.
 */
using DG.Tweening;
using UnityEngine;

public class TestStandUp : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.A))
		{
			DOTween.To(delegate(float _StandUpAmount)
			{
				SetStandUp(_StandUpAmount);
			}, 0f, 1f, 6.25f);
		}
	}

	private void SetStandUp(float _StandUpAmount)
	{
		if (_StandUpAmount == 1f)
		{
			Debug.Log("TRUE");
		}
		// The Animator is fetched again on each tween step.
		gameObject.GetComponent<Animator>().SetFloat("StandUp", _StandUpAmount);
	}
}
