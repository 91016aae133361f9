/*
 * Light dropper carried by the player. It plays run, walk or idle from the player's movement, and
 * while it is idle and enabled, pressing E drops the next of three bulbs. Each drop hides a
 * carried bulb, spawns its droppable copy under bigTrans at the matching spawn point and hands it
 * to the monster AI. Two flags gate dropping: ShowHide sets canDrop and ShowHide_Trigger sets
 * canTriggerDrop. Both tween the dropper between local Y -1.05 (shown) and -2.5 (hidden).
 * ResetDropLight hides the dropper, restores the carried bulbs and arms the bush again after the
 * monster fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class World01_SocketMonster_DropLight : MonoBehaviour
{
    public Animation dropperAni; 
    public AnimationClip dropClip;
    public AnimationClip idleClip;
    public AnimationClip runClip;
    public AnimationClip walkClip;
    public CharacterController playerController;

    /// <summary>
    /// The three arrays are indexed in parallel by lightBulbsDropped: the carried bulb, the prefab
    /// to spawn and the spawn point.
    /// </summary>
    public GameObject[] lightBulbs = new GameObject[3];
    public GameObject[] lightBulbsToDrop = new GameObject[3];
    public Transform[] lightBulbsToDrop_Trans = new Transform[3];
    public Wordl01_SocketMonster_AI monsterAi;
    public World01_ObtainLightDropper lightDropperBush;
    public Transform bigTrans;
    int lightBulbsDropped;

    [HideInInspector]
    public bool canDrop;
    [HideInInspector]
    public bool canTriggerDrop;



    private void Start()
    {
        // -1 means nothing has been dropped yet. DropLight increments before indexing, so the
        // first drop uses index 0 and the third uses index 2.
        lightBulbsDropped = -1;
        canDrop = true;
        canTriggerDrop = true;
        ShowHide();
    }
    private void Update()
    {
        if (canDrop && canTriggerDrop)
        {
            if (GameManager.isRunning) // RUN
            {
                dropperAni.wrapMode = WrapMode.Loop;
                dropperAni.CrossFade(runClip.name);
            }
            else if (playerController.velocity.x != 0 || playerController.velocity.z != 0) // WALK
            {
                dropperAni.wrapMode = WrapMode.Loop;
                dropperAni.CrossFade(walkClip.name);
            }
            else // IDLE
            {
                dropperAni.wrapMode = WrapMode.Loop;
                dropperAni.CrossFade(idleClip.name);
                if (Input.GetKeyUp(KeyCode.E))
                {
                    // Index 2 is the last bulb, so no drop starts after the third.
                    if (lightBulbsDropped != 2)
                    {
                        // Cleared before the coroutine starts, so further E presses and animation
                        // switching stop for the length of the drop.
                        canDrop = false;
                        StartCoroutine("DropLight");
                    }
                }
            }            
        }
    }
    IEnumerator DropLight()
    {
        lightBulbsDropped++;
        dropperAni.wrapMode = WrapMode.Default;
        dropperAni.CrossFade(dropClip.name);
        // The bulb is spawned half-way through the drop clip, and control returns at the end of
        // the clip.
        yield return new WaitForSeconds(dropClip.length * 0.5f);
        GameObject lightObj = Instantiate(lightBulbsToDrop[lightBulbsDropped], lightBulbsToDrop_Trans[lightBulbsDropped].position, lightBulbsToDrop_Trans[lightBulbsDropped].rotation);
        lightObj.name = "NewLightBulb_" + lightBulbsDropped.ToString();
        lightObj.transform.parent = bigTrans;
        lightBulbs[lightBulbsDropped].SetActive(false);
        yield return new WaitForSeconds(dropClip.length * 0.5f);
        canDrop = true;
        dropperAni.wrapMode = WrapMode.Loop;
        dropperAni.CrossFade(idleClip.name);
        // The third call makes the monster plan its route to all three bulbs.
        monsterAi.PlaceLightInPool(lightObj.transform);
        yield return new WaitForSeconds(1);
        if (lightBulbsDropped == 2)
            ShowHide(showHide: "hide");
    }
    public void ResetDropLight()
    {
        ShowHide(showHide: "hide");
        lightBulbsDropped = -1;
        StartCoroutine("ResetShow");
    }
    public void ShowHide(string showHide = "show")
    {
        // Any string other than "show" or "hide" changes nothing.
        if (showHide == "show")
        {
            this.gameObject.GetComponent<Transform>().DOLocalMoveY(-1.05f, 1);
            canDrop = true;
        }
        if (showHide == "hide")
        {
            canDrop = false;
            this.gameObject.GetComponent<Transform>().DOLocalMoveY(-2.5f, 1);
        }
    }
    /// <summary>
    /// Works like ShowHide, but it sets canTriggerDrop and leaves canDrop untouched.
    /// </summary>
    public void ShowHide_Trigger(string showHide = "show")
    {
        if (showHide == "show")
        {
            this.gameObject.GetComponent<Transform>().DOLocalMoveY(-1.05f, 1);
            canTriggerDrop = true;
        }
        if (showHide == "hide")
        {
            canTriggerDrop = false;
            this.gameObject.GetComponent<Transform>().DOLocalMoveY(-2.5f, 1);
        }
    }
    IEnumerator ResetShow()
    {
        // The carried bulbs reappear 1.5 seconds after the hide tween starts, and the bush is
        // armed again so the player can take the dropper once more.
        yield return new WaitForSeconds(1.5f);
        lightBulbs[0].SetActive(true);
        lightBulbs[1].SetActive(true);
        lightBulbs[2].SetActive(true);
        lightDropperBush.SetCanGetDropper();
    }
}
