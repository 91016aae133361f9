/*
 * Reacts to a SlowDown message with one of three behaviours picked by intType and named in order
 * by intType_Array. Mode 0 slows whichever animation states are playing, mode 1 cross-fades to a
 * chosen clip at newSpeed, and mode 2 forwards a message. Every mode can also set objects active
 * or inactive and put new materials into slot 0 of renderers. In mode 0 with restoreSpeed set,
 * RestoreOriginalSpeed runs restoreAfter seconds later, reverses those changes and sets speed back
 * to 1.
 */
using UnityEngine;

public class TimeObj_GenericInteract : MonoBehaviour
{
    /// <summary>
    /// Selects the branch in SlowDown; any value other than 0, 1 or 2 makes it do nothing.
    /// </summary>
    public int intType;
    public Animation animationComp;
    public bool restoreSpeed;
    public WrapMode animationWrapMode;
    public AnimationClip animationToPlay;

    public bool switchStuff;
    public GameObject[] objToSwitch;
    /// <summary>
    /// Parallel to objToSwitch: entry i is the active state object i gets on SlowDown, and its
    /// opposite on restore, so this array needs at least as many entries.
    /// </summary>
    public bool[] objToSwitch_State;

    public bool changeMat;
    public Renderer[] objRnd;
    /// <summary>
    /// objRnd_Mat and objRnd_OrMat pair with objRnd by index; the loops run over objRnd_Mat.Length,
    /// so objRnd and objRnd_OrMat need at least that many entries.
    /// </summary>
    public Material[] objRnd_Mat;
    public Material[] objRnd_OrMat;

    public bool canSendMessage;
    public GameObject sendMessageTo;
    public string messageToSend;

    public string[] intType_Array = { "Slow Down", "Play Other Animation", "Message Send" };
    public float newSpeed = 0.2f;
    public float restoreAfter = 1.5f;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void SlowDown()
    {
        if(intType == 0)
        {
            // The side effects below run once for each playing state, so with two clips playing
            // the objects are switched twice and two restores are scheduled.
            foreach (AnimationState state in animationComp)
            {
                if (animationComp.IsPlaying(state.name))
                {
                    animationComp[state.name].speed = newSpeed;

                    if (switchStuff)
                    {
                        for (int i = 0; i < objToSwitch.Length; i++)
                        {
                            objToSwitch[i].SetActive(objToSwitch_State[i]);
                        }
                    }

                    if (changeMat)
                    {
                        for (int i = 0; i < objRnd_Mat.Length; i++)
                        {
                            Material[] mats = objRnd[i].materials;
                            mats[0] = objRnd_Mat[i];
                            // Only slot 0 is replaced, and the array is assigned back so the
                            // renderer takes the change.
                            objRnd[i].materials = mats;
                        }
                    }

                    if (canSendMessage)
                    {
                        sendMessageTo.SendMessage(messageToSend);
                    }

                    if (restoreSpeed)
                    {
                        Invoke("RestoreOriginalSpeed", restoreAfter);
                    }
                }
            }
        }

        if(intType == 1)
        {
            if (switchStuff)
            {
                for (int i = 0; i < objToSwitch.Length; i++)
                {
                    objToSwitch[i].SetActive(objToSwitch_State[i]);
                }
            }

            if (changeMat)
            {
                for (int i = 0; i < objRnd_Mat.Length; i++)
                {
                    Material[] mats = objRnd[i].materials;
                    mats[0] = objRnd_Mat[i];
                    objRnd[i].materials = mats;
                }
            }

            if (canSendMessage)
            {
                sendMessageTo.SendMessage(messageToSend);
            }

            // Speed is set on the target clip before the cross-fade, so the clip enters already
            // running at newSpeed.
            animationComp[animationToPlay.name].speed = newSpeed;
            animationComp.wrapMode = animationWrapMode;
            animationComp.CrossFade(animationToPlay.name);
        }

        if(intType == 2)
        {
            if (switchStuff)
            {
                for (int i = 0; i < objToSwitch.Length; i++)
                {
                    objToSwitch[i].SetActive(objToSwitch_State[i]);
                }
            }

            if (changeMat)
            {
                for (int i = 0; i < objRnd_Mat.Length; i++)
                {
                    Material[] mats = objRnd[i].materials;
                    mats[0] = objRnd_Mat[i];
                    objRnd[i].materials = mats;
                }
            }

            // This mode sends messageToSend whether or not canSendMessage is set.
            sendMessageTo.SendMessage(messageToSend);
        }
    }

    public void RestoreOriginalSpeed()
    {
        foreach (AnimationState state in animationComp)
        {
            // Only states still playing are reset to speed 1, and the object and material changes
            // are undone once per such state; if nothing is playing, nothing is restored.
            if (animationComp.IsPlaying(state.name))
            {
                if (switchStuff)
                {
                    for (int i = 0; i < objToSwitch.Length; i++)
                    {
                        objToSwitch[i].SetActive(!objToSwitch_State[i]);
                    }
                }

                if (changeMat)
                {
                    for (int i = 0; i < objRnd_Mat.Length; i++)
                    {
                        Material[] mats = objRnd[i].materials;
                        // Puts objRnd_OrMat back into slot 0.
                        mats[0] = objRnd_OrMat[i];
                        objRnd[i].materials = mats;
                    }
                }

                animationComp[state.name].speed = 1f;
                StopAllCoroutines();
            }
        }
    }
}
