/*
 * Copies active into GameManager's static canBeControlled and static_canPause flags when the
 * sequencer fires during play, unless canCall is off. Both flags get the same value, so turning
 * control off also turns pausing off.
 */
using UnityEngine;

namespace WellFired
{
    [WellFired.USequencerFriendlyName("Set Can Be Controlled")]
    [WellFired.USequencerEvent("-Custom/Set Can Be Controlled")]
    [WellFired.USequencerEventHideDuration]

    public class USSetCanBeControlled : WellFired.USEventBase
    {
        ///<summary>
        /// Base Var
        ///<summary>
        public bool canCall = true;

        ///<summary>
        /// Var
        ///<summary>
        public bool active = true;

        ///<summary>
        ///Run at Start
        ///<summary>
        public override void FireEvent()
        {
            // Skipped while scrubbing in the editor, so previews leave the static game state
            // unchanged.
            if(!Application.isPlaying)
                return;

            if(canCall)
            {
                GameManager.canBeControlled = active;
                GameManager.static_canPause = active;
            }
        }

        ///<summary>
        ///Run during update 
        ///<summary>
        public override void ProcessEvent(float deltaTime)
        {

        }

    }
}
