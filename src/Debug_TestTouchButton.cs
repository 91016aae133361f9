/*
 * Writes "Test" to the console whenever TestButton is invoked.
 */
using UnityEngine;

public class Debug_TestTouchButton : MonoBehaviour
{
    public void TestButton()
    {
        Debug.Log("Test");
    }
}
