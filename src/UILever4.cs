/*
 * Each frame, picks one of four sprites for this Image by comparing the linked Text with four
 * configured labels, ignoring case. Unmatched text keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILever4 : MonoBehaviour {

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
	[Space (10)]
	public Sprite level3;
	public string level3String;
	
	//Component References
	Image _image;

	void Start () {
		_image = GetComponent<Image>();
	}

	/// <summary>
	/// Example: with labels LOWEST, LOW, MEDIUM and HIGH and text Medium, only the third check
	/// matches and level2 is shown. With equal labels, the later level wins.
	/// </summary>
	void Update () {
		if(_text.text.ToLower() == level0String.ToLower()) {
			_image.sprite = level0;
		} 
		if(_text.text.ToLower() == level1String.ToLower()) {
			_image.sprite = level1;
		} 
		if(_text.text.ToLower() == level2String.ToLower()) {
			_image.sprite = level2;
		}
		if(_text.text.ToLower() == level3String.ToLower()) {
			_image.sprite = level3;
		}
	}
} //Main component closure
