/*
 * When the player enters the trigger, the monster plays its look-down clip and a sound. When the
 * player leaves, it goes back to a looping idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class World01_BigMonsterAnimator : MonoBehaviour {
	public Animation bigMonster;
	public AnimationClip idleAnimation;
    public AnimationClip lookDownAnimation;
    public AudioClip monsterSight;
	private bool canLook;
	public float waitFor = 1.2f;

	void Start () {
		canLook = true;
	}

	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
			if (canLook == true)
			{
				bigMonster.wrapMode = WrapMode.Default;
				bigMonster.CrossFade(lookDownAnimation.name);
				gameObject.GetComponent<AudioSource>().PlayOneShot(monsterSight);
			}
			
        }
    }

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && canLook == true)
		{
			// Clearing canLook blocks a new look-down until BackToIdle has waited waitFor seconds
			// (1.2 by default).
			canLook = false;
			bigMonster.wrapMode = WrapMode.Loop;
			bigMonster.CrossFade(idleAnimation.name);
			StartCoroutine("BackToIdle");
		}
	}

	IEnumerator BackToIdle()
    {
		yield return new WaitForSeconds(waitFor);
		canLook = true;
	}
}
