/*
 * A sequencer event that feeds fixed movement input through GameManager while it runs. FireEvent
 * sets a flag, and Update then writes canBeFakeMoved and the two axis values each frame. EndEvent,
 * StopEvent and UndoEvent all clear the flag and zero the values.
 */
using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Fake Movement")]
    [USequencerEvent("-Custom/Fake Movement")]
    public class USFakeMovement : USEventBase
    {
        [Header("Fake Movement")]
        public vp_FPInput playerInput;
        public float movVec_x;
        public float movVec_y;

        /// <summary>
        /// Set by FireEvent and cleared by EndEvent. Update writes to GameManager only while it is
        /// true.
        /// </summary>
        private bool activate;

        public void Update()
        {
            if (activate)
            {
                GameManager.canBeFakeMoved = true;
                // movVec_y goes to fake_ver and movVec_x to fake_hor.
                GameManager.fake_ver = movVec_y;
                GameManager.fake_hor = movVec_x;
            }
        }

        public override void FireEvent()
        {
            if (!Application.isPlaying)
                return;

            activate = true;
        }

        public override void ProcessEvent(float deltaTime)
        {
        }

        public override void EndEvent()
        {
            activate = false;
            GameManager.canBeFakeMoved = false;
            GameManager.fake_ver = 0f;
            GameManager.fake_hor = 0f;
        }

        /// <summary>
        /// Stop and Undo both end up in EndEvent, so the fake input is reset however the event
        /// ends.
        /// </summary>
        public override void StopEvent()
        {
            UndoEvent();
        }

        public override void UndoEvent()
        {
            EndEvent();
        }
    }
}
