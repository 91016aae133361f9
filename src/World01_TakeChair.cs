/*
 * Picks up the in-game chair. The chair is hidden and made non-solid, and the player chair slides
 * into view. After 0.4 seconds bobbing starts and running, jumping and crouching are disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class World01_TakeChair : MonoBehaviour {
	public GameObject inGameChair;
	public GameObject playerChair;
	public GameObject placeChairInteractor;

	void Start () {
		
	}
	
	void Update () {
		
	}

    public void Interact()
    {
		if (GetComponent<InteractObjectHighlighter>() != null)
		{
			GetComponent<InteractObjectHighlighter>().DestroyHighlight();
		}
		playerChair.SetActive(true);
		inGameChair.GetComponent<Renderer>().enabled = false;
		inGameChair.GetComponent<Collider>().enabled = false;
		playerChair.transform.DOLocalMoveY(-1.46f, 0.4f);
		StartCoroutine("ActivateBobbing");
	}


    IEnumerator ActivateBobbing()
    {
		yield return new WaitForSeconds(0.4f);
		playerChair.GetComponent<ObjectBobbing>().enabled = true;
        GameManager.canRun = false;
        GameManager.canJump = false;
        GameManager.canCrouch = false;

		// Tagging the place-chair interactor as InteractObject lets the chair be placed only after
		// it has been picked up.
		placeChairInteractor.tag = "InteractObject";

	}
}
