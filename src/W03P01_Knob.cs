/*
 * Drives a three-position knob that cycles 0→1→2→0 on each Interact, turning with a pose animation
 * and a tick sound and writing one of three localized texts to a UI monitor. Each knob has one
 * right position and two wrong positions, and the text shown is the one whose int equals the
 * current position. Start and Interact both pass the new position to SetAniText, which stores it
 * and updates animation and text together. One knob flagged isManager checks itself and three
 * other knobs every frame; once all four are on their right positions, it locks the puzzle and
 * enables a sequence object.
 */
using UnityEngine;
using UnityEngine.UI;

public class W03P01_Knob : MonoBehaviour
{

    /// <summary>
    /// Applied by Start before any interaction. Values 0, 1 and 2 pick a pose and a text; any other
    /// value is stored in curPos but plays nothing and leaves the monitor text as it was.
    /// </summary>
    public int startingPos;

    [Header("Sequence")]
    public GameObject _sequence;

    [Header("Manager")]
    public bool isManager;
    public W03P01_Knob knob02;
    public W03P01_Knob knob03;
    public W03P01_Knob knob04;

    [Header("Knob Animation")]
    public Animation knobAnim;
    /// <summary>
    /// Looked up in knobAnim by name: toPos1Anim goes with position 0, toPos2Anim with 1 and
    /// toPos3Anim with 2.
    /// </summary>
    public AnimationClip toPos1Anim;
    public AnimationClip toPos2Anim;
    public AnimationClip toPos3Anim;

    [Header("Knob SFX")]
    public AudioSource knobSource;
    public AudioClip tickKnob;

    [Header("Monitor Stuff")]
    public Text monitorText;

    [HideInInspector]
    public int curPos;

    [Space]
    public string rightText;
    public string rightText_ES;
    public string rightText_RU;
    public string rightText_FR;
    public string rightText_DE;
    public string rightText_IT;
    public int rightTextSize = 91;
    public int rightTextSize_ES = 91;
    public int rightTextSize_RU = 91;
    public int rightTextSize_FR = 91;
    public int rightTextSize_DE = 91;
    public int rightTextSize_IT = 91;
    /// <summary>
    /// Position that counts as solved for this knob and that selects rightText. It is tested before
    /// wrongInt01 and wrongInt02, so if two of the ints share a value, the right text wins.
    /// </summary>
    public int rightInt;

    [Space]
    public string wrongText01;
    public string wrongText01_ES;
    public string wrongText01_RU;
    public string wrongText01_FR;
    public string wrongText01_DE;
    public string wrongText01_IT;
    public int wrongText01Size = 91;
    public int wrongText01Size_ES = 91;
    public int wrongText01Size_RU = 91;
    public int wrongText01Size_FR = 91;
    public int wrongText01Size_DE = 91;
    public int wrongText01Size_IT = 91;
    /// <summary>
    /// Selects wrongText01; it is checked only when rightInt does not match, and before wrongInt02.
    /// </summary>
    public int wrongInt01;

    [Space]
    public string wrongText02;
    public string wrongText02_ES;
    public string wrongText02_RU;
    public string wrongText02_FR;
    public string wrongText02_DE;
    public string wrongText02_IT;
    public int wrongText02Size = 91;
    public int wrongText02Size_ES = 91;
    public int wrongText02Size_RU = 91;
    public int wrongText02Size_FR = 91;
    public int wrongText02Size_DE = 91;
    public int wrongText02Size_IT = 91;
    /// <summary>
    /// Selects wrongText02. If none of the three ints equals the position, the knob still turns but
    /// the monitor keeps its previous text.
    /// </summary>
    public int wrongInt02;

    /// <summary>
    /// Set only by the manager when the puzzle is solved; it stops the manager's check, and
    /// Interact does not read it.
    /// </summary>
    bool done;

    void Start()
    {

        // Plays the starting pose and tick sound and fills the monitor when the scene starts, so
        // startingPos decides the first text the player sees.
        SetAniText(startingPos);

    }

    void Update()
    {

        // Once done is true, this check is skipped on every later frame, so the solve steps below
        // run a single time.
        if (done == false)
        {


            if (isManager == true)
            {

                // All four knobs must be on their right positions in the same frame; positions are
                // read again each frame, so turning any knob away before the check keeps the
                // puzzle open.
                if ((curPos == rightInt) && (knob02.curPos == knob02.rightInt) && (knob03.curPos == knob03.rightInt) && (knob04.curPos == knob04.rightInt))
                {

                    done = true;
                    // The other knobs receive no call when the puzzle is solved; the manager only
                    // changes their tags here, alongside its own.
                    this.gameObject.tag = "Untagged";
                    knob02.gameObject.tag = "Untagged";
                    knob03.gameObject.tag = "Untagged";
                    knob04.gameObject.tag = "Untagged";

                    _sequence.SetActive(true);

                }
            }


        }
    }

    public void Interact()
    {

        // A press is ignored while the knob's animation is still playing, so a quick second press
        // cannot start a new turn mid-motion.
        if (knobAnim.isPlaying == false)
        {

            // Stepping: 0→1, 1→2, and 2→3, which the next check wraps to 0.
            if (curPos <= 2)
            {

                curPos++;

            }

            if (curPos == 3)
            {

                curPos = 0;

            }

            // Brings values outside 0–2 back into range: a curPos of -3 steps to -2 and clamps to
            // 0, and 5 is not stepped and clamps to 2.
            curPos = Mathf.Clamp(curPos, 0, 2);

            SetAniText(curPos);

        }

    }

    /// <summary>
    /// Stores value as curPos, picks the pose clip for that position, then the text whose int
    /// matches, in the language currently set. Example: rightInt 2, wrongInt01 0, wrongInt02 1,
    /// German: value 2 plays toPos3Anim and writes rightText_DE at rightTextSize_DE, while value 0
    /// plays toPos1Anim and writes wrongText01_DE.
    /// </summary>
    void SetAniText(int value)
    {

        curPos = value;

        if (curPos == 0)
        {

            knobAnim.wrapMode = WrapMode.Default;
            // Position 0 uses toPos1Anim; the clip names are offset by one from the position
            // numbers.
            knobAnim.CrossFade(toPos1Anim.name);
            knobSource.PlayOneShot(tickKnob);

            // Checking rightInt first means a knob whose answer is 0 shows its right text here,
            // whatever the wrong ints hold.
            if (rightInt == 0)
            {

                // gameLanguage is read on every call, so after a language change the new text
                // appears the next time this knob is set.
                if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = rightText_ES;
                    monitorText.fontSize = rightTextSize_ES;

                }
                else if(FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = rightText_RU;
                    monitorText.fontSize = rightTextSize_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = rightText_FR;
                    monitorText.fontSize = rightTextSize_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = rightText_DE;
                    monitorText.fontSize = rightTextSize_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = rightText_IT;
                    monitorText.fontSize = rightTextSize_IT;

                }
                else
                {

                    // Used for any language value not matched above, with the unsuffixed size as
                    // well.
                    monitorText.text = rightText;
                    monitorText.fontSize = rightTextSize;

                }

            }
            else if (wrongInt01 == 0)
            {


                // Reached only when rightInt is not 0.
                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = wrongText01_ES;
                    monitorText.fontSize = wrongText01Size_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = wrongText01_RU;
                    monitorText.fontSize = wrongText01Size_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = wrongText01_FR;
                    monitorText.fontSize = wrongText01Size_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = wrongText01_DE;
                    monitorText.fontSize = wrongText01Size_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = wrongText01_IT;
                    monitorText.fontSize = wrongText01Size_IT;

                }
                else
                {

                    monitorText.text = wrongText01;
                    monitorText.fontSize = wrongText01Size;

                }

            }
            else if (wrongInt02 == 0)
            {


                // Reached only when neither rightInt nor wrongInt01 is 0.
                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = wrongText02_ES;
                    monitorText.fontSize = wrongText02Size_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = wrongText02_RU;
                    monitorText.fontSize = wrongText02Size_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = wrongText02_FR;
                    monitorText.fontSize = wrongText02Size_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = wrongText02_DE;
                    monitorText.fontSize = wrongText02Size_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = wrongText02_IT;
                    monitorText.fontSize = wrongText02Size_IT;

                }
                else
                {

                    monitorText.text = wrongText02;
                    monitorText.fontSize = wrongText02Size;

                }

            }

        }
        else if (curPos == 1)
        {
            knobAnim.wrapMode = WrapMode.Default;
            // Position 1 is reached from 0 with one press, or from startingPos 1; it runs the same
            // order of checks as position 0, with toPos2Anim.
            knobAnim.CrossFade(toPos2Anim.name);
            knobSource.PlayOneShot(tickKnob);

            // With rightInt 1, a knob starting at 0 needs one press to be solved.
            if (rightInt == 1)
            {

                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = rightText_ES;
                    monitorText.fontSize = rightTextSize_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = rightText_RU;
                    monitorText.fontSize = rightTextSize_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = rightText_FR;
                    monitorText.fontSize = rightTextSize_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = rightText_DE;
                    monitorText.fontSize = rightTextSize_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = rightText_IT;
                    monitorText.fontSize = rightTextSize_IT;

                }
                else
                {

                    monitorText.text = rightText;
                    monitorText.fontSize = rightTextSize;

                }

            }
            else if (wrongInt01 == 1)
            {


                // Reached when rightInt is not 1; the matching wrong text replaces whatever the
                // monitor showed at position 0.
                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = wrongText01_ES;
                    monitorText.fontSize = wrongText01Size_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = wrongText01_RU;
                    monitorText.fontSize = wrongText01Size_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = wrongText01_FR;
                    monitorText.fontSize = wrongText01Size_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = wrongText01_DE;
                    monitorText.fontSize = wrongText01Size_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = wrongText01_IT;
                    monitorText.fontSize = wrongText01Size_IT;

                }
                else
                {

                    monitorText.text = wrongText01;
                    monitorText.fontSize = wrongText01Size;

                }

            }
            else if (wrongInt02 == 1)
            {


                // If wrongInt02 is also not 1, no text branch runs, so the text from the previous
                // position stays on screen.
                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = wrongText02_ES;
                    monitorText.fontSize = wrongText02Size_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = wrongText02_RU;
                    monitorText.fontSize = wrongText02Size_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = wrongText02_FR;
                    monitorText.fontSize = wrongText02Size_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = wrongText02_DE;
                    monitorText.fontSize = wrongText02Size_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = wrongText02_IT;
                    monitorText.fontSize = wrongText02Size_IT;

                }
                else
                {

                    monitorText.text = wrongText02;
                    monitorText.fontSize = wrongText02Size;

                }

            }

        }
        else if (curPos == 2)
        {
            knobAnim.wrapMode = WrapMode.Default;
            // Position 2 is the last before the wrap; the next press goes back to 0 and
            // toPos1Anim.
            knobAnim.CrossFade(toPos3Anim.name);
            knobSource.PlayOneShot(tickKnob);

            // A knob starting at 0 with rightInt 2 needs two presses; a third press moves it off
            // the answer again.
            if (rightInt == 2)
            {

                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = rightText_ES;
                    monitorText.fontSize = rightTextSize_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = rightText_RU;
                    monitorText.fontSize = rightTextSize_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = rightText_FR;
                    monitorText.fontSize = rightTextSize_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = rightText_DE;
                    monitorText.fontSize = rightTextSize_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = rightText_IT;
                    monitorText.fontSize = rightTextSize_IT;

                }
                else
                {

                    monitorText.text = rightText;
                    monitorText.fontSize = rightTextSize;

                }

            }
            else if (wrongInt01 == 2)
            {


                // The wrong-text branches differ only in which fields they read; the language
                // order is the same in all nine.
                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = wrongText01_ES;
                    monitorText.fontSize = wrongText01Size_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = wrongText01_RU;
                    monitorText.fontSize = wrongText01Size_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = wrongText01_FR;
                    monitorText.fontSize = wrongText01Size_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = wrongText01_DE;
                    monitorText.fontSize = wrongText01Size_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = wrongText01_IT;
                    monitorText.fontSize = wrongText01Size_IT;

                }
                else
                {

                    monitorText.text = wrongText01;
                    monitorText.fontSize = wrongText01Size;

                }

            }
            else if (wrongInt02 == 2)
            {


                // Last fallback for position 2; same rule as the others, where no match leaves the
                // monitor unchanged.
                if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Spanish)
                {

                    monitorText.text = wrongText02_ES;
                    monitorText.fontSize = wrongText02Size_ES;

                }
                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Russian)
                {

                    monitorText.text = wrongText02_RU;
                    monitorText.fontSize = wrongText02Size_RU;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.French)
                {

                    monitorText.text = wrongText02_FR;
                    monitorText.fontSize = wrongText02Size_FR;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.German)
                {

                    monitorText.text = wrongText02_DE;
                    monitorText.fontSize = wrongText02Size_DE;

                }

                else if (FPH_LanguageManager.gameLanguage == FPH_LanguageManager.LanguagesEnum.Italian)
                {

                    monitorText.text = wrongText02_IT;
                    monitorText.fontSize = wrongText02Size_IT;

                }
                else
                {

                    monitorText.text = wrongText02;
                    monitorText.fontSize = wrongText02Size;

                }

            }

        }

    }

}
