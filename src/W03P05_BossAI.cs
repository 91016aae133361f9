/*
 * Runs a boss with two arms. Each accepted Hit locks one arm in one of three poses, removes that
 * arm's Generic_DeathTrigger and makes its collider solid. The first lock plays a short body hit
 * and then returns to idle. The second plays the heavier hit and enables deathInt. Boss_Death
 * plays the body death and, for each locked arm, the death clip that matches its pose. It then may
 * enable the achievement object, shows the death particle and opens the door.
 */
using UnityEngine;
using System.Collections;

public class W03P05_BossAI : MonoBehaviour {

	public GameObject deathInt;
	public GameObject leftColliderObj;
	public GameObject rightColliderObj;
	[Space]
	public GameObject deathParticle;
	[Header("Boss Anim")]
	public Animation bodyAnim;
	public Animation rightArmAnim;
	public Animation leftArmAnim;
	[Header("Body Anim")]
	public AnimationClip bodyShow;
	public AnimationClip bodyIdle;
	public AnimationClip bodyHit01;
	public AnimationClip bodyHit02;
	public AnimationClip BodyHit02Idle;
	public AnimationClip bodyDeath;
	[Header("Right Arm Anim")]
	public AnimationClip rightArmShow;
	public AnimationClip rightArmIdle;
	public AnimationClip rightArmLockPos1;
	public AnimationClip rightArmLockPos2;
	public AnimationClip rightArmLockPos3;
	public AnimationClip rightArmDeath1;
	public AnimationClip rightArmDeath2;
	public AnimationClip rightArmDeath3;
	[Header("Left Arm Anim")]
	public AnimationClip leftArmShow;
	public AnimationClip leftArmIdle;
	public AnimationClip leftArmLockPos1;
	public AnimationClip leftArmLockPos2;
	public AnimationClip leftArmLockPos3;
	public AnimationClip leftArmDeath1;
	public AnimationClip leftArmDeath2;
	public AnimationClip leftArmDeath3;
	[Header("Door")]
	public Animation doorAnim;
	public AnimationClip doorOpen;
	[Header("Boss Source")]
	public AudioSource voiceSource;
	[Space]
	public AudioClip pain01Clip;
	public AudioClip pain02Clip;
	public AudioClip deathClip;
	[Space]
	[Header("Achievement")]
	public GameObject achPC;
	/// <summary>
	/// Set by GoCanKill; nothing in this class reads it.
	/// </summary>
	[HideInInspector]public bool canKill;
	[HideInInspector]public bool leftDone;
	[HideInInspector]public bool rightDone;
	[HideInInspector]public bool increasingLock;
	/// <summary>
	/// Counts accepted hits; only the values 1 and 2 trigger a body reaction.
	/// </summary>
	[HideInInspector]public int lockedArm;
	/// <summary>
	/// Zero until the arm is locked; 1 to 3 later picks that arm's death clip.
	/// </summary>
	int leftArmPos;
	int rightArmPos;

	public void GoCanKill(){
		canKill = true;
	}

	/// <summary>
	/// lockedArm rises before pos and arm are checked. A pos outside 1 to 3, or an arm other than
	/// "left" or "right", still counts as a hit and plays the body reaction without locking any
	/// arm.
	/// </summary>
	public void Hit(int pos, string arm){
		// Only RestoreIdle_Hit01 clears increasingLock. Hits during the first hit animation are
		// therefore ignored, and once the second hit is accepted, no later call gets through.
		if(increasingLock == false){
			increasingLock = true;
			lockedArm++;

			if(pos == 1) {
				if(arm == "left"){
					leftArmPos = 1;
					leftArmAnim.wrapMode = WrapMode.Loop;
					leftArmAnim.CrossFade(leftArmLockPos1.name);
					// Destroy removes the component at the end of the frame. With isTrigger off,
					// the arm's collider blocks movement instead of sending trigger events.
					Destroy(leftColliderObj.GetComponent<Generic_DeathTrigger>());
					leftColliderObj.GetComponent<Collider>().isTrigger = false;
				}
				if(arm == "right") {
					rightArmPos = 1;
					rightArmAnim.wrapMode = WrapMode.Loop;
					rightArmAnim.CrossFade(rightArmLockPos1.name);
					Destroy(rightColliderObj.GetComponent<Generic_DeathTrigger>());
					rightColliderObj.GetComponent<Collider>().isTrigger = false;
				}
			} else if (pos == 2) {
				if(arm == "left"){
					leftArmPos = 2;
					leftArmAnim.wrapMode = WrapMode.Loop;
					leftArmAnim.CrossFade(leftArmLockPos2.name);
					Destroy(leftColliderObj.GetComponent<Generic_DeathTrigger>());
					leftColliderObj.GetComponent<Collider>().isTrigger = false;
				}
				if(arm == "right") {
					rightArmPos = 2;
					rightArmAnim.wrapMode = WrapMode.Loop;
					rightArmAnim.CrossFade(rightArmLockPos2.name);
					Destroy(rightColliderObj.GetComponent<Generic_DeathTrigger>());
					rightColliderObj.GetComponent<Collider>().isTrigger = false;
				}
			} else if (pos == 3) {
				if(arm == "left"){
					leftArmPos = 3;
					leftArmAnim.wrapMode = WrapMode.Loop;
					leftArmAnim.CrossFade(leftArmLockPos3.name);
					Destroy(leftColliderObj.GetComponent<Generic_DeathTrigger>());
					leftColliderObj.GetComponent<Collider>().isTrigger = false;
				}
				if(arm == "right") {
					rightArmPos = 3;
					rightArmAnim.wrapMode = WrapMode.Loop;
					rightArmAnim.CrossFade(rightArmLockPos3.name);
					Destroy(rightColliderObj.GetComponent<Generic_DeathTrigger>());
					rightColliderObj.GetComponent<Collider>().isTrigger = false;
				}
			}

			// Example: Hit(2, "left") makes lockedArm 1 and plays bodyHit01. After it ends, Hit(3,
			// "right") makes lockedArm 2 and starts Hit02_Coroutine.
			if(lockedArm == 1){
				bodyAnim.wrapMode = WrapMode.Default;
				bodyAnim.CrossFade(bodyHit01.name);
				voiceSource.PlayOneShot(pain01Clip);
				// The coroutine is started by its name string, so it must keep matching the method
				// name.
				StartCoroutine("RestoreIdle_Hit01");
			} else if(lockedArm == 2){
				StartCoroutine("Hit02_Coroutine");
			}
		}
	}

	IEnumerator RestoreIdle_Hit01(){
		// Waits the clip's length in seconds, then loops idle and reopens Hit.
		yield return new WaitForSeconds(bodyHit01.length);
		bodyAnim.wrapMode = WrapMode.Loop;
		bodyAnim.CrossFade(bodyIdle.name);
		increasingLock = false;
	}

	/// <summary>
	/// This coroutine leaves increasingLock set, so after it starts only deathInt can move the
	/// fight on; deathInt is enabled once the hit clip has finished.
	/// </summary>
	IEnumerator Hit02_Coroutine(){
		bodyAnim.wrapMode = WrapMode.Default;
		bodyAnim.CrossFade(bodyHit02.name);
		voiceSource.PlayOneShot(pain02Clip);
		yield return new WaitForSeconds(bodyHit02.length);
		bodyAnim.wrapMode = WrapMode.Loop;
		bodyAnim.CrossFade(BodyHit02Idle.name);
		deathInt.SetActive(true);
	}

	/// <summary>
	/// An arm whose pos is still 0 gets no death clip and keeps its current animation.
	/// </summary>
	public void Boss_Death(){
		bodyAnim.wrapMode = WrapMode.Default;
		rightArmAnim.wrapMode = WrapMode.Default;
		leftArmAnim.wrapMode = WrapMode.Default;

		bodyAnim.CrossFade(bodyDeath.name);
		voiceSource.PlayOneShot(deathClip);
		if(rightArmPos == 1){
			rightArmAnim.CrossFade(rightArmDeath1.name);
		}

		if(rightArmPos == 2){
			rightArmAnim.CrossFade(rightArmDeath2.name);
		}

		if(rightArmPos == 3){
			rightArmAnim.CrossFade(rightArmDeath3.name);
		}

		if(leftArmPos == 1){
			leftArmAnim.CrossFade(leftArmDeath1.name);
		}

		if(leftArmPos == 2){
			leftArmAnim.CrossFade(leftArmDeath2.name);
		}

		if(leftArmPos == 3){
			leftArmAnim.CrossFade(leftArmDeath3.name);
		}

		// Each arm collider object must carry W03P05_BossEverDead. The achievement turns on unless
		// both arms have recorded a Player touch.
		if(leftColliderObj.GetComponent<W03P05_BossEverDead>().deadOnce == false || rightColliderObj.GetComponent<W03P05_BossEverDead>().deadOnce == false){
			achPC.SetActive(true);
		}

		deathParticle.SetActive(true);
		doorAnim.wrapMode = WrapMode.Default;
		doorAnim.CrossFade(doorOpen.name);
	}
}
