/*
 * Polls two PixiInteraction components and, once both report done, opens a big door two seconds
 * later with its animation and sound.
 */
using UnityEngine;

public class W03P06_Salt01PixiMngr : MonoBehaviour
{
    public PixiInteraction pixi01;
    public PixiInteraction pixi02;

    [Space]
    public Animation bigDoorAnim;
    public AnimationClip bigDoorOpen;

    [Space]
    public AudioSource bigDoorSource;
    public AudioClip bigDoorClip;

    private bool done;

    void Update ()
    {
        if (this.done == false && this.pixi01.done && this.pixi02.done)
        {
            done = true;

            // done is set before scheduling, so OpenDoor is invoked only once.
            Invoke("OpenDoor", 2.0f);
        }
    }

    void OpenDoor ()
    {
        // ClampForever holds the door on the last frame of the open clip.
        this.bigDoorAnim.wrapMode = WrapMode.ClampForever;
        this.bigDoorAnim.CrossFade(this.bigDoorOpen.name);

        this.bigDoorSource.PlayOneShot(this.bigDoorClip);
    }
}
