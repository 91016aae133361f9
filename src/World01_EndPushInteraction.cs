/*
 * Ends the push cutscene by turning on the after-monologue and swapping the before and after ball
 * and pillar objects. It then returns control to the player and reactivates the player object.
 */
using UnityEngine;
using WellFired;

public class World01_EndPushInteraction : MonoBehaviour {
	public GameObject playerObj;
	public GameObject afterMonologue;
	public USSequencer thisSequence;
	public GameObject thisSequenceObj;

	public GameObject ball_Before;
	public GameObject ball_After;

	public GameObject pilastro_Before01;
	public GameObject pilastro_Before02;
	public GameObject pilastro_After;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void EndPushInteraction()
    {
		afterMonologue.SetActive(true);

		ball_Before.SetActive(false);
		pilastro_Before01.SetActive(false);
		pilastro_Before02.SetActive(false);

		ball_After.SetActive(true);
		pilastro_After.SetActive(true);

		GameManager.canBeControlled = true;

		playerObj.SetActive(true);

		// The sequence is stopped before its object is deactivated.
		thisSequence.Stop();
		thisSequenceObj.SetActive(false);
	}
}
