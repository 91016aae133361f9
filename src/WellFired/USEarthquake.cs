/*
 * A sequencer event that starts a camera shake on the player through the player's event handler,
 * with strength and length set in the inspector.
 */
using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Earthquake")]
    [USequencerEvent("-Custom/Earthquake")]
    [USequencerEventHideDuration]
    public class USEarthquake : USEventBase
    {
        [Header("Player")]
        public vp_FPPlayerEventHandler _player;

        [Header("Earthquake")]
        public float xStrenght = 0.1f;
        public float yStrenght = 0.1f;
        public float _duration = 2f;

        public void Update()
        {
            // The event's timeline length follows _duration every frame.
            base.Duration = _duration;
        }

        public override void FireEvent()
        {
            if (!Application.isPlaying)
                return;

            // The shake parameters are packed into one Vector3: horizontal and vertical strength
            // in x and y, and the duration in z.
            _player.CameraEarthQuake.TryStart(new Vector3(xStrenght, yStrenght, _duration));
        }

        public override void ProcessEvent(float deltaTime)
        {

        }
    }
}
