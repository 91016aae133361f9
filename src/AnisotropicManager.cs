/*
 * Keeps an on/off anisotropic filtering flag in step with QualitySettings. OnEnable reads the
 * global mode into anisoInt and the static label, and ToggleAniso flips both, writes the global
 * setting and saves anisoInt under keyAniso.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class AnisotropicManager : MonoBehaviour {

	[HideInInspector] public int anisoInt = 1;
	public static string anisoModeString = string.Empty;

	void OnEnable () {
		// Enable (per texture) counts as enabled.
		switch(QualitySettings.anisotropicFiltering) {
		case AnisotropicFiltering.Disable:
			anisoInt = 0;
			anisoModeString = "DISABLED";
			break;
		case AnisotropicFiltering.Enable:
		case AnisotropicFiltering.ForceEnable:
			anisoInt = 1;
			anisoModeString = "ENABLED";
			break;
		}
	}
	
	public void ToggleAniso ( ) {
		if ( anisoInt == 0 ) {
			// Enable anisotropic
			anisoInt = 1;
			anisoModeString = "ENABLED";
			// ForceEnable applies filtering to every texture, not only to those set to use it.
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
		} else if ( anisoInt == 1 ) {
			//Disable anisotropic
			anisoInt = 0;
			anisoModeString = "DISABLED";
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
		// The save runs even when anisoInt is neither 0 nor 1, storing that value unchanged.
		SaveManager.SaveSett_Int ( "keyAniso", anisoInt );
	}
} //Main component closure
