/*
 * Passes focus hits to its enemy only while that enemy is stunned, and deactivates itself once the
 * enemy is dead.
 */
using UnityEngine;

public class EnemyFocus_Tail : MonoBehaviour {
    public AIEnemyFocus_Base thisEnemy;

    public void OnFocus()
    {
        if(thisEnemy.stunned)
        {
            thisEnemy.HandleTakeDamage();
        }
    }

    void Update()
    {
        if(thisEnemy.dead)
        {
            gameObject.SetActive(false); //Cause collider doest disappear with gameobj.
        }
    }
}
