/*
 * Random.Range(0, 2) returns 0 or 1, so exactly one of the two clips is chosen at Start and played
 * on loop.
 */
using UnityEngine;
using DG.Tweening;

public class W03P02_MaskedNpc : MonoBehaviour
{

    public AudioSource source;
    public AudioClip sfx1;
    public AudioClip sfx2;

    void Start()
    {

        int pick = UnityEngine.Random.Range(0, 2);

        if (pick < 1)
        {

            source.loop = true;
            source.clip = sfx1;
            source.Play();

        }

        if (pick > 0)
        {

            source.loop = true;
            source.clip = sfx2;
            source.Play();

        }

    }

}
