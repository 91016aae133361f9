/*
 * Applies the levels stored in a Settings_PostProc to the image effects on this GameObject. Start
 * fills the store from the current effect state. Update, once any flag is raised, enables or
 * disables each effect present, sets the bloom quality, and clears all four flags so the work runs
 * once per change.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class Settings_SetPostProc : MonoBehaviour
{
	public Settings_PostProc settPostProc;

    private bool doSet;

	private void Start()
    {
		// Each effect is optional, and a missing component skips both its read here and its write
		// in Update. The Get methods read through settPostProc.playerCamera rather than this
		// object.
		if (GetComponent<Bloom>())
		{
			settPostProc.GetBloom();
		}

		if (GetComponent<CameraMotionBlur>())
		{
			settPostProc.GetBlur();
		}

		if (GetComponent<VignetteAndChromaticAberration>())
		{
			settPostProc.GetChroma();
		}
	}

    private void Update()
    {
        // The Get calls in Start raise flags, so the first Update writes back the state that was
        // just read.
        if (settPostProc.setDone || settPostProc.setDoneBloom || settPostProc.setDoneBlur || settPostProc.setDoneChroma)
        {
            if (GetComponent<Bloom>())
            {
                Bloom bloomSelect = GetComponent<Bloom>();

                if (settPostProc.bloomInt > 0)
                {
                    bloomSelect.enabled = true;
                    // The level minus one becomes the quality value: level 1 gives 0 and level 2
                    // gives 1, the inverse of GetBloom's mapping.
                    bloomSelect.quality = (Bloom.BloomQuality)(settPostProc.bloomInt - 1);
                }
                else
                {
                    bloomSelect.enabled = false;
                }
            }

            if (GetComponent<CameraMotionBlur>())
            {
                CameraMotionBlur blurSelect = GetComponent<CameraMotionBlur>();

                if (settPostProc.blurInt > 0)
                {
                    blurSelect.enabled = true;
                }
                else
                {
                    blurSelect.enabled = false;
                }
            }

            if (GetComponent<VignetteAndChromaticAberration>())
            {
                VignetteAndChromaticAberration chromaSelect = GetComponent<VignetteAndChromaticAberration>();

                if (settPostProc.chromaInt > 0)
                {
                    chromaSelect.enabled = true;
                }
                else
                {
                    chromaSelect.enabled = false;
                }
            }

            // Clearing every flag together stops the effects from being reapplied each frame until
            // a Set or Get call raises one again.
            settPostProc.setDone = false;
            settPostProc.setDoneBloom = false;
            settPostProc.setDoneBlur = false;
            settPostProc.setDoneChroma = false;
        }
    }
}
