/*
 * Runs a timed platform puzzle: three switch handlers each raise a platform, and the first also
 * starts a countdown that advances a timer animation one clip every resetTimerEvery seconds. If
 * the count reaches seven before the third switch stops it, ResetPuzzle lowers the raised
 * platforms, rewinds the timer and restores the three sigils. The Shown flags record which
 * platforms are up, so the reset lowers only those.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class W02_TimerPuzzle : MonoBehaviour
{

    [Header("Timer Anim Stuff")]
    public Animation timerAni;
    /// <summary>
    /// Indexed by animInt: Switch01_Message plays entry 0 and Update plays entries 1 through 6, so
    /// at least seven clips are needed.
    /// </summary>
    public AnimationClip[] timerClips;
    public AnimationClip timerRestore;

    [Header("Timer Audio Stuff")]
    public AudioSource timerSource;
    public AudioClip[] timerTick;
    public AudioClip timerReset;

    [Header("Sigilli Focus")]
    public Focus_Sigillo sigillo01;
    public Focus_Sigillo sigillo02;
    public Focus_Sigillo sigillo03;

    [Header("Platform01")]
    public Animation plat01Ani;
    public AnimationClip plat01Show;
    public AnimationClip plat01Hide;
    public AudioSource plat01Source;

    [Header("Platform02")]
    public Animation plat02Ani;
    public AnimationClip plat02Show;
    public AnimationClip plat02Hide;
    public AudioSource plat02Source;

    [Header("Platform01")]
    public Animation plat03Ani;
    public AnimationClip plat03Show;
    public AnimationClip plat03Hide;
    public AudioSource plat03Source;

    [Space]
    public AudioClip platformRise;
    public AudioClip platformFall;

    bool startTimer;
    float timerVal;
    /// <summary>
    /// Seconds per timer step; with the default 2, ticks at 2, 4 … 12 s show clips 1–6 and the
    /// count reaches seven at 14 s, which resets the puzzle.
    /// </summary>
    public float resetTimerEvery = 2;
    bool playAnim;
    int animInt;
    bool plat01Shown;
    bool plat02Shown;
    bool plat03Shown;

    void Start()
    {

        startTimer = false;
        timerVal = 0;
        playAnim = false;
        animInt = 0;
        plat01Shown = false;
        plat02Shown = false;
        plat03Shown = false;

    }

    void Update()
    {

        if (startTimer)
        {

            timerVal += Time.deltaTime;

            // timerVal restarts at zero instead of keeping the overshoot, so each step runs
            // slightly past resetTimerEvery depending on frame time.
            if (timerVal >= resetTimerEvery)
            {

                playAnim = false;
                timerVal = 0;

                if (!playAnim)
                {
                    playAnim = true;

                    animInt++;

                    if (animInt < 7)
                    {

                        timerAni.wrapMode = WrapMode.Default;
                        timerAni.CrossFade(timerClips[animInt].name);
                        // Random.Range with int bounds excludes the upper bound, so any entry of
                        // timerTick can be picked.
                        timerSource.PlayOneShot(timerTick[UnityEngine.Random.Range(0, timerTick.Length)]);

                    }
                    else
                    {

                        ResetPuzzle();

                    }

                }

            }

        }

    }

    /// <summary>
    /// Starts the countdown at the current animInt, which is 0 after Start or a reset, and shows
    /// the second sigil.
    /// </summary>
    public void Switch01_Message()
    {

        plat01Ani.wrapMode = WrapMode.Default;
        plat01Ani.CrossFade(plat01Show.name);
        plat01Source.PlayOneShot(platformRise);
        plat01Shown = true;

        startTimer = true;
        timerAni.wrapMode = WrapMode.Default;
        timerAni.CrossFade(timerClips[animInt].name);

        sigillo02.Show();

    }

    public void Switch02_Message()
    {

        plat02Ani.wrapMode = WrapMode.Default;
        plat02Ani.CrossFade(plat02Show.name);
        plat02Source.PlayOneShot(platformRise);
        plat02Shown = true;

        sigillo03.Show();

    }

    /// <summary>
    /// Stops the countdown without clearing animInt or timerVal, so the timer animation stays on
    /// its current step and the platforms stay up.
    /// </summary>
    public void Switch03_Message()
    {

        plat03Ani.wrapMode = WrapMode.Default;
        plat03Ani.CrossFade(plat03Show.name);
        plat03Source.PlayOneShot(platformRise);
        plat03Shown = true;

        if (animInt < 7)
        {
            startTimer = false;
        }


    }

    /// <summary>
    /// Clears the countdown state first so Update stops ticking, then lowers only the platforms
    /// flagged as shown before clearing the flags.
    /// </summary>
    void ResetPuzzle()
    {


        startTimer = false;
        timerVal = 0;
        playAnim = false;
        animInt = 0;

        if (plat01Shown == true)
        {
            plat01Ani.wrapMode = WrapMode.Default;
            plat01Ani.CrossFade(plat01Hide.name);
            plat01Source.PlayOneShot(platformFall);
        }

        if (plat02Shown == true)
        {
            plat02Ani.wrapMode = WrapMode.Default;
            plat02Ani.CrossFade(plat02Hide.name);
            plat02Source.PlayOneShot(platformFall);
        }

        if (plat03Shown == true)
        {
            plat03Ani.wrapMode = WrapMode.Default;
            plat03Ani.CrossFade(plat03Hide.name);
            plat03Source.PlayOneShot(platformFall);
        }

        plat01Shown = false;
        plat02Shown = false;
        plat03Shown = false;

        timerAni.wrapMode = WrapMode.Default;
        timerAni.CrossFade(timerRestore.name);
        timerSource.PlayOneShot(timerReset);

        sigillo01.Restore();
        sigillo02.Restore();
        sigillo03.Restore();

    }

}
