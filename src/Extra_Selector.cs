/*
 * Moves a highlight through three rows of items with the movement axes, playing one sound for row
 * changes and another for column changes. vertPos picks the row (0 to 2) and currentArray holds
 * it, while horPos is the column, kept within that row's length. Highlighting switches each item's
 * Extra_SelectDreaMini grey level and its SettingButtonEnabler, so only the highlighted item
 * reacts to confirm. Every object in the rows needs both components.
 */
using UnityEngine;

public class Extra_Selector : MonoBehaviour {

    [Space]
    public AudioClip moveMenu01;
    public AudioClip moveMenu02;

    [Space]
    public GameObject[] line01;
    public GameObject[] line02;
    public GameObject[] line03;

    /// <summary>
    /// Row index, clamped to 0..2; pushing down increases it.
    /// </summary>
    private int vertPos;
    private int horPos;
    /// <summary>
    /// These latches make a held direction move one step only; each clears when its axis returns to
    /// zero.
    /// </summary>
    private bool movedVer;
    private bool movedHor;
    private GameObject[] currentArray;
    private AudioSource sourceMove;

    // Use this for initialization
    void Start () {
        vertPos = 0;
        horPos = 0;

        // The first row starts as current, but nothing is highlighted until the first move.
        currentArray = line01;

        sourceMove = GetComponent<AudioSource>();
	}

    // Update is called once per frame
    void Update () {
        // A vertical move needs the horizontal axis at exactly zero, so diagonal input moves
        // nothing.
        if (Input.GetAxisRaw("Vertical") < 0 && Input.GetAxisRaw("Horizontal") == 0)
        {
            if (!movedVer)
            {
                movedVer = true;
                sourceMove.PlayOneShot(moveMenu01);
                vertPos++;
                // At an edge the clamp keeps the row unchanged, yet the sound still plays and the
                // same highlight is applied again.
                vertPos = Mathf.Clamp(vertPos, 0, 2);
                switch (vertPos)
                {
                    case 0:
                        currentArray = line01;
                        DeselectHighlight(line02);
                        DeselectHighlight(line03);
                        break;
                    case 1:
                        currentArray = line02;
                        DeselectHighlight(line01);
                        DeselectHighlight(line03);
                        break;
                    case 2:
                        currentArray = line03;
                        DeselectHighlight(line02);
                        DeselectHighlight(line01);
                        break;
                }
                // Keeps the column inside the new row: with horPos 4 and a new row of three items
                // it becomes 2.
                horPos = Mathf.Clamp(horPos, 0, currentArray.Length-1);
                HighlightSelection();
            }
        }
        else if (Input.GetAxisRaw("Vertical") > 0 && Input.GetAxisRaw("Horizontal") == 0)
        {
            if (!movedVer)
            {
                movedVer = true;
                sourceMove.PlayOneShot(moveMenu01);
                vertPos--;
                vertPos = Mathf.Clamp(vertPos, 0, 2);
                switch (vertPos)
                {
                    case 0:
                        currentArray = line01;
                        DeselectHighlight(line02);
                        DeselectHighlight(line03);
                        break;
                    case 1:
                        currentArray = line02;
                        DeselectHighlight(line01);
                        DeselectHighlight(line03);
                        break;
                    case 2:
                        currentArray = line03;
                        DeselectHighlight(line02);
                        DeselectHighlight(line01);
                        break;
                }
                horPos = Mathf.Clamp(horPos, 0, currentArray.Length-1);
                HighlightSelection();
            }
        }
        else if (Input.GetAxisRaw("Vertical") == 0 && movedVer)
        {
            movedVer = false;
        }

        // Runs in the same frame as the vertical block, but only when the vertical axis is at
        // rest.
        if (Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("Horizontal") < 0)
        {
            if (!movedHor)
            {
                movedHor = true;
                sourceMove.PlayOneShot(moveMenu02);
                horPos--;
                horPos = Mathf.Clamp(horPos, 0, currentArray.Length-1);
                HighlightSelection();
            }
        }
        else if (Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("Horizontal") > 0)
        {
            if (!movedHor)
            {
                movedHor = true;
                sourceMove.PlayOneShot(moveMenu02);
                horPos++;
                horPos = Mathf.Clamp(horPos, 0, currentArray.Length-1);
                HighlightSelection();
            }
        }
        else if (Input.GetAxisRaw("Horizontal") == 0 && movedHor)
        {
            movedHor = false;
        }
    }

    void HighlightSelection()
    {
        // Without a joystick, outside the editor, positions still change but no item's grey level
        // or enabler changes.
        if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.isEditor)
        {
            for (int i = 0; i < currentArray.Length; i++)
            {
                if (i == horPos)
                {
                    currentArray[i].GetComponent<Extra_SelectDreaMini>().SelectDreaMini();
                    currentArray[i].GetComponent<SettingButtonEnabler>().enabled = true;
                }
                else
                {
                    currentArray[i].GetComponent<Extra_SelectDreaMini>().DeselectDreaMini();
                    currentArray[i].GetComponent<SettingButtonEnabler>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Greys out and disables every item in a row that is no longer current; it is called for the
    /// two other rows before the new row is highlighted.
    /// </summary>
    void DeselectHighlight(GameObject[] line)
    {
        if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.isEditor)
        {
            for (int i = 0; i < line.Length; i++)
            {
                line[i].GetComponent<Extra_SelectDreaMini>().DeselectDreaMini();
                line[i].GetComponent<SettingButtonEnabler>().enabled = false;
            }
        }
    }
}
