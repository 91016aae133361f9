/*
 * Turns a thrown sphere into the expanding effect. After canExpandAfter seconds the sphere can be
 * triggered; it then spawns epandGranade at its own position and rotation and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeTest_TimeSphereScript : MonoBehaviour
{
    [HideInInspector]    public GameObject epandGranade;
    private bool canExpande;
    public float canExpandAfter = 1f;

    // Start is called before the first frame update
    void Start()
    {
        canExpande = false;
        Invoke("ToggleCanExpand", canExpandAfter);
    }

    // Update is called once per frame
    void Update()
    {
        // Any non-empty joystick name selects the gamepad path with the L2 axis; if every name is
        // empty or there are none, releasing the right mouse button triggers instead.
        if (string.Concat(Input.GetJoystickNames()).Length > 0)
        {
            if (Input.GetAxisRaw("Shield_L2") > 0f)
            {
                if(canExpande)
                {
                    canExpande = false;

                    Instantiate(epandGranade, gameObject.GetComponent<Transform>().position, gameObject.GetComponent<Transform>().rotation);

                    Destroy(gameObject);
                }
            }
        }
        else
        {
            if(Input.GetKeyUp(KeyCode.Mouse1))
            {
                if(canExpande && epandGranade != null)
                {
                    Instantiate(epandGranade, gameObject.GetComponent<Transform>().position, gameObject.GetComponent<Transform>().rotation);

                    Destroy(gameObject);
                }
            }
        }
    }

    void ToggleCanExpand()
    {
        canExpande = true;
    }
}
