/*
 * On the first interaction while tagged InteractObject, it untags itself and activates the
 * sequence object. It marks itself done after the sequence's duration has passed.
 */
using UnityEngine;

public class PixiInteraction : MonoBehaviour {

	[Header ("Pixi Sequence")]
	public GameObject sequenceObj;
	public WellFired.USSequencer sequence;

	[HideInInspector]
	public bool done;
	
	// Use this for initialization
	void Start () {
		done = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Interact()
	{
		if (!done)
		{
			if (this.gameObject.tag == "InteractObject")
			{
				this.gameObject.tag = "Untagged";
				
				sequenceObj.SetActive(true);
				// Invoke delays SetDone by sequence.Duration seconds.
				Invoke("SetDone", sequence.Duration);
			}
		}
	}

	void SetDone()
	{
		done = true;
		CancelInvoke();
	}
}
