/*
 * One of two paired levers. Interact pulls it down and lights its indicator, and if the other
 * lever is already down, it lets the enemy door start checking.
 */
using UnityEngine;

public class W01P03_LightLever : MonoBehaviour {

    public Animation leverAni;
    public AnimationClip leverDown;

    public AudioSource leverSource;
    public AudioClip leverDownAudio;

    [Space]
    public W01P03_LightLever otherLever;
    public W01P03_EnemyDoor enemyDoorComp;

    [Space]
    public Renderer lightIndicator;

    [HideInInspector] public bool done;

    void Interact (){
        leverAni.wrapMode = WrapMode.Default;
        leverAni.CrossFade( leverDown.name );

        leverSource.PlayOneShot(leverDownAudio);

        // Set before the partner is checked, so whichever lever is pulled second enables the door.
        done = true;

        lightIndicator.materials[0].SetColor( "_EmissionColor" , Color.white );
        lightIndicator.materials[0].SetFloat( "_EmissionStrenght" , 1.1f );

        if( otherLever.done ){
            enemyDoorComp.canCheck = true;
        }
    }
}
