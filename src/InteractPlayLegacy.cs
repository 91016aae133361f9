/*
 * Interact optionally clears the tag, crossfades to a legacy animation clip and plays an optional
 * one-shot sound.
 */
using UnityEngine;

public class InteractPlayLegacy : MonoBehaviour
{
    [Space]
    public Animation anim;
    public AnimationClip animToPlay;
    public WrapMode _wrapMode;

    [Space]
    public AudioSource _source;
    public AudioClip _clip;

    public bool toggleTag = true;


    public void Interact()
    {
        if (toggleTag)
        {
            gameObject.tag = "Untagged";
        }

        anim.wrapMode = _wrapMode;
        // CrossFade looks the clip up by name, so the clip must be in anim's clip list.
        anim.CrossFade(animToPlay.name);

        if (_clip != null)
        {
            _source.PlayOneShot(_clip);
        }
    }
}
