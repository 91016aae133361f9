/*
 * Crossfades from one music source to another when the player enters a trigger, then either pauses
 * the second track after a short window or keeps it playing once the cutscene object is active.
 * The trigger starts StartPauseMusic; Update and ResumeAudio share the resumed flag, so the second
 * source is restarted and faded up at most once, and each path stops the pending pause coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class W01P01_SwitchMusic : MonoBehaviour {

    public AudioSource meetGuideSource;
    public AudioSource getActSource;

    public GameObject cutsceneObj;
    /// <summary>
    /// Set once the second source has been restarted; after that, neither restart path runs again.
    /// </summary>
    bool resumed;

	void Start () {
		
	}
	
	void Update () {
		if(cutsceneObj.activeSelf && !resumed){
            if(!getActSource.isPlaying || getActSource.volume == 0){
                resumed = true;
                getActSource.Play();
                getActSource.DOFade( 1 , 1);
                StopAllCoroutines();
            }
        }
	}

    void OnTriggerEnter (Collider col) {
        if(col.gameObject.tag == "Player"){
            gameObject.GetComponent<Collider>().enabled = false;
            StartCoroutine("StartPauseMusic");
        }
    }

    IEnumerator StartPauseMusic (){
        meetGuideSource.DOFade( 0 , 2);
        getActSource.gameObject.SetActive(true);
        yield return new WaitForSeconds(10.5f);

        if(cutsceneObj.activeSelf){
            StopAllCoroutines();
        }else{
            getActSource.DOFade( 0 , 1).OnComplete(PauseGetAct);
        }
    }

    void PauseGetAct (){
        getActSource.Pause();
    }

    public void ResumeAudio (){
        if(!getActSource.isPlaying || getActSource.volume == 0){
            if(!resumed){
                resumed = true;
                getActSource.Play();
                getActSource.DOFade( 1 , 1);
                StopAllCoroutines();
            }
        }
    }
}
