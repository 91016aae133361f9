/*
 * One script shared by the settings navigation buttons; buttonTYpe picks which screen DoButton
 * opens through MainMenuExplorer. Confirm works only while the entry is highlighted. Back and
 * BackSett entries also react to cancel whenever they update, highlighted or not.
 */
using UnityEngine;

public class SettMain_MainMenu : MonoBehaviour
{

	public enum ButtonType
	{
		Video,
		Controller,
		BackSett,
		Back
	}

	public ButtonType buttonTYpe;
	public MainMenuExplorer menuExplorer;
	public MainMenu_NewGame newGameButton;
	public MainMenu_NewGame newGameButtonConsole;

	private SettingButtonEnabler enabler;

	private void OnEnable()
	{
		enabler = GetComponent<SettingButtonEnabler>();
	}

	private void Update()
	{
		if (enabler.enabled)
		{
			if (Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return))
			{
				DoButton();
			}
		}

		// Cancel is not tied to the highlight, so every active Back or BackSett instance handles
		// the same cancel release.
		if (buttonTYpe == ButtonType.BackSett || buttonTYpe == ButtonType.Back)
		{
			if (Input.GetKeyUp(KeyCode.JoystickButton1) || Input.GetKeyUp(KeyCode.Escape))
			{
				DoButton();
			}
		}
	}

	public void DoButton()
	{
		if (buttonTYpe == ButtonType.Video)
		{
			menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Video);

			// SetCurrentMenu has already highlighted entry 0 of the new screen; this then disables
			// this button's own enabler.
			enabler.enabled = false;
		}
		if (buttonTYpe == ButtonType.Controller)
		{
			menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Controller);

			enabler.enabled = false;
		}
		if (buttonTYpe == ButtonType.BackSett)
		{
			menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.SettingsMain);

			enabler.enabled = false;
		}
		// Back does nothing while the Video or Controller group is showing, and works only from
		// the other screens.
		if (buttonTYpe == ButtonType.Back && !menuExplorer.consoleControllerMenuObj[0].activeSelf && !menuExplorer.consoleVideoMenuObj[0].activeSelf)
		{
			menuExplorer.SetCurrentMenu(MainMenuExplorer.CurrentMenu.Main);


			enabler.enabled = false;

			// Clears the new-game buttons' latches so they can be pressed again.
			if (newGameButton != null && newGameButton.buttonDone)
			{
				newGameButton.buttonDone = false;
			}
			if (newGameButtonConsole != null && newGameButtonConsole.buttonDone)
			{
				newGameButtonConsole.buttonDone = false;
			}
		}
	}

}
