/*
 * Keeps the HUDFPS component off at start and toggles it when a button is released. The button is
 * joystick button 6 on Xbox One and hudEnablerButton elsewhere.
 */
using UnityEngine;

[RequireComponent(typeof(HUDFPS))]
public class HUDFPS_Enabler : MonoBehaviour
{
    bool hudEnabled;
    HUDFPS hudComp;

    public KeyCode hudEnablerButton = KeyCode.Tab;


    //Inicio do script
    void Start()
    {
        hudComp = GetComponent<HUDFPS>();
        hudComp.enabled = false;
    }

    void Update()
    {
        //Se for Xbox One...
        if (Application.platform == RuntimePlatform.XboxOne)
        {
            if (Input.GetKeyUp(KeyCode.JoystickButton6))
            {
                hudEnabled = !hudEnabled;
            }

            // This is written every frame, so turning the HUD on or off from elsewhere doesn't
            // last.
            hudComp.enabled = hudEnabled;
        }
        //se nao...
        else
        {
            if (Input.GetKeyUp(hudEnablerButton))
            {
                hudEnabled = !hudEnabled;
            }

            hudComp.enabled = hudEnabled;
        }
    }
}
