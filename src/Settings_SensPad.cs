/*
 * Adjusts gamepad sensitivity. Each left or right push in Update calls Sensitivity_Decrease or
 * Sensitivity_Increase once. Those public methods play the move sound on whichever explorer is
 * assigned, call the matching SensitivityModifier method, and then relabel from the static
 * GameManager.gamePadSensitivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_SensPad : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public SensitivityModifier sensMod;

    public Text gamepadSensitivityText;

    [HideInInspector]
    public bool selected;
    bool moved;

    SettingButtonEnabler enabler;

    void Start()
    {
        if(enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Fetch and print text fields
        UpdateText();
    }

    void OnEnable()
    {
        // Enabler

        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Fetch and update
        UpdateText();
    }

    public void UpdateText()
    {
        // Shows the static gamepad value, so edits from elsewhere appear on the next refresh.
        gamepadSensitivityText.text = GameManager.gamePadSensitivity.ToString();
    }

    void Update()
    {
        if (enabler.enabled || selected)
        {
            // Sums smoothed stick, d-pad and Shield d-pad axes. Any vertical component blocks a
            // step, and opposite inputs can cancel to zero.
            float vertical = Input.GetAxis("Vertical") + Input.GetAxis("DPad_Y") + Input.GetAxis("Shield_DPad_Ver");
            float horizontal = Input.GetAxis("Horizontal") + Input.GetAxis("DPad_X") + Input.GetAxis("Shield_DPad_Hor");

            // Left

            if (horizontal < 0 && vertical == 0)
            {
                if (!moved)
                {
                    // Latched before stepping, so holding the direction yields a single step.
                    moved = true;
                    Sensitivity_Decrease();
                }
            }

            // Right

            else if (horizontal > 0 && vertical == 0)
            {
                if (!moved)
                {
                    moved = true;
                    Sensitivity_Increase();
                }
            }

            // Turn movement key back off

            else if (horizontal == 0 && moved)
            {
                // Because GetAxis eases back toward zero, the latch clears a little after release.
                moved = false;
            }
        }
    }

    public void Sensitivity_Increase()
    {
        if(menuExplorer != null)
        {
            menuExplorer.PlayMoveTwo();
        }

        if (menuExplorerMain != null)
        {
            menuExplorerMain.PlayMoveTwo();
        }

        sensMod.GamePadSensitivity_Inc();
        UpdateText();
    }

    public void Sensitivity_Decrease()
    {
        if (menuExplorer != null)
        {
            menuExplorer.PlayMoveTwo();
        }

        if (menuExplorerMain != null)
        {
            menuExplorerMain.PlayMoveTwo();
        }

        // Steps first and relabels second, so the text shows the new value.
        sensMod.GamepadSensitivity_Dec();
        UpdateText();
    }
}
