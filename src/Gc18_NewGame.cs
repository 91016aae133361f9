/*
 * While its SettingButtonEnabler is enabled, the pad jump button or Return fades the screen to
 * black and disables the menu. It then shows a pulsing loading image and loads the scene
 * "01_GC18_W00" asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GC18_NewGame : MonoBehaviour
{
    SettingButtonEnabler enabler;
    public Image loadingSprite;
    public Image fadeBlack;

    public GC18_MainMenu menuComp;

    /// <summary>
    /// done keeps a second press from starting another fade and load.
    /// </summary>
    bool done;

    void OnEnable()
    {
        enabler = GetComponent<SettingButtonEnabler>();
    }

    // Update is called once per frame
    void Update ()
    {
        if(enabler.enabled)
        {
            if ((Input.GetKeyUp(GameManager.static_jumpButton_Pad) || Input.GetKeyUp(KeyCode.Return)) && !done)
            {
                DoButton();
            }
        }
	}

    void DoButton()
    {
        done = true;
        menuComp.enabled = false;
        fadeBlack.DOFade(1, .5f).OnComplete(() => { StartLoadingLevel(); ; });        
    }

    void StartLoadingLevel()
    {
        loadingSprite.gameObject.SetActive(true);        
        // A loop count of -1 repeats the yoyo fade with no end.
        loadingSprite.DOFade(0, 1f).SetLoops(-1, LoopType.Yoyo);        
        SceneManager.LoadSceneAsync("01_GC18_W00");
    }    
}
