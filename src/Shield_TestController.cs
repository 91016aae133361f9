/*
 * A gamepad test screen that rewrites one label per control every frame. Face buttons, shoulders
 * and start are read as held states of fixed joystick buttons. Triggers and sticks come from named
 * input axes, and the d-pad is two axes reduced to a single direction word.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shield_TestController : MonoBehaviour {
	

	public Text bText;
	public Text aText;
	public Text xText;
	public Text yText;
	
	[Space(10)]
	public Text r1Text;
	public Text l1Text;
	
	[Space(10)]
	public Text r2Text;
	public Text l2Text;
	
	
	[Space(10)]
	public Text horText;
	public Text verText;
	
	[Space(10)]
	public Text rstickHorText;
	public Text rstickVerText;

	
	[Space(10)]
	public Text startText;
	
	[Space(10)]
	public Text dpadText;
	

	void Update ()
	{	
		
			   bText.text = "Button B: " + Input.GetKey(KeyCode.JoystickButton1).ToString();
			   aText.text = "Button A: " + Input.GetKey(KeyCode.JoystickButton0).ToString();
			   xText.text = "Button X: " + Input.GetKey(KeyCode.JoystickButton2).ToString();
			   yText.text = "Button Y: " + Input.GetKey(KeyCode.JoystickButton3).ToString();
			   
			   r1Text.text = "Button R1: " + Input.GetKey(KeyCode.JoystickButton5).ToString();
			   l1Text.text = "Button L1: " + Input.GetKey(KeyCode.JoystickButton4).ToString();
			   
			   
			   // Triggers are read as axes, so any positive value counts as pressed and zero or
			   // below as released. The two checks together always set exactly one of the two
			   // texts.
			   if (Input.GetAxis("ShieldR2") > 0f)
			   {r2Text.text = "Button R2: True";}
			   if (Input.GetAxis("ShieldR2") <= 0f)
			   {r2Text.text = "Button R2: False";}
			   
			   if (Input.GetAxis("ShieldL2") > 0f)
			   {l2Text.text = "Button L2: True";}
			   if (Input.GetAxis("ShieldL2") <= 0f)
			   {l2Text.text = "Button L2: False";}
			   
			   // Stick labels print the float that GetAxis returns for the named axis, for example
			   // "HOR: -0.5".
			   horText.text = "HOR: " + Input.GetAxis("ShieldHor").ToString();
			   verText.text = "VER: " + Input.GetAxis("ShieldVer").ToString();
			   
			   rstickHorText.text = "R-Stick HOR: " + Input.GetAxis("ShieldRStickHor").ToString();
			   rstickVerText.text = "R-Stick VER: " + Input.GetAxis("ShieldRStickVer").ToString();
			   
			   startText.text =  "Button Start: " + Input.GetKey(KeyCode.JoystickButton10).ToString();
			   
			   
			   // A direction is named only when exactly one d-pad axis is non-zero. A diagonal,
			   // such as horizontal 1 with vertical 1, and the neutral position both show False.
			   if (Input.GetAxis("ShieldDpadHor") > 0f && Input.GetAxis("ShieldDpadVer") == 0)
			   {dpadText.text = "D-PAD: Right";}
			   else if (Input.GetAxis("ShieldDpadHor") < 0f && Input.GetAxis("ShieldDpadVer") == 0)
			   {dpadText.text = "D-PAD: Left";}
			   else if (Input.GetAxis("ShieldDpadHor") == 0 && Input.GetAxis("ShieldDpadVer") > 0f)
			   {dpadText.text = "D-PAD: Up";}
			   else if (Input.GetAxis("ShieldDpadHor") == 0 && Input.GetAxis("ShieldDpadVer") < 0f)
			   {dpadText.text = "D-PAD: Down";}
			   else
			   {dpadText.text = "D-PAD: False";}
			   
				
	}
	
}
