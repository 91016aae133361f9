/*
 * On key release, U cross-fades to the goUp clip and D cross-fades to the goDown clip, each with
 * the default wrap mode.
 */
using UnityEngine;

public class WallAnimShow : MonoBehaviour {
	public Animation thisAnim;

	[Header("Animations")]
	public AnimationClip goDown;
	public AnimationClip goUp;

	void Start () {
		
	}
	
	void Update () {

		if (Input.GetKeyUp(KeyCode.U))
        {
			thisAnim.wrapMode = WrapMode.Default;
			thisAnim.CrossFade(goUp.name);
        }

		if (Input.GetKeyUp(KeyCode.D))
        {
			thisAnim.wrapMode = WrapMode.Default;
			thisAnim.CrossFade(goDown.name);
        }

	}
}
