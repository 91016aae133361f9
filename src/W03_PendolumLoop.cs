/*
 * Plays a repeating sound pattern after an initial delay: three different random clips from
 * indices 0–3, each waited out for its length, then clip 0 again. clips needs at least four
 * entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class W03_PendolumLoop : MonoBehaviour
{

    public float delay;

    [Space]
    public AudioSource _source;

    [Space]
    public AudioClip[] clips;

    /// <summary>
    /// Pool of clip indices still available in the current cycle; each pick removes its index so
    /// the three random clips in a cycle never repeat.
    /// </summary>
    List<int> controlList = new List<int>
    {0, 1, 2, 3};

    IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);

        // Started after the delay, so the loop runs for the rest of the object's life.
        StartCoroutine("PlayLoop");
    }

    IEnumerator PlayLoop()
    {

        while (true)
        {
            // After three removals one index is left, so the pool is refilled at the start of
            // every cycle.
            if (controlList.Count < 2)
            {
                controlList.Clear();
                controlList.Add(0);
                controlList.Add(1);
                controlList.Add(2);
                controlList.Add(3);
            }

            int pick01 = UnityEngine.Random.Range(0, controlList.Count);
            _source.PlayOneShot(clips[controlList[pick01]]);
            yield return new WaitForSeconds(clips[controlList[pick01]].length);
            controlList.RemoveAt(pick01);

            int pick02 = UnityEngine.Random.Range(0, controlList.Count);
            _source.PlayOneShot(clips[controlList[pick02]]);
            yield return new WaitForSeconds(clips[controlList[pick02]].length);
            controlList.RemoveAt(pick02);

            int pick03 = UnityEngine.Random.Range(0, controlList.Count);
            _source.PlayOneShot(clips[controlList[pick03]]);
            yield return new WaitForSeconds(clips[controlList[pick03]].length);
            controlList.RemoveAt(pick03);

            // Clip 0 closes every cycle, even when it was also one of the three random picks.
            _source.PlayOneShot(clips[0]);
            yield return new WaitForSeconds(clips[0].length);

        }

    }

}
