/*
 * At start, sets material slot matInt to the pad material when a joystick reports a name,
 * otherwise to the PC material.
 */
using UnityEngine;

public class ChangeMatOnPlatform : MonoBehaviour
{
    public int matInt;
    public Material mat_PC;
    public Material mat_Xbox_Pad;

    //Inicio do script
    void Start()
    {
        Material[] mats = GetComponent<Renderer>().materials;

        //Se giver jystick tiver input
        if (string.Concat(Input.GetJoystickNames()).Length > 0)
        {
            mats[matInt] = mat_Xbox_Pad;
        }
        else
        {
            mats[matInt] = mat_PC;
        }

        // The array is a copy, so the change applies only once it is assigned back.
        GetComponent<Renderer>().materials = mats;
    }

    void Update()
    {
    }
}
