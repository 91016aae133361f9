using UnityEngine;

namespace WellFired
{
    /// <summary>
    /// Sets player movement and look permissions at fire time and can put a second set of values
    /// back when the event ends.
    /// </summary>
    [WellFired.USequencerFriendlyName("Set Player Actions")]
    [WellFired.USequencerEvent("-Custom/Set Player Actions")]

    public class USSetPlayerActions : WellFired.USEventBase
    {
        ///<summary>
        /// Base Var
        ///<summary>
        [Header("Actions")]
        public bool _canRun = true;
        public bool _canJump = true; 
        public bool _canBeMoved = true; 
        public bool _canMouseLook = true;

        ///<summary>
        /// Restore State
        ///<summary>
        [Header("Restore On End")]
        public bool restoreOnEnd = true;

        ///<summary>
        /// Restore Var
        ///<summary>
        public bool __canRun = true;
        public bool __canJump = true; 
        public bool __canBeMoved = true; 
        public bool __canMouseLook = true;

        ///<summary>
        ///Run at Start
        ///<summary>
        public override void FireEvent()
        {
            if(!Application.isPlaying)
                return;

            GameManager.canRun = _canRun;
            GameManager.canJump = _canJump;
            GameManager.canBeMoved = _canBeMoved;
            GameManager.canMouseLook = _canMouseLook;
        }

        ///<summary>
        ///Run during update 
        ///<summary>
        public override void ProcessEvent(float deltaTime)
        {
            
        }

        ///<summary>
        ///Run on end  
        ///<summary>
        public override void EndEvent()
        {
            // End, stop and undo all apply the same restore set, so scrubbing back leaves the same
            // flags as playing the event through.
            if(restoreOnEnd)
                RestoreState();
        }

        ///<summary>
        ///Run on Stop 
        ///<summary>
        public override void StopEvent()
        {
            UndoEvent();
        }

        ///<summary>
        ///Run on Undo 
        ///<summary>
        public override void UndoEvent()
        {
            if(restoreOnEnd)
                RestoreState();
        }

        ///<summary>
        ///Restore player actions
        ///<summary>
        void RestoreState()
        {
            GameManager.canRun = __canRun;
            GameManager.canJump = __canJump;
            GameManager.canBeMoved = __canBeMoved;
            GameManager.canMouseLook = __canMouseLook;
        }
    }
}
