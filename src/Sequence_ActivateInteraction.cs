using UnityEngine;

/// <summary>
/// Interacting with this object while the component is enabled and the object is tagged
/// InteractObject activates its sequence object once and untags the object.
/// </summary>
public class Sequence_ActivateInteraction : MonoBehaviour {

	public GameObject sequence;

	public void Interact()
	{
		if (enabled && this.gameObject.tag == "InteractObject")
		{
			this.gameObject.tag = "Untagged";
			sequence.SetActive(true);
		}
	}
}
