/*
 * Respawn trigger that draws its own full-screen fade with OnGUI. When the player enters it,
 * control is taken away and alpha tweens from 0 to 1. When that tween completes, OnFadeDone moves
 * the player and any listed objects, optionally sends a message, fades back in and returns
 * control.
 */
using UnityEngine;

using DG.Tweening;

public class Generic_DeathTrigger : MonoBehaviour
{
    public string[] actuatorComp_Array = new string[] { "World01 Actuator", "World02 Actuator", "World03 and 04 Actuator", "No Actuator" };
    public int actuatorComp;
    public GameObject playerObj;
    public Vector3 respawnPos;
    public float fadeSpeed = 0.3f;
    public bool _sendMessage;
    public GameObject sendMessageTo;
    public Texture2D fadeText;
    public bool moveOtherObj;
    public GameObject[] objToMove;
    public Vector3[] moveObjTo;

    FPH_FadeCamera fadeObj;

    //***Fade in***
    enum FadeInOut
    {
        In,
        Out,
        NoFade
    }
    FadeInOut fade = FadeInOut.NoFade;

    public string messageToSend;

    float alpha;


    //***When hit trigger***
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameManager.canBeControlled = false;
            FadeOut();
        }
    }


    public void FadeIn()
    {
        alpha = 1.0f;

        DOTween.To(x => alpha = x, 1, 0, fadeSpeed);
        fade = FadeInOut.In;
    }


    public void FadeOut()
    {
        alpha = 0;

        DOTween.To(x => alpha = x, 0, 1, fadeSpeed).OnComplete(() => OnFadeDone());
        fade = FadeInOut.Out;
    }


    void OnGUI()
    {
        // Lower depth draws on top, so the fade covers other GUI.
        GUI.depth = -1000;

        if (fade == FadeInOut.NoFade)
        {
        }
        else
        {
            // After a fade in, the state stays In, so the texture keeps drawing at alpha 0.
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeText);
        }
    }

    void OnFadeDone()
    {
        playerObj.transform.position = respawnPos;

        if (moveOtherObj)
        {
            for (int i = 0; i < objToMove.Length; i++)
            {
                // moveObjTo is read at the same index, so it needs at least as many entries as
                // objToMove.
                objToMove[i].GetComponent<Transform>().position = moveObjTo[i];
            }
        }

        if (_sendMessage)
        {
            sendMessageTo.SendMessage(messageToSend);
        }

        // Control returns as the fade in starts, not when it ends.
        FadeIn();
        GameManager.canBeControlled = true;
    }
}
