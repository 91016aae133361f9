/*
 * Toggles the static horizontal and vertical look multipliers on GameManager between 1 and -1, and
 * saves each one under its own key.
 */
using UnityEngine;

public class AxisInvertManager : MonoBehaviour {

	public void ToggleInverHorAxis () {
		// A multiplier holding any other value is left as it is, but it is still saved.
		if(GameManager.horAxisMult == 1) {
			GameManager.horAxisMult = -1f;
		} else if(GameManager.horAxisMult == -1f) {
			GameManager.horAxisMult = 1f;
		}
		SaveManager.SaveSett_Float("keyHorAxisInv", GameManager.horAxisMult);
	}

	public void ToggleInverVerAxis () {
		if(GameManager.verAxisMult == 1) {
			GameManager.verAxisMult = -1f;
		} else if(GameManager.verAxisMult == -1f) {
			GameManager.verAxisMult = 1f;
		}
		SaveManager.SaveSett_Float("keyVerAxisInv", GameManager.verAxisMult);
	}
} //Main component closure
