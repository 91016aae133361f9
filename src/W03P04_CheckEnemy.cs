/*
 * Each frame while canCheck is true, scans monsterToKill and returns on the first one still alive.
 * Once every one is dead, it shows the platform and its particle a single time.
 */
using UnityEngine;

public class W03P04_CheckEnemy : MonoBehaviour {

	public AIEnemyFocus_Base[] monsterToKill;
	[Header("Platform Stuff")]
	public GameObject platformObj;
	public GameObject platformParticle;
	bool done;
	public bool canCheck = true;
	
	void Update () {
		if(done == false && canCheck == true){
			// An empty array skips the loop, so the platform appears on the first frame checked.
			for (int i = 0; i < monsterToKill.Length; i++)
			{
				if (monsterToKill[i].dead == false)
				{
					return;
				}
			}
			done = true;

			platformObj.SetActive(true);
			platformParticle.SetActive(true);
		}
	}
}
