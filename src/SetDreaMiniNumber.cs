using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lowers the number shown in counterText by one at start, never below zero.
/// </summary>
public class SetDreaMiniNumber : MonoBehaviour {

	public Text counterText;

	void Start () {
	
		//Get number from text in editor
		int grabNum = int.Parse(counterText.text);

		if(grabNum > 0)
		{

			grabNum--;

			//Set new number to player text
			counterText.text = grabNum.ToString();

		}

	}

}
