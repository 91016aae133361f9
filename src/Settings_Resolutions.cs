/*
 * Lets the player browse ResolutionsManger.resList with left and right, then apply the chosen
 * entry on confirm. listPos indexes that static list and is resynced to the current screen in
 * Start and OnEnable. Browsing changes only the label. Confirm calls Screen.SetResolution with
 * windowed or fullscreen mode taken from fullScreenMngr, then saves the width and height through
 * SaveManager. Left and right use raw stick and d-pad axes with a moved latch, so one push moves
 * one entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_Resolutions : MonoBehaviour
{
    public SettingsMenuExplorer menuExplorer;
    public MainMenuExplorer menuExplorerMain;

    public ResolutionsManger resMngr;
    public FullScreenManger fullScreenMngr;

    public Text resText;

    SettingButtonEnabler enabler;

    bool moved;

    /// <summary>
    /// Stays at its previous value, 0 at first, when no list entry matches the screen width.
    /// </summary>
    int listPos;

    void Start()
    {
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        // Matches on width only, and the first hit wins. For example, with 1920x1080 listed before
        // 1920x1200 and the screen at 1920x1200, the label shows 1920x1080 and listPos points
        // there.
        if(ResolutionsManger.resList.Count > 0)
        {
            for (int i = 0; i < ResolutionsManger.resList.Count; i++)
            {
                if (ResolutionsManger.resList[i].width == Screen.width)
                {
                    resText.text = ResolutionsManger.resList[i].width.ToString() + "x" + ResolutionsManger.resList[i].height;
                    listPos = i;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Repeating the lookup on enable drops any browsed but unconfirmed position, so reopening the
    /// menu shows the resolution actually in use.
    /// </summary>
    void OnEnable()
    {
        if (enabler == null)
        {
            enabler = this.GetComponent<SettingButtonEnabler>();
        }

        if (ResolutionsManger.resList.Count > 0)
        {
            for (int i = 0; i < ResolutionsManger.resList.Count; i++)
            {
                if (ResolutionsManger.resList[i].width == Screen.width)
                {
                    resText.text = ResolutionsManger.resList[i].width.ToString() + "x" + ResolutionsManger.resList[i].height;
                    listPos = i;
                    break;
                }
            }
        }
    }

    void Update()
    {
        if (enabler.enabled)
        {
            // Left
            if ((Input.GetAxisRaw("Horizontal") < 0 || Input.GetAxisRaw("DPad_X") < 0) && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                // Reached only when stick or d-pad points left and neither vertical axis is
                // active, so diagonals do nothing.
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

                    listPos -= 1;
                    // No wraparound. At index 0 a left push leaves listPos at 0 but still plays
                    // the sound and rewrites the label.
                    listPos = Mathf.Clamp(listPos, 0, ResolutionsManger.resList.Count - 1);

                    resText.text = ResolutionsManger.resList[listPos].width.ToString() + "x" + ResolutionsManger.resList[listPos].height;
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

                    listPos += 1;
                    // For example, with 5 entries and listPos 4, a right push gives 5, which
                    // clamps back to 4.
                    listPos = Mathf.Clamp(listPos, 0, ResolutionsManger.resList.Count - 1);

                    resText.text = ResolutionsManger.resList[listPos].width.ToString() + "x" + ResolutionsManger.resList[listPos].height;
                }
            }

            // Turn movement key back off

            else if (Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("DPad_X") == 0 && moved)
            {
                // Clears only when both horizontal axes read exactly 0 again.
                moved = false;
            }

            // Do Changes

            if (!moved && Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("DPad_X") == 0 && Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("DPad_Y") == 0)
            {
                // Guarded by !moved and all axes at rest, so confirm cannot fire in the same frame
                // as a browse step.
                if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(GameManager.static_jumpButton_Pad))
                {
                    if (menuExplorer != null)
                    {
                        menuExplorer.PlayMoveTwo();
                    }

                    if (menuExplorerMain != null)
                    {
                        menuExplorerMain.PlayMoveTwo();
                    }

                    // 0 applies windowed and 1 fullscreen. Any other value skips SetResolution,
                    // but the save below still runs.
                    if (fullScreenMngr.fullscreenModeInt == 0)
                    {
                        Screen.SetResolution(ResolutionsManger.resList[listPos].width, ResolutionsManger.resList[listPos].height, false);
                    }
                    else if (fullScreenMngr.fullscreenModeInt == 1)
                    {
                        Screen.SetResolution(ResolutionsManger.resList[listPos].width, ResolutionsManger.resList[listPos].height, true);
                    }

                    // Saved whatever the fullscreen mode, under the keys keyResWidth and
                    // keyResHeight.
                    SaveManager.SaveSett_Int("keyResWidth", ResolutionsManger.resList[listPos].width);
                    SaveManager.SaveSett_Int("keyResHeight", ResolutionsManger.resList[listPos].height);
                }
            }
        }
    }
}
