/*
 * Runs a one-shot reveal in which a bush lights up and a snake moves into place. BushActive starts
 * a coroutine that waits one second, turns on the bush material's emission, cross-fades the snake
 * into its entry clip and swaps its audio. Once that clip has nearly finished, it replaces one set
 * of colliders with another, hides the bush, loops the settled clip and brings the loop audio
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SnakeWire_Bush : MonoBehaviour
{
    [Header("Bush Stuff")]
    public Renderer bushRnd;
    public int materialInt;
    public Color emissionColor = Color.white;
    public float emissionValue = 1f;

    [Header("Snake Collider")]
    public Collider[] colliderBefore;
    public Collider[] colliderAfter;

    [Header("Snake Animation")]
    public Animation snakeAnim;
    public AnimationClip snakeGoInPos;
    public AnimationClip snakeInPosLoop;

    [Header("Snake Audio")]
    public AudioSource snakeSourceLoop;
    public AudioSource snakeSource;
    public AudioClip snakeInPos;

    // Start is called before the first frame update
    void Start()
    {
        bushRnd.materials[materialInt].EnableKeyword("_EMISSION");
        // Emission is enabled but set to zero colour, so the bush starts unlit and later needs
        // only a SetColor call.
        bushRnd.materials[materialInt].SetColor("_EmissionColor", Color.black * 0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BushActive()
    {
        StartCoroutine("BushActive_Coroutine");
    }

    IEnumerator BushActive_Coroutine()
    {
        yield return new WaitForSeconds(1f);

        // Bush Activation
        bushRnd.materials[materialInt].EnableKeyword("_EMISSION");
        // The colour is scaled by emissionValue; for example, white with 2 gives (2,2,2,2).
        bushRnd.materials[materialInt].SetColor("_EmissionColor", emissionColor * emissionValue);

        // Snake Anim
        snakeAnim.wrapMode = WrapMode.Default;
        snakeAnim.CrossFade(snakeGoInPos.name);

        // Snake Audio
        snakeSourceLoop.DOFade(0f, 0.5f);
        snakeSource.PlayOneShot(snakeInPos);

        // Waits the entry clip's length minus 0.1 s (1.9 s for a 2 s clip), so the collider swap
        // and the loop cross-fade begin just before that clip ends.
        yield return new WaitForSeconds(snakeGoInPos.length - 0.1f);

        // Snake Collider
        for(int i = 0; i < colliderBefore.Length; i++)
        {
            colliderBefore[i].gameObject.SetActive(false);
        }
        for(int j = 0; j < colliderAfter.Length; j++)
        {
            colliderAfter[j].gameObject.SetActive(true);
        }

        // Bush Material
        bushRnd.enabled = false;

        // Snake Anim
        snakeAnim.wrapMode = WrapMode.Loop;
        snakeAnim.CrossFade(snakeInPosLoop.name);

        // Snake Audio
        snakeSourceLoop.DOFade(0.5f, 0.5f);

        StopCoroutine("BushActive_Coroutine");
    }
}
