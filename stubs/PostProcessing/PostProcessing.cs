// Stand-in for Unity's Post-processing Stack v1 (UnityEngine.PostProcessing): the behaviour that
// holds a profile, and the profile's models that src/ switches, as data. Nothing is drawn.
namespace UnityEngine.PostProcessing
{
    /// <summary>The camera component that renders with a profile.</summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }

    /// <summary>A profile asset (a ScriptableObject in Unity). Instantiate gives a deep copy.</summary>
    public class PostProcessingProfile : Object
    {
        public AntialiasingModel antialiasing = new AntialiasingModel();
        public AmbientOcclusionModel ambientOcclusion = new AmbientOcclusionModel();
        public ScreenSpaceReflectionModel screenSpaceReflection = new ScreenSpaceReflectionModel();
        public MotionBlurModel motionBlur = new MotionBlurModel();

        internal override Object CloneAsset()
        {
            var p = new PostProcessingProfile { name = name + "(Clone)", hideFlags = hideFlags };
            p.antialiasing = (AntialiasingModel)antialiasing.Copy();
            p.ambientOcclusion = (AmbientOcclusionModel)ambientOcclusion.Copy();
            p.screenSpaceReflection = (ScreenSpaceReflectionModel)screenSpaceReflection.Copy();
            p.motionBlur = (MotionBlurModel)motionBlur.Copy();
            return p;
        }
    }

    /// <summary>One effect of a profile: on or off, and (in the subclasses) its settings, a struct
    /// that is read and written back whole.</summary>
    public abstract class PostProcessingModel
    {
        public bool enabled;
        internal PostProcessingModel Copy() => (PostProcessingModel)MemberwiseClone();
    }

    public class AntialiasingModel : PostProcessingModel
    {
        public enum Method { Fxaa, Taa }
        public enum FxaaPreset { ExtremePerformance, Performance, Default, Quality, ExtremeQuality }
        public struct FxaaSettings { public FxaaPreset preset; }
        public struct Settings { public Method method; public FxaaSettings fxaaSettings; }

        Settings m_Settings = new Settings { method = Method.Fxaa, fxaaSettings = new FxaaSettings { preset = FxaaPreset.Default } };
        public Settings settings { get => m_Settings; set => m_Settings = value; }
    }

    public class AmbientOcclusionModel : PostProcessingModel
    {
        public enum SampleCount { Lowest, Low, Medium, High }
        public struct Settings { public SampleCount sampleCount; }

        Settings m_Settings = new Settings { sampleCount = SampleCount.Medium };
        public Settings settings { get => m_Settings; set => m_Settings = value; }
    }

    public class ScreenSpaceReflectionModel : PostProcessingModel
    {
        public enum SSRResolution { High, Low }
        public struct ReflectionSettings { public SSRResolution reflectionQuality; }
        public struct Settings { public ReflectionSettings reflection; }

        Settings m_Settings = new Settings { reflection = new ReflectionSettings { reflectionQuality = SSRResolution.Low } };
        public Settings settings { get => m_Settings; set => m_Settings = value; }
    }

    /// <summary>Motion blur: src/ only switches it on and off.</summary>
    public class MotionBlurModel : PostProcessingModel { }
}
