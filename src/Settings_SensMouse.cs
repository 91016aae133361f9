/*
 * Adjusts mouse sensitivity from the settings row. Left and right call SensitivityModifier's
 * decrement and increment, and the label is then reread from the static
 * GameManager.mouseSensitivity. Stick and d-pad are read raw with a moved latch, so each push is
 * one step. The row responds while its enabler is enabled or selected is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_SensMouse : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public SensitivityModifier sensMod;

    public Text mouseSensitivityText;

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
        // Reads the static value rather than a local copy, so the label matches changes made
        // anywhere. Start and OnEnable refresh it.
        mouseSensitivityText.text = GameManager.mouseSensitivity.ToString();
    }

    void Update()
    {
        if (enabler.enabled || selected)
        {
            // Left
            if ((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                // Uses raw stick and d-pad axes only. The gamepad row sums smoothed axes and also
                // includes the Shield d-pad.
                if (!moved)
                {
                    moved = true;
                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    // Any limit on the value is enforced inside SensitivityModifier. This row only
                    // relabels afterwards.
                    sensMod.MouseSensitivity_Dec();
                    UpdateText();
                }
            }

            // Right

            else if ((Input.GetAxisRaw("Horizontal") > 0 || Input.GetAxisRaw("DPad_X") > 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                if (!moved)
                {
                    moved = true;
                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    // The sound plays before the change, so it plays even if the modifier leaves
                    // the value unchanged.
                    sensMod.MouseSensitivity_Inc();
                    UpdateText();
                }
            }

            // Turn movement key back off

            else if (Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("DPad_X") == 0 && moved)
            {
                // Clears only when both horizontal axes read exactly 0.
                moved = false;
            }
        }
    }
}
