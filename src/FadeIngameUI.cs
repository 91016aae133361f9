/*
 * One-shot trigger text: the Text starts invisible, and the first Player collider to enter
 * disables this trigger and fades the text to the fadeTo alpha over two seconds. After
 * fadeBackAfter more seconds, FadeBack fades every text in textToFadeBack to zero if fadeBack is
 * set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeIngameUI : MonoBehaviour
{
    public Text _text;

    [Space]
    public bool fadeBack;
    public Text[] textToFadeBack;

    public float fadeTo = 1.0f;
    public float fadeBackAfter = 1.0f;

    Color noAlpha = new Color(1, 1, 1, 0);

    // Start is called before the first frame update
    void Start()
    {
        // This also forces the RGB to white, replacing any colour set in the inspector.
        _text.color = noAlpha;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<Collider>().enabled = false;
            _text.DOFade(fadeTo, 2.0f).SetEase(Ease.Linear).OnComplete(() => Invoke("FadeBack", fadeBackAfter));
        }
    }

    void FadeBack()
    {
        if(fadeBack)
        {
            for (int i = 0; i < textToFadeBack.Length; i++)
            {
                textToFadeBack[i].DOFade(0, 2.0f).SetEase(Ease.Linear);
            }
        }
    }
}
