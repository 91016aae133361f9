/*
 * Keeps a static Enabled/Disabled label for chromatic aberration in step with chromaInt. Start
 * sets chromaInt to 1 first, so each load begins labelled Enabled. SetChroma only relabels.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class ChromaAberManager : MonoBehaviour {

	[HideInInspector] public int chromaInt = 1;
	public static string chromaModeString = string.Empty;
	
	void Start () {
		chromaInt = 1;
		switch(chromaInt) {
		case 0:
			chromaModeString = "Disabled";
			break;
		case 1:
			chromaModeString = "Enabled";
			break;
		}
	}

	public void SetChroma ( ) {
		switch(chromaInt) {
		case 0:
			chromaModeString = "Disabled";
			break;
		case 1:
			chromaModeString = "Enabled";
			break;
		}
	}
} //Main component closure
