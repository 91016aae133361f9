using UnityEngine;

#pragma warning disable 649

public class W00_ToggleTips : MonoBehaviour {
    public TipsShowScript gamepad_tip;
    public TipsShowScript keyboard_tip;

    void Start () {

    }

    void Update () {

    }

    /// <summary>
    /// Any connected joystick name picks the gamepad tip; an empty entry left by a disconnected pad
    /// does not.
    /// </summary>
    public void PlayTip () {
        if ( string.Concat(Input.GetJoystickNames ()).Length > 0 ) {
            gamepad_tip.ShowTips ();
        } else {
            keyboard_tip.ShowTips ();
        }
    }
}
