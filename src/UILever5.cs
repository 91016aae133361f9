/*
 * Each frame, picks one of five sprites for this Image by comparing the linked Text with five
 * configured labels, ignoring case. Text that matches none keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILever5 : MonoBehaviour {

	/// <summary>
	/// Read every frame, so whatever writes this Text drives the sprite with no extra call.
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
	
	//Component References
	Image _image;

	void Start () {
		_image = GetComponent<Image>();
	}

	/// <summary>
	/// Five levels fit the five labels AmbientOcclusionManger writes. For example, if level2String
	/// is LOW, the text LOW selects level2 and not LOWEST's sprite. With equal labels, the later
	/// level wins.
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
	}
} //Main component closure
