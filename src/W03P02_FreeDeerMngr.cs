/*
 * Counts up to two CanDo calls and plays a matching sequence for each, but waits to play it until
 * this object's collider bounds are inside the player camera's view. Sequence 2 can play only
 * after sequence 1's condition is met, and a third CanDo call changes nothing.
 */
using UnityEngine;
using DG.Tweening;

public class W03P02_FreeDeerMngr : MonoBehaviour
{

    [Header("Sequence")]
    public GameObject sequenceFree01;
    public GameObject sequenceFree02;

    bool done01;
    bool played01;
    bool done02;
    bool played02;

    Camera thisCam;
    Collider thisColl;

    void Start()
    {

    }

    void Update()
    {

        // The played flags ensure each sequence is activated once, even though Update keeps
        // checking.
        if ((done01 == true) && (played01 == false))
        {

            if (CanBeSeen() == true)
            {

                played01 = true;
                sequenceFree01.SetActive(true);

            }

        }

        if ((done01 == true) && (done02 == true) && (played02 == false))
        {

            if (CanBeSeen() == true)
            {

                played02 = true;
                sequenceFree02.SetActive(true);

            }


        }

    }

    public void CanDo()
    {

        if ((done01 == false) && (done02 == false))
        {

            done01 = true;

        }
        else if ((done01 == true) && (done02 == false))
        {

            done02 = true;

        }

    }

    /// <summary>
    /// Caches the collider and the camera from the object named PlayerCamera on first use. It tests
    /// the bounds against the camera frustum only, so an object blocked by other geometry still
    /// counts as seen.
    /// </summary>
    bool CanBeSeen()
    {

        if (thisColl == null)
        {

            thisColl = this.gameObject.GetComponent<Collider>();

        }

        if (thisCam == null)
        {

            thisCam = GameObject.Find("PlayerCamera").GetComponent<Camera>();

        }

        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(thisCam);
        if (GeometryUtility.TestPlanesAABB(planes, thisColl.bounds))
        {

            return true;

        }
        else
        {

            return false;

        }

    }

}
