using UnityEngine;
using DG.Tweening;

/// <summary>
/// Scales world-space prompt rects up while the player is inside this trigger and back to zero on
/// exit; one list per platform, but only the Xbox or the PC list is ever tweened here.
/// </summary>
public class Trigger_WorldUIScaler : MonoBehaviour {

	public bool useItween;
	//Lists of objects to Scale
	public RectTransform[] toScalePc;
	public RectTransform[] toScaleXbox;
	public RectTransform[] toScalePs4;
	public RectTransform[] toScaleSwitch;

	bool inOut;

	/// <summary>
	/// Built once in Start from scaleTo, so changing scaleTo afterwards only reaches the DOTween
	/// path, not iTween.
	/// </summary>
	Vector3 scaleToVector;

	[Space]
	public bool scaleToZeroOnStart = true;
	[Header("Values")]
	public float scaleTo = 1.0f;
	public float scaleIn = 0.5f;

	/// <summary>
	/// Every array is read with .Length, so each one must be assigned in the inspector, even if
	/// empty, or Start throws.
	/// </summary>
	void Start () {
		//Set Scale Vector for itween
		scaleToVector = new Vector3(scaleTo,scaleTo,scaleTo);
		//Set the objects scale to zero at the start
		if (scaleToZeroOnStart) {

			// The PS4 and Switch lists are zeroed here but never scaled in again by this script.
			for (int i = 0; i < toScalePc.Length; i++) {
				
				toScalePc[i].transform.localScale = Vector3.zero;

			}
			
			for (int i = 0; i < toScaleXbox.Length; i++) {
				
				toScaleXbox[i].transform.localScale = Vector3.zero;
				
			}
			
			for (int i = 0; i < toScalePs4.Length; i++) {
				
				toScalePs4[i].transform.localScale = Vector3.zero;
				
			}
			
			for (int i = 0; i < toScaleSwitch.Length; i++) {
				
				toScaleSwitch[i].transform.localScale = Vector3.zero;
				
			}

		}


	}

	void Update () {



	}

	void OnTriggerEnter (Collider col){

		// Only colliders tagged "Player" count; any other object passing through leaves the
		// prompts alone.
		if (col.gameObject.tag == "Player") {

			//If a touch screen is not pressed
			if(!DetectAndroidTV.touchPressed)
			{
				//If a joystick is connected
				if (string.Concat(Input.GetJoystickNames()).Length > 0 || DetectAndroidTV._androidMode == DetectAndroidTV.AndroidMode.notAndroidTV
					|| DetectAndroidTV.buttonPressed) {
					//scales in the xbox UI zoom rect
					for (int i = 0; i < toScaleXbox.Length; i++)
					{
						
						// useItween picks the tween library; both paths end at the same scale over
						// scaleIn seconds, e.g. 0.5 s to reach 1.0.
						if (useItween) {
							iTween.ScaleTo(toScaleXbox[i].gameObject, scaleToVector, scaleIn);
						} else {
							toScaleXbox[i].DOScale(scaleTo, scaleIn);
						}
						
					}
				} else {
					//Else scales in pc UI zoom rect
					for (int i = 0; i < toScalePc.Length; i++)
					{
						
						if (useItween) {
							iTween.ScaleTo(toScalePc[i].gameObject, scaleToVector, scaleIn);
						} else {
							toScalePc[i].DOScale(scaleTo, scaleIn);
						}
						
					}
				}

			} else {
				//Else scales in pc UI zoom rect
				for (int i = 0; i < toScalePc.Length; i++)
				{
					
					if (useItween) {
						iTween.ScaleTo(toScalePc[i].gameObject, scaleToVector, scaleIn);
					} else {
						toScalePc[i].DOScale(scaleTo, scaleIn);
					}
					
				}

			}


		}
		
	}

	/// <summary>
	/// Mirrors OnTriggerEnter with the same device test, so the list scaled out matches the one
	/// scaled in only if the input device did not change while inside.
	/// </summary>
	void OnTriggerExit (Collider col){
		
		if (col.gameObject.tag == "Player") {
			
			//If a touch screen is not pressed
			if(!DetectAndroidTV.touchPressed)
			{
				//If a joystick is connected
				if (string.Concat(Input.GetJoystickNames()).Length > 0 || DetectAndroidTV._androidMode == DetectAndroidTV.AndroidMode.notAndroidTV
					|| DetectAndroidTV.buttonPressed) {
					//scales OUT the xbox UI zoom rect
					for (int i = 0; i < toScaleXbox.Length; i++)
					{
						
						if (useItween) {
							// Tweening to zero hides the prompt without deactivating it.
							iTween.ScaleTo(toScaleXbox[i].gameObject, Vector3.zero, scaleIn);
						} else {
							toScaleXbox[i].DOScale(0.0f, scaleIn);
						}
						
					}
				} else {
					//Else scales out the pc UI zoom rect
					for (int i = 0; i < toScalePc.Length; i++)
					{
						
						if (useItween) {
							iTween.ScaleTo(toScalePc[i].gameObject, Vector3.zero, scaleIn);
						} else {
							toScalePc[i].DOScale(0.0f, scaleIn);
						}
						
					}
				}

			} else {
				//Else scales out the pc UI zoom rect
				for (int i = 0; i < toScalePc.Length; i++)
				{
					
					if (useItween) {
						iTween.ScaleTo(toScalePc[i].gameObject, Vector3.zero, scaleIn);
					} else {
						toScalePc[i].DOScale(0.0f, scaleIn);
					}
					
				}

			}


		}
		
	}

}
