/*
 * Sends a touch to every DoButton method on this GameObject through SendMessage.
 */
using UnityEngine;

public class TouchButton_Menu : MonoBehaviour
{
	public void HandleTouch()
	{
		gameObject.SendMessage("DoButton");
	}
}
