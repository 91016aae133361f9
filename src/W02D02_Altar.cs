/*
 * Links altars into a chain through their before and after references, where each Interact either
 * lights an altar or, when pressed out of order, clears it and its neighbours. An altar with no
 * before starts the chain, one with both references is a middle link, and one with no after ends
 * it. Lighting the end altar while its predecessor is lit locks the chain through DoneAll, which
 * walks back along before and enables each altar's sequence.
 */
using UnityEngine;
using DG.Tweening;

public class W02D02_Altar : MonoBehaviour
{

    public GameObject altarParticle;

    [Header("Other Altar")]
    public W02D02_Altar before;
    public W02D02_Altar after;

    [Header("Sequence to play")]
    public GameObject sequence;

    [HideInInspector]
    public bool done;
    [HideInInspector]
    public bool canBeDone = true;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Interact()
    {

        if (canBeDone)
        {


            // Example with A→B→C: pressing A while B is lit clears both A and B.
            if ((before == null) && (after != null))
            {

                if (after.done == true)
                {

                    Undo();
                    after.Undo();

                }
                else
                {

                    DoDone();

                }

            }
            else if ((before != null) && (after != null))
            {

                // A middle altar lights only when its predecessor is lit and its successor is not;
                // with both neighbours lit the press does nothing.
                if ((before.done == true) && (after.done == false))
                {

                    DoDone();

                }
                else if (before.done == false)
                {

                    before.Undo();
                    after.Undo();
                    Undo();

                }

            }
            else if ((before != null) && (after == null))
            {

                if (before.done == true)
                {

                    DoDone();
                    DoneAll();
                    before.DoneAll();

                }
                else if (before.done == false)
                {

                    before.Undo();
                    Undo();

                }

            }

        }

    }

    public void DoDone()
    {

        altarParticle.SetActive(true);
        done = true;

    }

    public void Undo()
    {

        altarParticle.SetActive(false);
        done = false;

    }

    /// <summary>
    /// Recurses through before first, then disables further presses and activates this altar's
    /// sequence.
    /// </summary>
    public void DoneAll()
    {

        if (before != null)
        {

            before.DoneAll();

        }

        canBeDone = false;
        this.gameObject.tag = "Untagged";

        if (sequence != null)
        {

            sequence.SetActive(true);

        }

    }

}
