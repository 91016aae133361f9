/*
 * Each frame, picks one of three sprites for this Image by comparing the linked Text with three
 * configured labels, ignoring case. Text that matches none keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILever3 : MonoBehaviour {

	public Text _text; //Set manully

	[Space (10)]
	public Sprite level0; //Set manully
	public string level0String;
	[Space (10)]
	public Sprite level1;
	public string level1String;
	[Space (10)]
	public Sprite level2;
	public string level2String;

	//Component References
	Image _image;

	void Start () {
		_image = GetComponent<Image>();
	}

	/// <summary>
	/// The checks are separate ifs, so if two labels are equal the later level wins.
	/// </summary>
	void Update () {
		// The comparison is whole-string, so LOW does not match LOWEST.
		if(_text.text.ToLower() == level0String.ToLower()) {
			_image.sprite = level0;
		} 
		if(_text.text.ToLower() == level1String.ToLower()) {
			_image.sprite = level1;
		} 
		if(_text.text.ToLower() == level2String.ToLower()) {
			_image.sprite = level2;
		}
	}
} //Main component closure
