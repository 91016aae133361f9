using UnityEngine;

/// <summary>
/// Every frame, copies the chosen axes of objToFollow onto thisObjTrans. Unchecked axes keep their
/// own value.
/// </summary>
public class FollowOtherObject : MonoBehaviour
{
    [Space]
    public Transform thisObjTrans;
    public bool localPosition;
    [Header("Object to Follow")]
    public Transform objToFollow;
    [Header("Axis to Follow")]
    public bool xAxis = true;
    public bool yAxis = true;
    public bool zAxis = true;

    /// <summary>
    /// All three components are rewritten each frame, so no value carries over from the previous
    /// frame.
    /// </summary>
    Vector3 followVector;

    [HideInInspector]
    public bool canFollow = true;

    //Inicio do script
    void Start()
    {
    }

    //Update do script
    void Update()
    {
        // canFollow lets other scripts pause following without disabling the component.
        if (canFollow)
        {
            //Se posicionar em relação ao pai
            if (localPosition)
            {
                //Se for para copiar a posição de follow no X
                if (xAxis)
                {
                    // For example, with X and Z on and Y off, a follower at (0,5,0) and a target
                    // at (3,1,2) moves to (3,5,2).
                    followVector.x = objToFollow.localPosition.x;
                }
                //Se nao, copia a propria
                else
                {
                    followVector.x = thisObjTrans.localPosition.x;
                }

                //Se for para copiar a posição de follow no Y
                if (yAxis)
                {
                    followVector.y = objToFollow.localPosition.y;
                }
                //Se nao, copia a propria
                else
                {
                    followVector.y = thisObjTrans.localPosition.y;
                }

                //Se for para copiar a posição de follow no Z
                if (zAxis)
                {
                    followVector.z = objToFollow.localPosition.z;
                }
                //Se nao, copia a propria
                else
                {
                    followVector.z = thisObjTrans.localPosition.z;
                }

                //Copia o vector
                thisObjTrans.localPosition = followVector;
            }

            //Se posicionar em World space
            else
            {
                //Se for para copiar a posição de follow no X
                if (xAxis)
                {
                    // World mode copies world positions, whatever the two transforms' parents are.
                    followVector.x = objToFollow.position.x;
                }
                //Se nao, copia a propria
                else
                {
                    followVector.x = thisObjTrans.position.x;
                }

                //Se for para copiar a posição de follow no Y
                if (yAxis)
                {
                    followVector.y = objToFollow.position.y;
                }
                //Se nao, copia a propria
                else
                {
                    followVector.y = thisObjTrans.position.y;
                }

                //Se for para copiar a posição de follow no Z
                if (zAxis)
                {
                    followVector.z = objToFollow.position.z;
                }
                //Se nao, copia a propria
                else
                {
                    followVector.z = thisObjTrans.position.z;
                }

                //Copia o vector
                thisObjTrans.position = followVector;
            }
        }
    }
}
