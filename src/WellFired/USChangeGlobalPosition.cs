/*
 * A sequencer event that, when fired in play mode, moves objectTrans to the world position given
 * by the three coordinate fields.
 */
using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Change Global Position")]
    [USequencerEvent("-Custom/Change Global Position")]
    [USequencerEventHideDuration]
    public class USChangeGlobalPosition : USEventBase 
    {
        public Transform objectTrans;
        public float newPos_x;
        public float newPos_y;
        public float newPos_z;

        public override void FireEvent() 
        {
            if (!Application.isPlaying)
                return;

            // This sets the world position, not the local one, so parent transforms do not offset
            // the target.
            objectTrans.position = new Vector3(newPos_x, newPos_y, newPos_z);
        }
        
        public override void ProcessEvent (float deltaTime) 
        {
        }
    }
}
