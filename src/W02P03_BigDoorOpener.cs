/*
 * On Start, crossfades both door Animations to the same open clip and plays the open sound once on
 * each door's AudioSource, so the doors open as soon as the component starts.
 */
using UnityEngine;
using DG.Tweening;

public class W02P03_BigDoorOpener : MonoBehaviour
{

    public Animation bigDoor01;
    public Animation bigDoor02;

    [Space]
    public AnimationClip bigDoorOpenAnim;

    [Space]
    public AudioSource bigDoor01Source;
    public AudioSource bigDoor02Source;

    [Space]
    public AudioClip bigDoorOpenClip;

    void Start()
    {

        bigDoor01.wrapMode = WrapMode.Default;
        bigDoor02.wrapMode = WrapMode.Default;

        bigDoor01.CrossFade(bigDoorOpenAnim.name);
        bigDoor01Source.PlayOneShot(bigDoorOpenClip);

        bigDoor02.CrossFade(bigDoorOpenAnim.name);
        bigDoor02Source.PlayOneShot(bigDoorOpenClip);

    }
}
