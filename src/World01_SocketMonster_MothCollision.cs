/*
 * Raises the moth's hands when the player enters the trigger and lowers them when the player
 * leaves. The raise coroutine plays the up clip once and then loops the idle-up clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class World01_SocketMonster_MothCollision : MonoBehaviour
{
    public Animation mothHands;
    public AnimationClip moveHands_Up;
    public AnimationClip moveHands_Down;
    public AnimationClip moveHands_IdleUp;

    private void Start()
    {
        
    }
    private void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            StartCoroutine("MoveHandUp");
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Stopping by name works because MoveHandUp was started by name. Without this, the
            // pending switch to the idle loop could fire after the hands had gone down.
            StopCoroutine("MoveHandUp");
            mothHands.wrapMode = WrapMode.Default;
            mothHands.CrossFade(moveHands_Down.name);
        }
    }
    IEnumerator MoveHandUp()
    {
        mothHands.wrapMode = WrapMode.Default;
        mothHands.CrossFade(moveHands_Up.name);
        yield return new WaitForSeconds(moveHands_Up.length);
        mothHands.wrapMode = WrapMode.Loop;
        mothHands.CrossFade(moveHands_IdleUp.name);
    }
}
