/*
 * Fades in the main menu. Start plays menuShow and makes every sprite and text transparent. Update
 * waits until the FPH_FadeCamera alpha drops to 0.5 or below, then starts staggered DOTween fades
 * once. The continue entry is optional; when it is present, its final opacity depends on saved
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainMenu_MoveUI : MonoBehaviour
{
    public AudioSource this_AudioSource;
    public AudioClip menuShow;

    [Space]
    public Image upperLeft_Sprite;
    public Image lowerRight_Sprite;
    public Image gameLogo;

    [Space]
    public Text consoleNewGame;
    public Text consoleContinueGame;
    public Text consoleSettings;
    public Text consoleExtra;
    public Text consoleCredits;

    private bool screenFaded;

    void Start()
    {
        screenFaded = false;

        this_AudioSource.PlayOneShot( menuShow );

        // White with alpha 0, which replaces any editor tint; the fades below raise only the alpha
        // back up.
        upperLeft_Sprite.color = new Color( 1, 1, 1, 0 );
        lowerRight_Sprite.color = new Color( 1, 1, 1, 0 );
        gameLogo.color = new Color( 1, 1, 1, 0 );

        consoleNewGame.color = new Color( 1, 1, 1, 0 );
        if( consoleContinueGame != null ) consoleContinueGame.color = new Color( 1, 1, 1, 0 );
        consoleSettings.color = new Color( 1, 1, 1, 0 );
        consoleExtra.color = new Color( 1, 1, 1, 0 );
        consoleCredits.color = new Color( 1, 1, 1, 0 );
    }

    void Update()
    {
        // The screenFaded guard makes the tweens start once, even though the alpha stays at or
        // below 0.5 on later frames.
        if( !screenFaded && gameObject.GetComponent<FPH_FadeCamera>().alpha <= .5f ) {
            screenFaded = true;

            upperLeft_Sprite.DOFade( 1, .5f );
            lowerRight_Sprite.DOFade( 1, .5f );

            // Timing after the trigger: the corner sprites finish at 0.5 s, the logo runs from 0.3
            // to 1.0 s, and the menu texts run from 0.6 to 1.1 s.
            gameLogo.DOFade( 1, .7f ).SetDelay( .3f );

            consoleNewGame.DOFade( 1, .5f ).SetDelay( .6f );
            if( consoleContinueGame != null ) FadeContinue();
            consoleSettings.DOFade( 1, .5f ).SetDelay( .6f );
            consoleExtra.DOFade( 1, .5f ).SetDelay( .6f );
            consoleCredits.DOFade( 1, .5f ).SetDelay( .6f );
        }
    }

    private void FadeContinue() {
        // A missing key and a saved level of 0 or less both fade the entry only to 0.3 alpha,
        // leaving it dimmed. Only a positive saved level brings it to full opacity.
        if( PlayerPrefs.HasKey( "keyReachedLevel" ) ) {
            int savedLevel = PlayerPrefs.GetInt( "keyReachedLevel" );
            if( savedLevel > 0 ) {
                consoleContinueGame.DOFade( 1, .5f ).SetDelay( .6f );
            } else {
                consoleContinueGame.DOFade( .3f, .5f ).SetDelay( .6f );
            }
        } else {
            consoleContinueGame.DOFade( .3f, .5f ).SetDelay( .6f );
        }
    }
}
