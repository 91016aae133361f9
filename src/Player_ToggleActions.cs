/*
 * At Start, when useToogleAction is set, copies the three inspector flags into GameManager's
 * shared run, jump and move switches.
 */
using UnityEngine;


public class Player_ToggleActions : MonoBehaviour {
	[Header("Actions")]
	public bool _canRun = true;
	public bool _canJump = true;
	public bool _canBeMoved = true;

	public bool useToogleAction;

	// Use this for initialization
	void Start () {
		if(useToogleAction) {
			GameManager.canRun = _canRun;
			GameManager.canJump = _canJump;
			GameManager.canBeMoved = _canBeMoved;
		}
	}
}
