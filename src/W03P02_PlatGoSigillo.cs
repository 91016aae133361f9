/*
 * Tweens the source volume up to 1 while the sigil is done and down to 0 otherwise, over 0.5 s
 * each time. The fading flag blocks new tweens until the running one completes, so the state is
 * sampled at most once every half second.
 */
using UnityEngine;
using DG.Tweening;

public class W03P02_PlatGoSigillo : MonoBehaviour
{

    public AudioSource platGoSource;

    Focus_Sigillo sigillo;

    bool fading;

    void Start()
    {

        sigillo = GetComponent<Focus_Sigillo>();

    }

    void Update()
    {

        if (fading == false)
        {

            if (sigillo.done == true)
            {

                fading = true;

                platGoSource.DOFade(1f, 0.5f).OnComplete(delegate { fading = false; });

            }
            else
            {

                fading = true;

                platGoSource.DOFade(0f, 0.5f).OnComplete(delegate { fading = false; });

            }

        }

    }


}
