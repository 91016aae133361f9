/*
 * Quits the application when this entry is highlighted, meaning its SettingButtonEnabler is
 * enabled, and confirm is released. In the editor it only logs a message.
 */
using UnityEngine;

public class QuitMenu_Yes : MonoBehaviour
{

	public MainMenuExplorer menuExplorer;
	private SettingButtonEnabler enabler;

	private void OnEnable()
	{
		enabler = GetComponent<SettingButtonEnabler>();
	}

	private void Update()
	{
		if (enabler.enabled)
		{
			if (Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetKeyUp(KeyCode.Return))
			{
				DoButton();
			}
		}
	}

	private void DoButton()
	{
		if (Application.isEditor)
		{
			Debug.Log("CLOSE GAME");
			return;
		}
		Application.Quit();
	}


}
