/*
 * When the player enters this trigger, control is taken away and the screen fades out. Update then
 * waits for full opacity before it resets the listed objects, moves the player to newPos and fades
 * back in. The fade component is found by object name at start.
 */
using UnityEngine;

using DG.Tweening;

public class DeathTrigger : MonoBehaviour
{
    public Vector3 newPos;
    public GameObject playerObj;

    public GameObject[] otherObjs;
    public Vector3[] otherObjsPos;

    bool dead = false;
    FPH_FadeCamera fadeObj;

    void Start()
    {
        fadeObj = GameObject.Find("-GameManager").GetComponent<FPH_FadeCamera>();
    }


    //Update só pra ele receber o dado e esperar terminar
    void Update()
    {
        if (dead)
        {
            // Nothing is reset until alpha is exactly 1, so the jump happens behind a fully
            // covered screen.
            if (fadeObj.alpha == 1)
            {
                dead = false;

                if (otherObjs.Length > 0)
                {
                    if (otherObjs[0] != null)
                    {
                        for (int i = 0; i < otherObjs.Length; i++)
                        {
                            // DOComplete ends any running tween first, so it can't move the object
                            // after the reset. otherObjsPos is read at the same index.
                            otherObjs[i].transform.DOComplete();
                            otherObjs[i].transform.localPosition = otherObjsPos[i];
                        }
                    }
                }

                playerObj.transform.position = newPos;

                fadeObj.FadeIn();
                GameManager.canBeControlled = true;
            }
        }
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            dead = true;

            GameManager.canBeControlled = false;
            fadeObj.FadeOut();
        }
    }
}
