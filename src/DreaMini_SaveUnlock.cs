/*
 * Sets the PlayerPrefs int named by varName to 1 the first time this object is enabled in a built
 * player; editor runs never write it.
 */
using UnityEngine;

public class DreaMini_SaveUnlock : MonoBehaviour
{
    public string varName = "keyDreaMini0";
    private void OnEnable()
    {
        if(!Application.isEditor && !PlayerPrefs.HasKey(varName))
        {
            PlayerPrefs.SetInt(varName, 1);
        }
    }
}
