/*
 * Each frame, picks one of six sprites for this Image by comparing the linked Text with six
 * configured labels, ignoring case. Text that matches none keeps the sprite already shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILever6 : MonoBehaviour 
{

	/// <summary>
	/// Read every frame, so any script that updates this Text changes the sprite on the next frame.
	/// </summary>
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
	[Space (10)]
	public Sprite level4;
	public string level4String;
	[Space (10)]
	public Sprite level5;
	public string level5String;
	
	//Component References
	Image _image;

	void Start () {
		_image = GetComponent<Image>();
	}

	/// <summary>
	/// Six levels fit the six labels AntialiasingManager writes. For example, with level3String set
	/// to DEFAULT, the text Default or default selects level3. The checks are independent, so with
	/// equal labels the later level wins.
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
		if(_text.text.ToLower() == level4String.ToLower()) {
			_image.sprite = level4;
		}
		if(_text.text.ToLower() == level5String.ToLower()) {
			_image.sprite = level5;
		}
	}
} //Main component closure
