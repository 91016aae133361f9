using UnityEngine;

/// <summary>
/// Zone that sends the listed enemies after the player on entry and back home on exit.
/// </summary>
public class AIEnemyFocus_TriggerPlayer : MonoBehaviour {

    public AIEnemyFocus_Base[] enemies;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            for(int i=0; i< enemies.Length; i++)
            {
                // A disabled enemy is skipped, and the entries after it are still handled.
                if(!enemies[i].enabled)
                {
                    continue;
                }

                enemies[i].playerReachable = true;
                // playerTarget stays null until this enemy's first Update finds the Player.
                enemies[i].SetTarget(enemies[i].playerTarget);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            for(int i = 0; i < enemies.Length; i++)
            {
                if(!enemies[i].enabled)
                {
                    continue;
                }
                enemies[i].playerReachable = false;
                enemies[i].SetTarget(enemies[i].homeTarget);
            }
        }
    }
}
