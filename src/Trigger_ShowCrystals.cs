/*
 * On the first Player entry, disables its own collider and fades in one, two or three crystal
 * images, chosen by crystalNumber. Each image fades in over one second, holds for hideAfter
 * seconds, then fades back out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Trigger_ShowCrystals : MonoBehaviour 
{
    [Space]
    public Image crystal01;
    public Image crystal02;
    public Image crystal03;

    [Range(1, 3)]
    public int crystalNumber = 1;

    [Space]
    public float hideAfter = 0.5f;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<Collider>().enabled = false;

            // All selected crystals fade in together, each with its own callback. With the
            // defaults, each is fully visible at 1 s, starts hiding at 1.5 s and is gone at 2 s.
            switch (crystalNumber)
            {
                case 1:
                    crystal01.DOFade(1f, 1f).SetEase(Ease.Linear).OnComplete(delegate
                    {
                        DoOnComplete(crystal01);
                    });
                    break;
                case 2:
                    crystal01.DOFade(1f, 1f).SetEase(Ease.Linear).OnComplete(delegate
                    {
                        DoOnComplete(crystal01);
                    });
                    crystal02.DOFade(1f, 1f).SetEase(Ease.Linear).OnComplete(delegate
                    {
                        DoOnComplete(crystal02);
                    });
                    break;
                case 3:
                    crystal01.DOFade(1f, 1f).SetEase(Ease.Linear).OnComplete(delegate
                    {
                        DoOnComplete(crystal01);
                    });
                    crystal02.DOFade(1f, 1f).SetEase(Ease.Linear).OnComplete(delegate
                    {
                        DoOnComplete(crystal02);
                    });
                    crystal03.DOFade(1f, 1f).SetEase(Ease.Linear).OnComplete(delegate
                    {
                        DoOnComplete(crystal03);
                    });
                    break;
            }
        }
    }

    void DoOnComplete(Image picToFade)
    {
        // SetDelay holds the fade-out for hideAfter seconds after the fade-in completes.
        picToFade.DOFade(0f, 0.5f).SetEase(Ease.Linear).SetDelay(hideAfter);
    }
}
