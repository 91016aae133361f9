using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps the ambient occlusion level held in aoMngr.ambientOcclusionInt across five values, 0..4.
/// Each push writes and clamps that field, calls SetAmbienOcclusion to apply it, and relabels from
/// the same field. Raw stick and d-pad input with a moved latch gives one step per push. The row
/// reacts while its enabler is enabled or selected is set.
/// </summary>
public class Settings_Ssao : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public AmbientOcclusionManger aoMngr;

    public Text ssaoSettText;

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

    public void UpdateText()
    {
        // 0 is DISABLED, and 1 to 4 run from LOWEST to HIGH. Any value outside 0..4 leaves the
        // previous text.
        switch(aoMngr.ambientOcclusionInt)
        {
            case 0:
                ssaoSettText.text = "DISABLED";
                break;

            case 1:
                ssaoSettText.text = "LOWEST";
                break;

            case 2:
                ssaoSettText.text = "LOW";
                break;

            case 3:
                ssaoSettText.text = "MEDIUM";
                break;

            case 4:
                ssaoSettText.text = "HIGH";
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
                    // SetAmbienOcclusion still run with the unchanged level.
                    aoMngr.ambientOcclusionInt -= 1;
                    aoMngr.ambientOcclusionInt = Mathf.Clamp(aoMngr.ambientOcclusionInt, 0, 4);

                    // Clamping comes before applying, so the manager only ever receives 0..4 from
                    // this row.
                    aoMngr.SetAmbienOcclusion();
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

                    // At 4, a right push gives 5, which clamps back to 4.
                    aoMngr.ambientOcclusionInt += 1;
                    aoMngr.ambientOcclusionInt = Mathf.Clamp(aoMngr.ambientOcclusionInt, 0, 4);

                    aoMngr.SetAmbienOcclusion();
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
