/*
 * Turns each left or right push into exactly one brightness step by calling Gamma_Decrease or
 * Gamma_Increase from Update. Those public methods play the move sound on whichever explorer is
 * assigned, ask the GammaCorrectionModifier to step the value, and then refresh the label from the
 * static GammaCorrection.global_brightnessAmount. The moved flag lets through one step per push
 * and clears only when horizontal input returns to zero.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One settings row that steps global brightness with left/right input while its
/// SettingButtonEnabler is enabled or its selection screen marks it selected.
/// </summary>
public class Settings_Gamma : MonoBehaviour
{

    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public GammaCorrectionModifier gammaCorrMod;

    public Text gammaCorrText;

    [HideInInspector]
    public bool selected;
    bool moved;

    /// <summary>
    /// Fetched in both Start and OnEnable from this GameObject. Update dereferences it with no null
    /// check, so the component must exist alongside this one.
    /// </summary>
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
        // Shows the raw float's ToString, so the label prints whatever precision the stored value
        // has.
        gammaCorrText.text = GammaCorrection.global_brightnessAmount.ToString();
    }

    void Update()
    {
        if (enabler.enabled || selected)
        {
            // Sums three smoothed axes, using GetAxis rather than GetAxisRaw. Any vertical
            // component, such as a diagonal, blocks a step, and opposite inputs on two devices can
            // cancel to zero.
            float vertical = Input.GetAxis("Vertical") + Input.GetAxis("DPad_Y") + Input.GetAxis("Shield_DPad_Ver");
            float horizontal = Input.GetAxis("Horizontal") + Input.GetAxis("DPad_X") + Input.GetAxis("Shield_DPad_Hor");

            // Left

            if (horizontal < 0 && vertical == 0)
            {
                if (!moved)
                {
                    moved = true;
                    Gamma_Decrease();
                }
            }

            // Right

            else if (horizontal > 0 && vertical == 0)
            {
                if (!moved)
                {
                    moved = true;
                    Gamma_Increase();
                }
            }

            // Turn movement key back off

            else if (horizontal == 0 && moved)
            {
                // Because GetAxis eases back toward zero, the latch clears a little after release
                // rather than on the release frame.
                moved = false;
            }
        }
    }

    public void Gamma_Increase()
    {
        if(menuExplorer != null)
        {
            menuExplorer.PlayMoveTwo();
        }

        if (menuExplorerMain != null)
        {
            menuExplorerMain.PlayMoveTwo();
        }

        // Steps first and relabels second, so the text always shows the new value.
        gammaCorrMod.Brightness_Inc();
        UpdateText();
    }

    public void Gamma_Decrease()
    {
        if (menuExplorer != null)
        {
            menuExplorer.PlayMoveTwo();
        }

        if (menuExplorerMain != null)
        {
            menuExplorerMain.PlayMoveTwo();
        }

        gammaCorrMod.Brightness_Dec();
        UpdateText();
    }
}
