using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches a shared static counter and, once it reaches two, retracts the wire and opens the
/// blocking cube a single time.
/// </summary>
public class World01_TwoSwitch_Manager : MonoBehaviour
{
    [Header("Blocking Cube")]
    public Animation blockCube;
    public AnimationClip blockCubeAni;
    public Collider blockCubeColl;

    [Header("Blocking Wire")]
    public Animation blockingWire;
    public AnimationClip unStretch;
    public Collider blockingWire_Coll;

    /// <summary>
    /// Static, so the value is shared by every instance; Start resets it on each load of the level
    /// and otherwise only the wire switch code changes it.
    /// </summary>
    public static int switchActivated;
    public static bool isDone;

    private void Start()
    {
        switchActivated = 0;
        isDone = false;
    }
    private void Update()
    {
        if (!isDone)
        {
            // Compares with exactly two; any other count, including negative, does nothing.
            if (switchActivated == 2)
            {
                StartCoroutine("CompletedPuzzle");
            }
        }
    }
    IEnumerator CompletedPuzzle()
    {
        // Set before the first yield so that Update does not start the coroutine again on the
        // following frames.
        isDone = true;
        yield return new WaitForSeconds(0.5f);
        // PLAY 'BLOCKING WIRE' WRAP IN ANIMATION.
        blockingWire.wrapMode = WrapMode.ClampForever;
        blockingWire.CrossFade(unStretch.name);
        blockingWire_Coll.enabled = false;

        // Waits for the whole retract clip so the cube opens only after the wire is out of the
        // way.
        yield return new WaitForSeconds(unStretch.length);  // WAIT FOR ABOVE ANIMATION TO COMPLETE
        // PLAY 'BLOCKING CUBE' OPEN ANIMATION.
        blockCube.wrapMode = WrapMode.ClampForever;
        blockCube.Play(blockCubeAni.name);
        blockCubeColl.enabled = false;
    }
}
