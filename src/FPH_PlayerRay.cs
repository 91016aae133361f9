/*
 * Casts a ray forward from this transform each frame to find what the player aims at, and acts on
 * tagged targets. Update highlights targets, sends interact and focus messages, and saves the hit
 * that FixedUpdate reuses. When the global move state is set, FixedUpdate pulls a targeted
 * rigidbody toward a point in front of the view, and when rotating is set it turns the targeted
 * object by button or key. OnGUI draws a crosshair whose colour Update picks. Everything is gated
 * by static GameManager flags and the equipped actuator string.
 */
using UnityEngine;
using DG.Tweening;



public class FPH_PlayerRay : MonoBehaviour
{

    /// <summary>
    /// Latch for gamepad and Android distance steps: set on the first step of a d-pad press and
    /// cleared once both vertical d-pad axes read zero, so one press moves the object one unit.
    /// </summary>
    [HideInInspector] public bool putFarNear;


	[Space]
	public bool alwaysHidePointer; //Does the pointer always hide?


	public Texture2D pointerText;


	[Space]
	public Transform playerTrans; //Transform of the Player GameObject

	/// <summary>
	/// Object currently glowing; kept so its highlight can be stopped when the ray moves elsewhere
	/// or misses.
	/// </summary>
	private GameObject highlightObj;
	/// <summary>
	/// Object last sent Interact_Focus; it gets Interact_StopFocus when the aim moves to another
	/// focus target or the ray leaves.
	/// </summary>
	private GameObject focusObj;
	private GameObject moveObj;
	private GameObject enemyObj;

	[Range(0.0f, 20f)]
	public float rayDistance = 8f;
	private Color colorUI = Color.white;
	public static bool showPointer = true;

	[HideInInspector] public bool canPutFar = true;
	/// <summary>
	/// Distance from this transform to the grabbed body at the moment of grabbing; the follower
	/// stays this far along the view direction.
	/// </summary>
	[HideInInspector] public float holdDistance = 4f;
	/// <summary>
	/// Whole-unit offset past holdDistance, changed by the scroll wheel or d-pad and reset to 0 on
	/// release.
	/// </summary>
	[HideInInspector] public float holdDistanceMult;
	/// <summary>
	/// Kinematic helper object created on grab that tracks the point in front of the view;
	/// destroyed on release.
	/// </summary>
	[HideInInspector] public GameObject go;
	/// <summary>
	/// Body being rotated; set while rotating and aiming at an object that has MoveObject_Rotation.
	/// </summary>
	[HideInInspector] public Rigidbody goRigid;
	/// <summary>
	/// Body being carried; null means nothing is held.
	/// </summary>
	[HideInInspector] public Rigidbody rigid;


	[HideInInspector] public Vector2 _rotSpeed = new Vector2(60f, 60f);

	private bool _canUp = true;
	private bool _canDown = true;
	private bool _canLeft = true;
	private bool _canRight = true;

	/// <summary>
	/// Distance from the player to the carried body, refreshed in Update; FixedUpdate bounds
	/// distance changes with it.
	/// </summary>
	[HideInInspector]
	public float moveDist;




	/// <summary>
	/// Written by the raycast in Update and read again in FixedUpdate, so grabbing and rotating use
	/// the latest aim.
	/// </summary>
	RaycastHit hit;

    /// <summary>
    /// Only Free and Catch are assigned here: Free means nothing is carried, Catch means a body is
    /// following the view.
    /// </summary>
    enum GravityGunState
    {
        Free,
        Catch,
        Occupied,
        Release,
    }

    GravityGunState gravityGunState;


	void Start()
	{
		rigid = null;
		putFarNear = false;
		moveDist = 0f;
	}



	void Update()
	{
		// Overrides the inspector value every frame: 20 units with the move actuator equipped, 5
		// otherwise.
		if (GameManager.equippedActuator == "move") {
			rayDistance = 20f;
		} else {
			rayDistance = 5f;
        }

		//move dist check
	    if(rigid != null)
        {
            
			moveDist = Vector3.Distance(playerTrans.transform.position, rigid.transform.position);
		}

		// ray debug
		Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * rayDistance, Color.green);

        // The raycast runs first, so hit is refreshed every frame even when control or mouse look
        // is off, which then sends control to the miss branch.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, rayDistance) && GameManager.canBeControlled && GameManager.canMouseLook)
        {
            //highlight the raycast target
            if (hit.transform.gameObject.GetComponent<InteractObjectHighlighter>() != null && hit.transform.gameObject.tag != "Untagged" && !GameManager.moving && GameManager.showInteractionGlowTips)
			{
				// Enemy focus targets are never highlighted; they only turn the crosshair red.
				if (hit.transform.gameObject.tag != "InteractObject_Focus_Enemy")
					{
						// Stops the old glow before the new target takes over, so only one object
						// glows at a time.
						if (highlightObj != null && highlightObj != hit.transform.gameObject)
						{
							highlightObj.GetComponent<InteractObjectHighlighter>().StopHighlight();
							highlightObj = null;
						}

						highlightObj = hit.transform.gameObject;
						highlightObj.GetComponent<InteractObjectHighlighter>().Highlight();
						colorUI = Color.white;
					} else
                    {
						colorUI = Color.red;
					}
				
			}

            if (hit.transform.gameObject.tag == "InteractObject")
            {
				// Acts on key release, so holding the button sends Interact only once.
				if (Input.GetKeyUp(GameManager.static_interactButton) || Input.GetKeyUp(GameManager.static_interactButton_Pad))
				{
					hit.transform.gameObject.SendMessage("Interact", SendMessageOptions.DontRequireReceiver);
				}
            }
            else if (hit.transform.gameObject.tag == "InteractObject_Move")
            {

				
			} else if(hit.transform.gameObject.tag == "InteractObject_Focus" || hit.transform.gameObject.tag == "InteractObject_Focus_Enemy")
			{
				// Focus needs the focusing flag and the focus actuator; otherwise the aimed object
				// is told to stop focusing.
				if (GameManager.focusing && GameManager.equippedActuator == "focus")
				{
					// A focus moving straight from one object to another stops the previous one.
					if (focusObj != null && focusObj != hit.transform.gameObject)
						focusObj.SendMessage("Interact_StopFocus", SendMessageOptions.DontRequireReceiver);
					focusObj = hit.transform.gameObject;
					hit.transform.gameObject.SendMessage("Interact_Focus", SendMessageOptions.DontRequireReceiver);
				} else
                {
					hit.transform.gameObject.SendMessage("Interact_StopFocus", SendMessageOptions.DontRequireReceiver);

				}
			}


			else
			{
				// Any other tag, including Untagged, clears highlight, focus and the observe text,
				// just as a miss does.
				if (highlightObj != null)
				{
					highlightObj.GetComponent<InteractObjectHighlighter>().StopHighlight();
					highlightObj = null;
				}
				if(focusObj != null)
				{
					focusObj.SendMessage("Interact_StopFocus", SendMessageOptions.DontRequireReceiver);
					focusObj = null;
				}
				if(moveObj != null)
                {
					moveObj.SendMessage("Interact_StopMove", SendMessageOptions.DontRequireReceiver);
					moveObj = null;

				}
				colorUI = Color.white;
				FPH_LanguageManager.static_observeTextMesh.text = string.Empty;
			}
		}
        else
		{
			// Nothing hit, or control or mouse look is off: clear all aim state.
			if (highlightObj != null)
			{
				highlightObj.GetComponent<InteractObjectHighlighter>().StopHighlight();
				highlightObj = null;
			}
			if (focusObj != null)
			{
				focusObj.SendMessage("Interact_StopFocus", SendMessageOptions.DontRequireReceiver);
				focusObj = null;
			}
			if (moveObj != null)
			{
				moveObj.SendMessage("Interact_StopMove", SendMessageOptions.DontRequireReceiver);
				moveObj = null;
			}
			colorUI = Color.white;
			FPH_LanguageManager.static_observeTextMesh.text = string.Empty;


            //gravity gun weapon destroy

            if(go != null && rigid != null && !GameManager.moving)
            {
				gravityGunState = GravityGunState.Free;
				UnityEngine.Object.Destroy(go);
				go = null;
				rigid.isKinematic = true;
				rigid.gameObject.GetComponent<MoveObject_Move>().ParticlesHide();
				rigid = null;
				holdDistanceMult = 0;
				moveDist = 0;
			}
		}
	}



	void FixedUpdate()
	{
		if(GameManager.moving && GameManager.equippedActuator == "move")
		{
			// Pushing farther is allowed only while the body is under 23 units away. Gamepad or
			// Android steps once per press through the latch; with mouse only, every physics step
			// that reads scroll input adds one unit.
			if(moveDist < 23f)
			{
				if(Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetAxisRaw("DPad_Y") > 0 || Input.GetAxisRaw("Shield_DPad_Ver") > 0)
				{
					if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
					{
						if(putFarNear == false)
						{
							putFarNear = true;
							holdDistanceMult++;
						}
						
                    }
                    else
                    {
						holdDistanceMult++;

					}
				}
			}

			// Pulling nearer is allowed only while the body is over 3.6 units away, with the same
			// per-press rule.
			if(moveDist > 3.6f)
			{
				if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetAxisRaw("DPad_Y") < 0 || Input.GetAxisRaw("Shield_DPad_Ver") < 0)
				{
					if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
					{
						if (putFarNear == false)
						{
							putFarNear = true;
							holdDistanceMult--;
						}

					}
					else
					{
						holdDistanceMult--;

					}
				}
			}
                // Releasing the d-pad re-arms the latch for the next step.
                if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
                {
					if (Input.GetAxisRaw("DPad_Y") == 0f && Input.GetAxisRaw("Shield_DPad_Ver") == 0f && putFarNear)
					{
						putFarNear = false;
					}
				}



            //grab object
            if (gravityGunState == GravityGunState.Free && rigid == null)
            {
				

				// Grabs only a rigidbody tagged InteractObject_Move that carries MoveObject_Move,
				// whose particles then show.
				if (hit.rigidbody && hit.transform.gameObject.tag == "InteractObject_Move" && hit.transform.gameObject.GetComponent<MoveObject_Move>())
				{

					
					rigid = hit.rigidbody;
					rigid.gameObject.GetComponent<MoveObject_Move>().ParticlesShow();
					
					
					holdDistance = Vector3.Distance(gameObject.GetComponent<Transform>().position, hit.rigidbody.gameObject.GetComponent<Transform>().position);

					go = new GameObject();
					go.name = "MoveFollower";
					go.GetComponent<Transform>().position = transform.position + transform.forward * holdDistance;
					// The follower is kinematic so MovePosition can place it each step without
					// physics pushing it.
					go.AddComponent<Rigidbody>().isKinematic = true;

					// The carried body turns non-kinematic so its velocity can be set below.
					rigid.isKinematic = false;

					gravityGunState = GravityGunState.Catch;
				}

				

			}
			else if (gravityGunState == GravityGunState.Catch)
			{
				

					go.GetComponent<Rigidbody>().MovePosition(transform.position + transform.forward * holdDistance);
					// Target is the follower point pushed a further holdDistanceMult units along
					// the view.
					Vector3 to = go.GetComponent<Transform>().position + transform.forward * holdDistanceMult;
					// Velocity is ten times the offset, so the body closes most of the gap
					// quickly; with the body 1 unit short of the target it moves at 10 units per
					// second toward it.
					rigid.velocity = (to - rigid.GetComponent<Transform>().position) * 10f;

			}


		}
		else if(go != null && rigid != null)
		{
			

				// Moving stopped or the actuator changed: release the body, freeze it kinematic,
				// hide particles and reset distances.
				gravityGunState = GravityGunState.Free;
			UnityEngine.Object.Destroy(go);
			go = null;
				rigid.isKinematic = true;
			rigid.gameObject.GetComponent<MoveObject_Move>().ParticlesHide();
			rigid = null;
			holdDistanceMult = 0;
			moveDist = 0;
		}



		//rotate object
		if (GameManager.rotating && GameManager.equippedActuator == "move")
		{


			// Re-reads speed and allowed directions from the aimed object on every step while it
			// stays in sight.
			if (hit.rigidbody && hit.transform.gameObject.tag == "InteractObject_Move" && hit.transform.gameObject.GetComponent<MoveObject_Rotation>())
			{
	
				goRigid = hit.rigidbody;
				MoveObject_Rotation moveRot;
				moveRot = hit.transform.gameObject.GetComponent<MoveObject_Rotation>();
				_rotSpeed = moveRot.rotSpeed;

				_canUp = moveRot.canUp;
				_canDown = moveRot.canDown;
				_canLeft = moveRot.canLeft;
				_canRight = moveRot.canRight;

			}

			if (goRigid != null)
			{
				// Gamepad or Android uses face buttons 3, 0, 1 and 2 for up, down, right and left;
				// each turns only while its button is the only one of the four held.
				if (string.Concat(Input.GetJoystickNames()).Length > 0 || Application.platform == RuntimePlatform.Android)
				{
					if (_canUp)
					{
						if (Input.GetKey(KeyCode.JoystickButton3) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2))
						{
							// Position and the other two rotation axes are frozen, so the body
							// only spins about X.
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							// Time.deltaTime inside FixedUpdate is the fixed step; with rotSpeed.y
							// 60 and a 0.02 s step this turns 1.2 degrees per step.
							var up = Quaternion.Euler(Vector3.right * _rotSpeed.y * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * up);
						}
						else if (!Input.GetKey(KeyCode.JoystickButton3) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2))
						{
							// With none of the four buttons held, the body is made kinematic and
							// rotation-frozen so it stays put; holding another direction's button
							// leaves it free.
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}
					}

					if (_canDown)
					{
						if (Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2) && !Input.GetKey(KeyCode.JoystickButton3))
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							var down = Quaternion.Euler(Vector3.left * _rotSpeed.y * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * down);
						}
						else if (!Input.GetKey(KeyCode.JoystickButton3) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}
					}

					if (_canRight)
					{
						if (Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton2) && !Input.GetKey(KeyCode.JoystickButton3))
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							var right = Quaternion.Euler(Vector3.down * _rotSpeed.x * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * right);
						}
						else if (!Input.GetKey(KeyCode.JoystickButton3) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}

					}

					if (_canLeft)
					{
						if (Input.GetKey(KeyCode.JoystickButton2) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton3))
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							var left = Quaternion.Euler(Vector3.up * _rotSpeed.x * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * left);

						}
						else if (!Input.GetKey(KeyCode.JoystickButton3) && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}
					}
				}
				else
				{
					// Mouse and keyboard: scroll turns about X at twice rotSpeed.y, Q and E turn
					// about Y at rotSpeed.x, and each key turns only while the others are idle.
					if (_canUp)
					{
						if (Input.GetAxis("Mouse ScrollWheel") < 0 && !Input.GetKey(KeyCode.E) && !Input.GetKey(KeyCode.Q))
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							// Doubled speed: with rotSpeed.y 60 and a 0.02 s step this turns 2.4
							// degrees per step.
							var up = Quaternion.Euler(Vector3.right * _rotSpeed.y * 2 * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * up);
						}
						else if (Input.GetAxis("Mouse ScrollWheel") == 0 && !Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}
					}

					if (_canDown)
					{
						if (Input.GetAxis("Mouse ScrollWheel") > 0 && !Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E))
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							var down = Quaternion.Euler(Vector3.left * _rotSpeed.y * 2 * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * down);
						}
						else if (Input.GetAxis("Mouse ScrollWheel") == 0 && !Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}
					}

					if (_canRight)
					{
						// E turns only while Q is up and the wheel is still, so no two rotations
						// mix in one step.
						if (Input.GetKey(KeyCode.E) && !Input.GetKey(KeyCode.Q) && Input.GetAxis("Mouse ScrollWheel") == 0)
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							var right = Quaternion.Euler(Vector3.down * _rotSpeed.x * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * right);
						}
						else if (Input.GetAxis("Mouse ScrollWheel") == 0 && !Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}

					}

					if (_canLeft)
					{
						if (Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E) && Input.GetAxis("Mouse ScrollWheel") == 0)
						{
							goRigid.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
							goRigid.isKinematic = false;
							var left = Quaternion.Euler(Vector3.up * _rotSpeed.x * Time.deltaTime);
							goRigid.MoveRotation(goRigid.rotation * left);

						}
						else if (Input.GetAxis("Mouse ScrollWheel") == 0 && !Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E))
						{
							goRigid.AddTorque(Vector3.zero);
							goRigid.isKinematic = true;
							goRigid.constraints = RigidbodyConstraints.FreezeRotation;
						}
					}
				}
			}
		} else
        {
			// Leaving rotate mode or the move actuator freezes and drops the rotated body.
			if (goRigid != null && goRigid != null)
			{

				goRigid.isKinematic = true;
				goRigid.constraints = RigidbodyConstraints.FreezeRotation;
				goRigid = null;

			}
		}

	}



	void OnGUI()
	{
		// alwaysHidePointer turns the crosshair off whatever the other flags say.
		if (alwaysHidePointer == false)
		{
			//Show the pointer

			
			
			if (GameManager.canBeControlled && GameManager.canMouseLook && showPointer)
			{
				GUI.color = colorUI;
				// A square centred on screen sized by screen fraction: at 1920x1080 it is 6 by 6
				// pixels, drawn from 3 pixels left of and above centre.
				GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * 0.0015625f, Screen.height / 2 - Screen.height * 0.0027777777777778f, Screen.width * 0.003125f, Screen.height * 0.0055555555555556F),
								pointerText);
				

			}
		}
	}

}
