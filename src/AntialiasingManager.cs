/*
 * Maps the antialiasing level aliasingInt (0 to 5) to a display label in the static aaModeString.
 * SetAntialiasing saves the level under keyAA before relabelling, and PostProcessingManger turns
 * the same level into an FXAA preset.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

public class AntialiasingManager : MonoBehaviour {

    /// <summary>
    /// The default of 3 gives the DEFAULT label. A level outside 0 to 5 leaves the label as it was.
    /// </summary>
    [HideInInspector] public int aliasingInt = 3;
	public static string aaModeString = string.Empty;

	void Start () {
		switch(aliasingInt) {
		case 0:
			aaModeString = "DISABLED";
			break;
		case 1:
			aaModeString = "EXTREME PERFORMANCE";
			break;
		case 2:
			aaModeString = "PERFORMANCE";
			break;
		case 3:
			aaModeString = "DEFAULT";
			break;
		case 4:
			aaModeString = "QUALITY";
			break;
		case 5:
			aaModeString = "EXTREME QUALITY";
			break;
		}
	}

	public void SetAntialiasing ( ) {
		// Save happens first, so the stored value is the raw level even when no case matches.
		SaveManager.SaveSett_Int ( "keyAA", aliasingInt );
		switch ( aliasingInt ) {
		case 0:
			aaModeString = "DISABLED";
			break;
		case 1:
			aaModeString = "EXTREME PERFORMANCE";
			break;
		case 2:
			aaModeString = "PERFORMANCE";
			break;
		case 3:
			aaModeString = "DEFAULT";
			break;
		case 4:
			aaModeString = "QUALITY";
			break;
		case 5:
			aaModeString = "EXTREME QUALITY";
			break;
		}
	}
} //Main component closure
