/*
 * Moves objToMove back and forth between two local positions with DOTween. It pauses loopTime
 * seconds at each end, then makes a moveTime-second move.
 */
using UnityEngine;
using DG.Tweening;

public class LoopMoveObject : MonoBehaviour
{
    public Vector3 moveFrom;
    public Vector3 moveTo;
    public float loopTime;
    public float moveTime;
    public Transform objToMove;

    float waitTimer;
    bool calledMove;

    void Start()
    {
        calledMove = false;
    }

    void Update()
    {
        // Unity's Vector3 == tolerates tiny differences. The timer only runs at an endpoint, so an
        // object that starts anywhere else never moves.
        if (objToMove.localPosition == moveFrom)
        {
            waitTimer += Time.deltaTime;

            // With loopTime 2 and moveTime 1, each round trip takes 6 seconds.
            if (waitTimer > loopTime)
            {
                if (!calledMove)
                {
                    calledMove = true;

                    waitTimer = 0;
                    CallMove(moveTo);
                }
            }
        }

        if (objToMove.localPosition == moveTo)
        {
            waitTimer += Time.deltaTime;

            if (waitTimer > loopTime)
            {
                if (!calledMove)
                {
                    calledMove = true;

                    waitTimer = 0;
                    CallMove(moveFrom);
                }
            }
        }
    }

    public void CallMove(Vector3 moveVector)
    {
        objToMove.DOLocalMove(moveVector, moveTime);
        calledMove = false;
    }
}
