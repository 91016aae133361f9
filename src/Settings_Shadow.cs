using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps shadow quality through four levels held in shadowMngr.shadowQualityInt, clamped to 0..3.
/// Each push writes and clamps that field, calls SetShadowQuality, and relabels. The label is read
/// from Unity's QualitySettings.shadowResolution rather than from the field, so it reflects the
/// engine's current global setting. Input uses raw stick and d-pad axes with a moved latch, and the
/// row reacts while its enabler is enabled or selected is set.
/// </summary>
public class Settings_Shadow : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public ShadowsManager shadowMngr;

    public Text shadowMngrText;

    [HideInInspector]
    public bool selected;

    SettingButtonEnabler enabler;

    bool moved;

    void Start()
    {
        if (enabler == null)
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

        // Update Text
        UpdateText();
    }

    /// <summary>
    /// Reads the engine setting, not shadowQualityInt. The text changes only if SetShadowQuality
    /// altered QualitySettings.shadowResolution.
    /// </summary>
    public void UpdateText()
    {
        // All four ShadowResolution values have labels, so every engine value produces text.
        switch(QualitySettings.shadowResolution)
        {
            case ShadowResolution.Low:
                shadowMngrText.text = "LOW";
                break;

            case ShadowResolution.Medium:
                shadowMngrText.text = "MEDIUM";
                break;

            case ShadowResolution.High:
                shadowMngrText.text = "HIGH";
                break;

            case ShadowResolution.VeryHigh:
                shadowMngrText.text = "VERY HIGH";
                break;
        }
    }

    void Update()
    {
        if (enabler.enabled || selected)
        {
            // Left
            if ((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                if (!moved)
                {
                    // The latch stops a held direction from stepping every frame.
                    moved = true;

                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    // For example, at 0 a left push gives -1, which clamps to 0. The sound and
                    // SetShadowQuality still run with the unchanged level.
                    shadowMngr.shadowQualityInt -= 1;
                    shadowMngr.shadowQualityInt = Mathf.Clamp(shadowMngr.shadowQualityInt, 0, 3);

                    // Clamping comes before applying, so the manager never receives a level
                    // outside 0..3 from this row.
                    shadowMngr.SetShadowQuality();
                    UpdateText();
                }
            }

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

                    // At 3, a right push gives 4, which clamps back to 3.
                    shadowMngr.shadowQualityInt += 1;
                    shadowMngr.shadowQualityInt = Mathf.Clamp(shadowMngr.shadowQualityInt, 0, 3);

                    shadowMngr.SetShadowQuality();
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
