using UnityEngine;

[RequireComponent (typeof (AIEnemyFocus_Base))] //Require typing enemy comp.

public class EnemyFocusAI_GetPlayer : MonoBehaviour {

    public AIEnemyFocus_Base thisEnemyComp;

	public void GetPlayerComp() //Insert player into variable, take from enemy comp.
    {
        // Only caches the enemy on this object, which RequireComponent guarantees is present.
        thisEnemyComp = GetComponent<AIEnemyFocus_Base>();
    }
}
