/*
 * A sequencer event that hands over from one cutscene object to another by deactivating
 * cutsceneFrom and activating cutsceneTo. The swap happens at once or after waitFor seconds in a
 * coroutine. Only the immediate path can also move everything under objLayer to layer 0.
 */
using UnityEngine;
using System.Collections;

namespace WellFired
{
    [USequencerFriendlyName("Change Sequence")]
    [USequencerEvent("-Custom/Change Sequence")]
    [USequencerEventHideDuration]
    public class USChangeSequenceEvent : USEventBase
    {
        public GameObject cutsceneFrom;
        public GameObject cutsceneTo;
        public float waitFor;

        public bool directChanges = true;

        public bool changeLayerToo;
        public GameObject objLayer;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
                return;

            // Both cutscene objects must be assigned, and if either is missing only a warning is
            // logged.
            if (cutsceneFrom != null && cutsceneTo != null)
            {
                if (directChanges)
                {
                    if (changeLayerToo)
                    {
                        // Passing true includes inactive children. The result also contains
                        // objLayer's own Transform, so objLayer itself moves to layer 0 as well.
                        Transform[] childs = objLayer.GetComponentsInChildren<Transform>(true);
                        foreach (Transform child in childs)
                        {
                            child.gameObject.layer = 0;
                        }
                    }
                    // Deactivation comes first, so both cutscenes are never active together.
                    cutsceneFrom.SetActive(false);
                    cutsceneTo.SetActive(true);
                }
                else
                {
                    // The delayed path skips the layer change even when changeLayerToo is set.
                    StartCoroutine("ChangeCutscenes");
                }
            }
            else
            {
                Debug.LogWarning("No receiver");
            }
        }

        IEnumerator ChangeCutscenes()
        {
            // WaitForSeconds uses scaled time, so a time scale of 0 holds the swap back.
            yield return new WaitForSeconds(waitFor);
            cutsceneFrom.SetActive(false);
            cutsceneTo.SetActive(true);
        }

        public override void ProcessEvent(float deltaTime)
        {
        }
    }
}
