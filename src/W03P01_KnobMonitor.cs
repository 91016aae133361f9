/*
 * Has only empty Start and Update methods, so it adds no behaviour.
 */
using UnityEngine;
using DG.Tweening;

public class W03P01_KnobMonitor : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

}
