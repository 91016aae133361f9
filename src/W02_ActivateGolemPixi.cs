/*
 * Polls two PixiInteraction components each frame and activates golemTrigger once both have
 * reported done.
 */
using UnityEngine;

public class W02_ActivateGolemPixi : MonoBehaviour {
	[Header( "Pixi" )]
	public PixiInteraction pixi01;
	public PixiInteraction pixi02;
	[Space]
	public GameObject golemTrigger;
	
	bool pixi01Done;
	bool pixi02Done;
	bool done;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if ( !done ) {
			// Each flag latches: once it reads true, it stays true even if the pixi's own done
			// later clears.
			if ( !pixi01Done ) {
				pixi01Done = pixi01.done;
			}
			if ( !pixi02Done ) {
				pixi02Done = pixi02.done;
			}
			if ( pixi02Done && pixi01Done ) {
				done = true;
				golemTrigger.SetActive(true);
			}
		}
	}
}
