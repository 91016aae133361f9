/*
 * Charges a switch while Interact_Focus keeps being called, and locks the switch on once the
 * accumulated time reaches chargingSwitchTime; Interact_StopFocus before that point throws the
 * charge away.
 */
using UnityEngine;

public class DocusableObjTest : MonoBehaviour
{
    [Header("Switch Stuff")]
    public float chargingSwitchTime;
    public SkinnedMeshRenderer switchRnd;
    public Animation switchAni;
    public AnimationClip switch_Start;
    public AnimationClip switch_Charge;
    public AnimationClip switch_Done;
    public Material switchOnMat;

    /// <summary>
    /// Once true, neither focus method touches the switch again.
    /// </summary>
    bool lockedSwitch;
    float chargingSwitch;

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void Interact_Focus()
    {
        if (!lockedSwitch)
        {
            if (chargingSwitch < chargingSwitchTime)
            {
                // Adding Time.deltaTime makes chargingSwitch count seconds when Interact_Focus is
                // called once per frame.
                chargingSwitch += Time.deltaTime;
                switchAni.wrapMode = WrapMode.Loop;
                switchAni.CrossFade(switch_Charge.name);
            }
            else if (chargingSwitch >= chargingSwitchTime)
            {
                lockedSwitch = true;
                switchAni.wrapMode = WrapMode.ClampForever;
                switchAni.CrossFade(switch_Done.name);
                // The materials array has to be assigned back to the renderer for the new material
                // in slot 0 to show.
                Material[] mats = switchRnd.materials;
                mats[0] = switchOnMat;
                switchRnd.materials = mats;
            }
        }
    }

    public void Interact_StopFocus()
    {
        if (!lockedSwitch)
        {
            // Letting go early resets the charge, so the next focus starts again from zero.
            chargingSwitch = 0;
            switchAni.wrapMode = WrapMode.Default;
            switchAni.CrossFade(switch_Start.name);
        }
        else
        {

        }
    }
}
