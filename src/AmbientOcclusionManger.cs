/*
 * Maps the ambient occlusion level in ambientOcclusionInt (0 to 4) to a display label in the
 * static aoModeString. SetAmbienOcclusion saves the level under keyAO and then relabels, and
 * PostProcessingManger reads ambientOcclusionInt to apply the effect.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class AmbientOcclusionManger : MonoBehaviour {

    [HideInInspector] public int ambientOcclusionInt = 3;
	/// <summary>
	/// Static, so all instances share one label; a level outside 0 to 4 leaves the previous label
	/// in place.
	/// </summary>
	public static string aoModeString = string.Empty;

	void Start () {
		switch(ambientOcclusionInt) {
		case 0:
			aoModeString = "DISABLED";
			break;
		case 1:
			aoModeString = "LOWEST";
			break;
		case 2:
			aoModeString = "LOW";
			break;
		case 3:
			aoModeString = "MEDIUM";
			break;
		case 4:
			aoModeString = "HIGH";
			break;
		}
	}
	
	public void SetAmbienOcclusion ( ) {
		// The raw int is saved before the switch runs, so an out-of-range level is still stored.
		SaveManager.SaveSett_Int ( "keyAO", ambientOcclusionInt );

		switch ( ambientOcclusionInt ) {
		case 0:
			aoModeString = "DISABLED";
			break;
		case 1:
			aoModeString = "LOWEST";
			break;
		case 2:
			aoModeString = "LOW";
			break;
		case 3:
			aoModeString = "MEDIUM";
			break;
		case 4:
			aoModeString = "HIGH";
			break;
		}
	}
} //Main component closure
