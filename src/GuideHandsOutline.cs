/*
 * Sets the "_Outline" float on one material of this object's renderer, using inEditorValue in the
 * editor and inGameValue in a build. Start and OnEnable apply the same value, so it is set again
 * each time the object is re-enabled.
 */
using UnityEngine;

public class GuideHandsOutline : MonoBehaviour {

    /// <summary>
    /// Index into Renderer.materials. An index outside the array throws when the value is applied.
    /// </summary>
    public int materialInt;
    [Space]
    public float inEditorValue = 1f;
    public float inGameValue = 0.005f;

	// Use this for initialization
	void Start () {

        if (Application.isEditor)
        {
            GetComponent<Renderer>().materials[materialInt].SetFloat("_Outline",inEditorValue);
        }
        else
        {
            GetComponent<Renderer>().materials[materialInt].SetFloat("_Outline", inGameValue);
        }
    }

    private void OnEnable()
    {
        if (Application.isEditor)
        {
            GetComponent<Renderer>().materials[materialInt].SetFloat("_Outline", inEditorValue);
        }
        else
        {
            GetComponent<Renderer>().materials[materialInt].SetFloat("_Outline", inGameValue);
        }
    }
}
