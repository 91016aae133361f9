/*
 * When the player enters this trigger, disables the phone component and fades the booth's audio
 * source to silence over one second.
 */
using UnityEngine;
using DG.Tweening;

#pragma warning disable 649

public class W01P01_StopCabina : MonoBehaviour {
    public AudioSource cabinaSource;
    public W01P01_Phone phoneComp;

    void OnTriggerEnter ( Collider other ) {
        if ( other.gameObject.tag == "Player" ) {
            phoneComp.enabled = false;
            cabinaSource.DOFade ( 0f, 1f );
        }
    }
}
