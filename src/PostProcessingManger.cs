/*
 * Gives this camera's post-processing its own copy of the profile and keeps that copy matched to
 * the settings managers on gameManager. OnEnable looks up the managers and clones the profile; on
 * Xbox One it swaps in xboxOneProfile first. Update compares each manager's level with a cached
 * value and rewrites the profile only when the two differ, so each change is applied once. On Xbox
 * One only motion blur follows its setting, and the other effects keep whatever the profile holds.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// OnEnable fetches PostProcessingBehaviour from this object, and this attribute makes sure one is
/// present.
/// </summary>
[RequireComponent(typeof(PostProcessingBehaviour))]
public class PostProcessingManger : MonoBehaviour
{
	/// <summary>
	/// Used as the template only on Xbox One. Other platforms clone the profile already assigned to
	/// the behaviour.
	/// </summary>
	public PostProcessingProfile xboxOneProfile;
	
	/// <summary>
	/// This object must carry AntialiasingManager, AmbientOcclusionManger, MotionBloorManager and
	/// SsrManager. Update dereferences all four without a null check.
	/// </summary>
	[Space(10)]
	public GameObject gameManager;

    //Ref
    AntialiasingManager antiaMngr;
    AmbientOcclusionManger aoMngr;
    BloomManager bloomMngr;
    MotionBloorManager blurMngr;
    ChromaAberManager chromaMngr;
    VignetteManager vignetteMngr;
	SsrManager ssrMngr;

	PostProcessingBehaviour postProcComp;
	PostProcessingProfile postProcProfile;
	PostProcessingProfile oldPostProcProfile;

    /// <summary>
    /// The cached antialiasing, ambient occlusion and blur levels start at the managers' own field
    /// defaults (3, 3, 1). The first Update therefore changes the profile only when a manager
    /// already holds a different value.
    /// </summary>
    int thisAliasingInt = 3;
    int thisAmbientOcclusionInt = 3;
    int thisBlurInt = 1;
	int thisSsrInt = 1;

	void OnEnable () {
		
		antiaMngr = gameManager.GetComponent<AntialiasingManager>();
		aoMngr = gameManager.GetComponent<AmbientOcclusionManger>();
		blurMngr = gameManager.GetComponent<MotionBloorManager>();
		ssrMngr = gameManager.GetComponent<SsrManager>();

		if(Application.platform == RuntimePlatform.XboxOne) {
			postProcComp = this.GetComponent<PostProcessingBehaviour>();
			postProcComp.profile = xboxOneProfile;
			// Instantiate copies the profile asset. Assigning the copy back means the edits in
			// Update change this camera's copy and not the asset.
			postProcProfile = GameObject.Instantiate(postProcComp.profile);
			postProcComp.profile = postProcProfile;
		} else {
			postProcComp = this.GetComponent<PostProcessingBehaviour>();
			postProcProfile = GameObject.Instantiate(postProcComp.profile);
			postProcComp.profile = postProcProfile;
		}
	}


	void Update () {
		if(Application.platform != RuntimePlatform.XboxOne) {
			// The cache is updated before the switch, so a level outside 0 to 5 is recorded but
			// leaves the profile unchanged.
			if(thisAliasingInt != antiaMngr.aliasingInt) {
				thisAliasingInt = antiaMngr.aliasingInt;
				// The settings value is edited as a local copy and takes effect only when a case
				// assigns it back.
				var antialiasing = postProcProfile.antialiasing.settings;
				// Cases 1 to 5 write the Fxaa method back. Case 0 only disables the model, so the
				// method change is dropped.
				antialiasing.method = AntialiasingModel.Method.Fxaa;
				// Example: level 2 enables the model and applies the Performance FXAA preset.
				switch(thisAliasingInt) {
				case 0:
					postProcProfile.antialiasing.enabled = false;
					break;
				case 1:
					postProcProfile.antialiasing.enabled = true;
					antialiasing.fxaaSettings.preset = AntialiasingModel.FxaaPreset.ExtremePerformance;
					postProcProfile.antialiasing.settings = antialiasing;
					break;
				case 2:
					postProcProfile.antialiasing.enabled = true;
					antialiasing.fxaaSettings.preset = AntialiasingModel.FxaaPreset.Performance;
					postProcProfile.antialiasing.settings = antialiasing;
					break;
				case 3:
					postProcProfile.antialiasing.enabled = true;
					antialiasing.fxaaSettings.preset = AntialiasingModel.FxaaPreset.Default;
					postProcProfile.antialiasing.settings = antialiasing;
					break;
				case 4:
					postProcProfile.antialiasing.enabled = true;
					antialiasing.fxaaSettings.preset = AntialiasingModel.FxaaPreset.Quality;
					postProcProfile.antialiasing.settings = antialiasing;
					break;
				case 5:
					postProcProfile.antialiasing.enabled = true;
					antialiasing.fxaaSettings.preset = AntialiasingModel.FxaaPreset.ExtremeQuality;
					postProcProfile.antialiasing.settings = antialiasing;
					break;
				}
			}

			if(thisAmbientOcclusionInt != aoMngr.ambientOcclusionInt) {
				thisAmbientOcclusionInt = aoMngr.ambientOcclusionInt;
				// Same copy-and-assign pattern: 0 disables the model, and 1 to 4 set the sample
				// count from Lowest to High.
				var ambientOcclusion = postProcProfile.ambientOcclusion.settings;
				switch(thisAmbientOcclusionInt) {
				case 0:
					postProcProfile.ambientOcclusion.enabled = false;
					break;
				case 1:
					postProcProfile.ambientOcclusion.enabled = true;
					ambientOcclusion.sampleCount = AmbientOcclusionModel.SampleCount.Lowest;
					postProcProfile.ambientOcclusion.settings = ambientOcclusion;
					break;
				case 2:
					postProcProfile.ambientOcclusion.enabled = true;
					ambientOcclusion.sampleCount = AmbientOcclusionModel.SampleCount.Low;
					postProcProfile.ambientOcclusion.settings = ambientOcclusion;
					break;
				case 3:
					postProcProfile.ambientOcclusion.enabled = true;
					ambientOcclusion.sampleCount = AmbientOcclusionModel.SampleCount.Medium;
					postProcProfile.ambientOcclusion.settings = ambientOcclusion;
					break;
				case 4:
					postProcProfile.ambientOcclusion.enabled = true;
					ambientOcclusion.sampleCount = AmbientOcclusionModel.SampleCount.High;
					postProcProfile.ambientOcclusion.settings = ambientOcclusion;
					break;
				}
			}

			// Motion blur needs no settings copy, because only its enabled flag changes.
			if(thisBlurInt != blurMngr.blurInt) {
				thisBlurInt = blurMngr.blurInt;
				switch(thisBlurInt) {
				case 0:
					postProcProfile.motionBlur.enabled = false;
					break;
				case 1:
					postProcProfile.motionBlur.enabled = true;
					break;
				}
			}

			if(thisSsrInt != ssrMngr.ssrInt) {
				thisSsrInt = ssrMngr.ssrInt;
				// Level 1 sets Low and level 2 sets High reflection resolution, and 0 disables.
				// Other values only update the cache.
				var ssr = postProcProfile.screenSpaceReflection.settings;
				switch(thisSsrInt) {
				case 0:
					postProcProfile.screenSpaceReflection.enabled = false;
					break;
				case 1:
					postProcProfile.screenSpaceReflection.enabled = true;
					ssr.reflection.reflectionQuality = ScreenSpaceReflectionModel.SSRResolution.Low;
					postProcProfile.screenSpaceReflection.settings = ssr;
					break;
				case 2:
					postProcProfile.screenSpaceReflection.enabled = true;
					ssr.reflection.reflectionQuality = ScreenSpaceReflectionModel.SSRResolution.High;
					postProcProfile.screenSpaceReflection.settings = ssr;
					break;
				}
			}
		}
		// On Xbox One this blur check is the only one that runs, so antialiasing, ambient
		// occlusion and reflections stay as xboxOneProfile sets them.
		if(Application.platform == RuntimePlatform.XboxOne) {
			if(thisBlurInt != blurMngr.blurInt) {
				thisBlurInt = blurMngr.blurInt;
				switch(thisBlurInt) {
				case 0:
					postProcProfile.motionBlur.enabled = false;
					break;
				case 1:
					postProcProfile.motionBlur.enabled = true;
					break;
				}
			}
		}
	}
} //Main compnent closure
