/*
 * When CallShowShakeHide is called, scales this object to scaleTo with a slight shake, waits
 * showFor seconds, shrinks it to zero and deactivates it.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class ShowShakeHideScript : MonoBehaviour {
	public float showFor = 2f;

	public Vector3 scaleTo;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CallShowShakeHide() {
		StartCoroutine ("ShowShakeHide");
	}

	IEnumerator ShowShakeHide() {
		Transform transComp = gameObject.GetComponent<Transform>();

		transComp.DOScale(scaleTo, 0.4f);
		transComp.DOShakePosition(10f, 0.003f, 1, 1f);
		yield return new WaitForSeconds (showFor);

		transComp.DOScale(0f, 0.4f);
		// The 0.6 s wait outlasts the 0.4 s shrink, so the object reaches zero scale before
		// SetActive(false).
		yield return new WaitForSeconds (0.6f);

		gameObject.SetActive (false);
	}
}
