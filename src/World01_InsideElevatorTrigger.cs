using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// When the player enters, this trigger closes the elevator. After a 2-second wait it shows a new
/// random floor number every second for 10 seconds. It then opens the doors and turns off the
/// inside collider object.
/// </summary>
public class World01_InsideElevatorTrigger : MonoBehaviour
{
    public Animation elevatorAniObj;
    public AnimationClip elevatorAni_Open;
    public AnimationClip elevatorAni_Close;
    public TextMesh elevatorText01;
    public TextMesh elevatorText02;
    public GameObject collider_Inside;
    public GameObject collider_Outside;

    void Start()
    {

    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            // Disabling this trigger's own collider makes the sequence run only once.
            gameObject.GetComponent<Collider>().enabled = false;
            StartCoroutine("EnteredElevator");
        }
    }

    IEnumerator EnteredElevator()
    {
        // Activating the outside collider object keeps the player inside while the doors are
        // closed.
        collider_Outside.SetActive(true);
        elevatorAniObj.wrapMode = WrapMode.Default;
        elevatorAniObj.CrossFade(elevatorAni_Close.name);
        yield return new WaitForSeconds(2.0f);
        InvokeRepeating("RandonNum", 0.0f, 1.0f);
        yield return new WaitForSeconds(10.0f);
        elevatorAniObj.wrapMode = WrapMode.Default;
        elevatorAniObj.CrossFade(elevatorAni_Open.name);
        collider_Inside.SetActive(false);
        // CancelInvoke stops every pending Invoke on this behaviour, which ends the RandonNum
        // repeat.
        CancelInvoke();
    }

    private void RandonNum()
    {
        int rand;
        // The int overload of Random.Range excludes its maximum, so the value runs from 0 to 8.
        // Both displays therefore show "00" to "08".
        rand = Random.Range(0, 9);
        elevatorText01.text = ("0" + rand.ToString());
        elevatorText02.text = ("0" + rand.ToString());
    }

}
