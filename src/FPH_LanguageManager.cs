using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the game's language for every script that reads it. SetLanguage reads the saved "keyLang"
/// (the index PC_LangSlector saves) into the statics; English when nothing is saved.
/// </summary>
public class FPH_LanguageManager : MonoBehaviour {

	/// <summary>
	/// Same order as the saved "keyLang": 0 English, 1 Spanish, 2 Italian, 3 German, 4 French, 5 Russian.
	/// </summary>
	public enum LanguagesEnum
	{
		English,
		Spanish,
		Italian,
		German,
		French,
		Russian
	}

	public static LanguagesEnum gameLanguage;
	public static int langInt;

	[Header("Observe Text")]
	public Text observeTextMesh;
	public static Text static_observeTextMesh;

	void Awake () {

		static_observeTextMesh = observeTextMesh;
		SetLanguage();

	}

	public void SetLanguage () {

		langInt = Mathf.Clamp(PlayerPrefs.GetInt("keyLang", 0), 0, 5);
		gameLanguage = (LanguagesEnum)langInt;

	}

}
