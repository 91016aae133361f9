/*
 * Field hides Behaviour.enabled; settings rows read it to accept confirm input.
 */
using UnityEngine;

public class SettingButtonEnabler : MonoBehaviour {

	[HideInInspector]
	public bool enabled = false;
	
}
