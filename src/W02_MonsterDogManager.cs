using UnityEngine;

/// <summary>
/// Plays the transition sequence once every listed monster is dead; an empty array triggers it on
/// the first frame.
/// </summary>
public class W02_MonsterDogManager : MonoBehaviour {
	public AIEnemyFocus_Base[] 	monsterToKill;
	[Header( "Sequence to play" )]
	public GameObject 			transitionSequence;
	
	private bool done;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if ( !done ) {
			// Returns early on the first living monster, so the sequence waits for all.
			for ( int i = 0; i<monsterToKill.Length; i++ ) {
				if ( !monsterToKill[i].dead ) {
					return;
				}
			}
			done = true;
			transitionSequence.SetActive(true);
		}
	}
}
