/*
 * Each time the object is enabled, stops and then plays the USSequencer on the same object.
 */
using UnityEngine;
using WellFired;

public class StopPlaySequence : MonoBehaviour 
{
    void OnEnable()
    {
        USSequencer s = GetComponent<USSequencer>();
        s.Stop();
        s.Play();
    }
}
