using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lowers the number shown in counterText by one at start, never below zero.
/// </summary>
public class SetDreaMiniNumber : MonoBehaviour {

	public Text counterText;

	void Start () {
	
		//Get number from text in editor
		int count = int.Parse(counterText.text);

		if(count > 0)
		{

			count--;

			//Set new number to player text
			counterText.text = count.ToString();

		}

	}

}
