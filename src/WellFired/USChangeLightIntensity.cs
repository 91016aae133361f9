/*
 * A sequencer event that sets a light's intensity to newIntensity once when fired in play mode, as
 * an instant change with no fade.
 */
using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Change Light Intensity")]
    [USequencerEvent("-Custom/Change Light Intensity")]
    [USequencerEventHideDuration]
    public class USChangeLightIntensity : USEventBase 
    {
        public Light _light;
        public float newIntensity;
        
        public override void FireEvent() 
        {
            if (!Application.isPlaying)
                return;

            // _light must be assigned, because nothing here checks for null.
            _light.intensity = newIntensity;
        }
        
        public override void ProcessEvent (float deltaTime) 
        {
        }
    }
}
