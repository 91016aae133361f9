/*
 * Debug level picker driven by the keyboard: Update maps each key release to an index and passes
 * it to HandleSelection, which treats the first press as a highlight and a repeat press of the
 * same key as a confirm. Update repaints the outlines every frame from the shared selection index.
 * Confirming an index below 28 blocks further input and starts StartLoadingLevel, which loads the
 * scene named at that index in levels; confirming index 28 instead clears all PlayerPrefs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DebugMainMenu : MonoBehaviour
{
    public Outline[] selections;
    public string[] levels;

    [Space]
    public Image loadingSprite;
    public Text loadingText;

    /// <summary>
    /// Index of the highlighted entry; -1 means nothing has been chosen yet, so Update leaves the
    /// outline colours as authored.
    /// </summary>
    int selection = -1;
    /// <summary>
    /// Cleared once a level load starts, so no later key can change the selection or start a second
    /// load.
    /// </summary>
    bool canSelect = true;

    private void Update()
    {
        if(selection != -1)
        {
            // If selection is past the end of the outline array, every entry ends up black.
            for (int i = 0; i < selections.Length; i++)
            {
                if(i == selection)
                {
                    selections[i].GetComponent<Outline>().effectColor = Color.red;
                }
                else
                {
                    selections[i].GetComponent<Outline>().effectColor = Color.black;
                }
            }
        }

        if(canSelect)
        {
            if (Input.GetKeyUp(KeyCode.Alpha0))
            {
                HandleSelection(0);
            }
            if (Input.GetKeyUp(KeyCode.Alpha1))
            {
                HandleSelection(1);
            }
            if (Input.GetKeyUp(KeyCode.Alpha2))
            {
                HandleSelection(2);
            }
            if (Input.GetKeyUp(KeyCode.Alpha3))
            {
                HandleSelection(3);
            }
            if (Input.GetKeyUp(KeyCode.Alpha4))
            {
                HandleSelection(4);
            }
            if (Input.GetKeyUp(KeyCode.Alpha5))
            {
                HandleSelection(5);
            }
            if (Input.GetKeyUp(KeyCode.Alpha6))
            {
                HandleSelection(6);
            }
            if (Input.GetKeyUp(KeyCode.Alpha7))
            {
                HandleSelection(7);
            }
            if (Input.GetKeyUp(KeyCode.Alpha8))
            {
                HandleSelection(8);
            }
            if (Input.GetKeyUp(KeyCode.Alpha9))
            {
                HandleSelection(9);
            }
            if (Input.GetKeyUp(KeyCode.A))
            {
                HandleSelection(10);
            }
            if (Input.GetKeyUp(KeyCode.B))
            {
                HandleSelection(11);
            }
            if (Input.GetKeyUp(KeyCode.C))
            {
                HandleSelection(12);
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                HandleSelection(13);
            }
            if (Input.GetKeyUp(KeyCode.E))
            {
                HandleSelection(14);
            }
            if (Input.GetKeyUp(KeyCode.F))
            {
                HandleSelection(15);
            }
            if (Input.GetKeyUp(KeyCode.G))
            {
                HandleSelection(16);
            }
            if (Input.GetKeyUp(KeyCode.H))
            {
                HandleSelection(17);
            }
            if (Input.GetKeyUp(KeyCode.I))
            {
                HandleSelection(18);
            }
            if (Input.GetKeyUp(KeyCode.L))
            {
                HandleSelection(19);
            }
            if (Input.GetKeyUp(KeyCode.M))
            {
                HandleSelection(20);
            }
            if (Input.GetKeyUp(KeyCode.N))
            {
                HandleSelection(21);
            }
            if (Input.GetKeyUp(KeyCode.O))
            {
                HandleSelection(22);
            }
            if (Input.GetKeyUp(KeyCode.P))
            {
                HandleSelection(23);
            }
            if (Input.GetKeyUp(KeyCode.Q))
            {
                HandleSelection(24);
            }
            if (Input.GetKeyUp(KeyCode.R))
            {
                HandleSelection(25);
            }
            if (Input.GetKeyUp(KeyCode.S))
            {
                HandleSelection(26);
            }
            if (Input.GetKeyUp(KeyCode.T))
            {
                HandleSelection(27);
            }
            if (Input.GetKeyUp(KeyCode.U))
            {
                HandleSelection(28);
            }
        }
    }

    /// <summary>
    /// Two-step input: pressing 5 once highlights entry 5 and pressing 5 again confirms it;
    /// pressing 6 in between moves the highlight, so the next 5 only highlights again.
    /// </summary>
    void HandleSelection(int selInt)
    {
        if(selection != selInt)
        {
            selection = selInt;
        }
        else if(selection == selInt)
        {
            // Index 28, the U key, is the reset entry; indices 0-27 each need a matching scene
            // name in levels.
            if(selection < 28)
            {
                canSelect = false;
                loadingSprite.gameObject.SetActive(true);
                // The coroutine is started by its name string, so any rename of StartLoadingLevel
                // must be matched here.
                StartCoroutine("StartLoadingLevel");
            }
            else if(selection == 28)
            {
                PlayerPrefs.DeleteAll();
                Debug.Log("Deleted ALL");
            }
        }
    }

    IEnumerator StartLoadingLevel()
    {
        loadingText.text = string.Empty;
        // Fades the loading image to transparent over one second and back again, repeating without
        // end (-1 loops) while the scene loads.
        loadingSprite.DOFade(0, 1).SetLoops(-1,LoopType.Yoyo);
        AsyncOperation async = SceneManager.LoadSceneAsync(levels[selection]);
        // Yielding the AsyncOperation resumes this coroutine only after the new scene has finished
        // loading.
        yield return async;
        Debug.Log("Loading complete");
    }

    /// <summary>
    /// Cycles the text through zero to three trailing dots, one step every half second, until the
    /// coroutine is stopped or its object is destroyed.
    /// </summary>
    IEnumerator LoopText()
    {
        while (true)
        {
            loadingText.text = "Loading";
            yield return new WaitForSeconds(0.5f);
            loadingText.text = "Loading.";
            yield return new WaitForSeconds(0.5f);
            loadingText.text = "Loading..";
            yield return new WaitForSeconds(0.5f);
            loadingText.text = "Loading...";
            yield return new WaitForSeconds(0.5f);
        }
    }
}
