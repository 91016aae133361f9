// Stand-in for Unity Standard Assets' image effects (UnityStandardAssets.ImageEffects) that src/
// switches and reads: bloom (with its quality), camera motion blur, and vignette with chromatic
// aberration. Components with their settings as data; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Bloom : MonoBehaviour
    {
        public enum BloomQuality { Cheap = 0, High = 1 }
        public BloomQuality quality = BloomQuality.High;
    }
    public class CameraMotionBlur : MonoBehaviour { }
    public class VignetteAndChromaticAberration : MonoBehaviour { }
}
