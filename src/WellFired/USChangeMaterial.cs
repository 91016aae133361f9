/*
 * A sequencer event that, when fired in play mode, replaces one material slot on a renderer with
 * newMat.
 */
using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Change Material")]
    [USequencerEvent("-Custom/Change Material")]
    [USequencerEventHideDuration]
    public class USChangeMaterial : USEventBase 
    {
        public Renderer objectRenderer;
        public int materialInt;
        public Material newMat;
        
        public override void FireEvent() 
        {
            if (!Application.isPlaying)
                return;

            // materials returns a copy of the array, so the slot is changed in the copy and the
            // whole array is assigned back. materialInt must be a valid slot index.
            Material[] mats = objectRenderer.materials;
            mats[materialInt] = newMat;
            objectRenderer.materials = mats;
        }
        
        public override void ProcessEvent (float deltaTime) 
        {
        }
    }
}
