/*
 * Places the carried chair back in the world. The chair sinks over 0.6 seconds and is then swapped
 * for the in-game chair. Running, jumping and crouching are enabled again, the sit-down sequence
 * starts, and the monster cube's colliders are switched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using WellFired;

public class World01_PlaceChair : MonoBehaviour {
	public GameObject inGameChair;
	public GameObject playerChair;

	public GameObject sitDownSequence;
	public GameObject monsterCube;
	public GameObject monsterCube_After;

	private Collider[] colliders;

	void Start () {
		// The collider array is cached once here. Both PlaceChair toggles use its first two
		// entries.
		colliders = monsterCube.GetComponents<Collider>();

	}
	
	void Update () {
		
	}

	public void TookChair()
    {
        gameObject.tag = "InteractObject";
    }

    public void Interact()
    {
		StartCoroutine("PlaceChair");
    }

    IEnumerator PlaceChair()
    {
		playerChair.transform.DOLocalMoveY(-2.2f, 0.6f);
		// This wait matches the 0.6-second tween, so the swap happens after the chair has finished
		// sinking.
		yield return new WaitForSeconds(0.6f);
		playerChair.SetActive(false);
		inGameChair.SetActive(true);

		//Player can move and jump
		GameManager.canRun = true;
        GameManager.canJump = true;
        GameManager.canCrouch = true;

        gameObject.tag = "Untagged";

		if (GetComponent<InteractObjectHighlighter>() != null)
		{
			GetComponent<InteractObjectHighlighter>().DestroyHighlight();
		}

		sitDownSequence.SetActive(true);

		// Toggling flips whichever of the two colliders was enabled, so each use of PlaceChair
		// reverses the pair.
		colliders[0].enabled = !colliders[0].enabled;
		colliders[1].enabled = !colliders[1].enabled;

		yield return new WaitForSeconds(0.1f);
		monsterCube_After.SetActive(true);

	}

}
