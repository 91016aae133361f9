/*
 * Plays a timed phone scene after an interaction. One second later the phone opens with a door
 * sound. After waitForFall more seconds the receiver animation plays and the ringing loop is
 * swapped for an answer sound. Near the end of that clip, an interference sound plays.
 */
using UnityEngine;

#pragma warning disable 649

public class W01P01_Phone : MonoBehaviour {
    [Header ("Phone")]
    public Animation phoneAni;

    public AnimationClip phoneAni_Open;
    public AnimationClip phoneAni_Cornetta;

    [Header ("Audio")]
    public AudioSource phoneSource_Door;

    public AudioClip openDoor;
    public AudioSource phoneSource_Loop;

    public AudioClip answerPhone;
    public AudioClip interfPhone;
    public float waitForFall = 2f;

    public void Interact () {
        // The tag is cleared at once, before the one-second wait begins.
        this.gameObject.tag = "Untagged";
        StartCoroutine ( "Interact_Coroutine" );
    }

    System.Collections.IEnumerator Interact_Coroutine () {
        yield return new WaitForSeconds ( 1f );

        phoneAni.wrapMode = WrapMode.Default;
        phoneAni.CrossFade ( phoneAni_Open.name );
        phoneSource_Door.PlayOneShot ( openDoor );

        yield return new WaitForSeconds ( waitForFall );
        phoneAni.wrapMode = WrapMode.Default;
        phoneAni.CrossFade ( phoneAni_Cornetta.name );
        phoneSource_Loop.Stop ();
        // Turning loop off keeps the stopped ringing source to one-shot clips from here on.
        phoneSource_Loop.loop = false;
        phoneSource_Loop.PlayOneShot ( answerPhone );

        // Waits until one second before the receiver clip ends. For example, a 3 s clip gives a 2
        // s wait.
        yield return new WaitForSeconds ( phoneAni_Cornetta.length - 1f );
        phoneSource_Loop.PlayOneShot ( interfPhone );
    }
}
