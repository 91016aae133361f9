/*
 * Each frame, sets this Image's sprite to checkYes or checkNo when the linked Text reads enabled
 * or disabled, ignoring case. Any other text keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChecker : MonoBehaviour {

	public Text _text; //Set manully
	[Space (10)]
	public Sprite checkYes; //Set manully
	public Sprite checkNo; //Set manully

	Image _image;

	void Start () {
		_image = GetComponent<Image>();
	}

	void Update () {
		if(_text.text.ToLower() == "enabled") {
			_image.sprite = checkYes;
		} else if(_text.text.ToLower() == "disabled") {
			_image.sprite = checkNo;
		}
	}
}
