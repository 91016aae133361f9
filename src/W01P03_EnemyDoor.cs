/*
 * Opens the door once every listed enemy reports dead, checking each frame while canCheck is set.
 */
using UnityEngine;

public class W01P03_EnemyDoor : MonoBehaviour {

    public AIEnemyFocus_Base[] monsterToKill;

    [Header("Door Stuff")]
    public Animation doorAni;
    public AnimationClip openDoor;

    bool done;
    public bool canCheck = true;

    void Update () {
        if( !done && canCheck ){
            // Any enemy still alive makes the method return early; an empty array opens the door
            // at once.
            for( int i = 0 ; i < monsterToKill.Length ; i++){
                if( !monsterToKill[i].dead ){
                    return;
                }
            }

            done = true;
            doorAni.wrapMode = WrapMode.ClampForever;
            doorAni.CrossFade( openDoor.name );
        }
	}
}
