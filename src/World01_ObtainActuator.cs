/*
 * Interact activates the sequence object, saves HasWorld01_Actuator as true, removes the highlight
 * if there is one, and deactivates this object.
 */
using UnityEngine;

public class World01_ObtainActuator : MonoBehaviour {
	public GameObject sequenceToPlay;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void Interact()
    {
		sequenceToPlay.SetActive(true);
		//Save to gamedata I have actuator
		GameManager.SaveBool("HasWorld01_Actuator", true);
		if (GetComponent<InteractObjectHighlighter>() != null)
		{
			GetComponent<InteractObjectHighlighter>().DestroyHighlight();
		}
		gameObject.SetActive(false);
	}
}
