/*
 * Steps the screen-space reflection level held in ssrMngr.ssrInt between 0 and 2 on left and
 * right. Each step writes that field directly, clamps it, calls SetSsr to apply it, and relabels.
 * Stick and d-pad are read raw, and the moved latch limits input to one step per push. The row
 * reacts while its enabler is enabled or when selected is set by other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_SSR : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public SsrManager ssrMngr;

    public Text ssrSettText;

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
        // 0 is DISABLED, 1 LOW and 2 HIGH. A value outside 0..2 leaves the previous text.
        switch(ssrMngr.ssrInt)
        {
            case 0:
                ssrSettText.text = "DISABLED";
                break;

            case 1:
                ssrSettText.text = "LOW";
                break;

            case 2:
                ssrSettText.text = "HIGH";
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
                // The latch means holding the direction produces one step, not one per frame.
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

                    // For example, at 0 a left push gives -1, which clamps to 0. The sound still
                    // plays and SetSsr is still called with the unchanged level.
                    ssrMngr.ssrInt -= 1;
                    ssrMngr.ssrInt = Mathf.Clamp(ssrMngr.ssrInt, 0, 2);

                    // Clamping comes before SetSsr, so the manager never receives an out-of-range
                    // level from this row.
                    ssrMngr.SetSsr();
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

                    // At 2, a right push gives 3, which clamps back to 2.
                    ssrMngr.ssrInt += 1;
                    ssrMngr.ssrInt = Mathf.Clamp(ssrMngr.ssrInt, 0, 2);

                    ssrMngr.SetSsr();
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
