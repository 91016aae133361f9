/*
 * Shows and hides on-screen control hints by tweening the scale of RectTransforms. Rotation hints
 * appear while an object held with the "move" actuator is rotating, and near/far hints appear
 * while one is being moved. Start hides every hint at scale zero. Update picks the Xbox set when
 * any joystick name is reported and the PC set otherwise. Hints are managed only when a joystick
 * is present, in Android phone/tablet mode, or in the Editor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RotationTipsUI : MonoBehaviour {
	
	public FPH_PlayerRay playerRayComp;

	[Header("Move PC UI")]
	public RectTransform pcNear;
	public RectTransform pcFar;
	[Header("Move Xbox UI")]
	public RectTransform xboxNear;
	public RectTransform xboxFar;

	[Space]
	[Header("Rotation PC UI")]
	public RectTransform pcUp;
	public RectTransform pcDown; 
	public RectTransform pcLeft;
	public RectTransform pcRight;

	[Header("Rotation XBOX UI")]
	public RectTransform xboxUp; 
	public RectTransform xboxDown;
	public RectTransform xboxLeft;
	public RectTransform xboxRight;

	Vector3 showVector;
	public float showScale = 0.25f;

	void Start () {
		// The uniform scale used for every shown hint.
		showVector = new Vector3(showScale, showScale, showScale);

		pcNear.localScale = Vector3.zero;
		pcFar.localScale = Vector3.zero;
		xboxNear.localScale = Vector3.zero;
		xboxFar.localScale = Vector3.zero;

		pcUp.localScale = Vector3.zero;
		pcDown.localScale = Vector3.zero;
		pcLeft.localScale = Vector3.zero;
		pcRight.localScale = Vector3.zero;
		xboxUp.localScale = Vector3.zero;
		xboxDown.localScale = Vector3.zero;
		xboxLeft.localScale = Vector3.zero;
		xboxRight.localScale = Vector3.zero;
	}

	// Update is called once per frame
	void Update () {
		// Joining all joystick names gives length 0 when none is reported.
		if (string.Concat(Input.GetJoystickNames()).Length > 0 || DetectAndroidTV._androidMode == DetectAndroidTV.AndroidMode.ANDROID_PHONETABLET || Application.isEditor)
		{
			if (GameManager.rotating && GameManager.equippedActuator == "move" && playerRayComp.goRigid != null)
			{
				// A scale below 0.01 is treated as hidden.
				if (pcUp.localScale.x < 0.01f || xboxUp.localScale.x < 0.01f)
				{
					if (string.Concat(Input.GetJoystickNames()).Length > 0)
					{
						xboxUp.DOScale(showVector, 0.25f);
						xboxDown.DOScale(showVector, 0.25f);
						xboxLeft.DOScale(showVector, 0.25f);
						xboxRight.DOScale(showVector, 0.25f);
					}
					else
					{
						pcUp.DOScale(showVector, 0.25f);
						pcDown.DOScale(showVector, 0.25f);
						pcLeft.DOScale(showVector, 0.25f);
						pcRight.DOScale(showVector, 0.25f);
					}
				}
			}
			else
			{
				// Hides only a set that has fully reached showScale. For example, with showScale
				// at 0.25, a set still growing at 0.2 keeps growing.
				if (pcUp.localScale.x >= showScale)
				{
					pcUp.DOScale(0.0f, 0.25f);
					pcDown.DOScale(0.0f, 0.25f);
					pcLeft.DOScale(0.0f, 0.25f);
					pcRight.DOScale(0.0f, 0.25f);
				}
				
				if (xboxUp.localScale.x >= showScale)
				{
					xboxUp.DOScale(0.0f, 0.25f);
					xboxDown.DOScale(0.0f, 0.25f);
					xboxLeft.DOScale(0.0f, 0.25f);
					xboxRight.DOScale(0.0f, 0.25f);
				}
			}

			// Moving checks playerRayComp.rigid, while rotating checks goRigid.
			if (GameManager.moving && GameManager.equippedActuator == "move" && playerRayComp.rigid != null)
			{
				if (pcUp.localScale.x < 0.01f || xboxUp.localScale.x < 0.01f)
				{
					if (string.Concat(Input.GetJoystickNames()).Length > 0)
					{
						xboxNear.DOScale(showVector, 0.25f);
						xboxFar.DOScale(showVector, 0.25f);
					}
					else
					{
						pcNear.DOScale(showVector, 0.25f);
						pcFar.DOScale(showVector, 0.25f);
					}
				}
			}
			else
			{
				// The near hint's scale stands in for both near and far.
				if (pcNear.localScale.x >= showScale)
				{
					pcNear.DOScale(0.0f, 0.25f);
					pcFar.DOScale(0.0f, 0.25f);
				}
				
				if (xboxNear.localScale.x >= showScale)
				{
					xboxNear.DOScale(0.0f, 0.25f);
					xboxFar.DOScale(0.0f, 0.25f);
				}
			}
		}
	}
}
