/*
 * Moves a focus highlight between linked UI objects using arrow keys, gamepad D-pad or left stick,
 * and clicks the focused object with Space or joystick button 0. The static CurrentObject holds
 * the focused object for all instances. An instance whose primary flag is set polls input in
 * Update and follows the Up/Down/Left/Right links of the current object. MoveTo or Select hands
 * focus over by firing exit on the old holder and enter on the new one. Focus and Blur swap the
 * sprite or tint to show the change.
 */
using InControl;

using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Raised after the sprite swap in OnCursorEnter and OnCursorExit, with this component as sender.
/// </summary>
public delegate void OnCursorEnterEventHandler(object sender, System.EventArgs e);
public delegate void OnCursorExitEventHandler(object sender, System.EventArgs e);

public class CursorSupport : MonoBehaviour, IPointerClickHandler {
	
	// --------------------------
	// LINK HOOKS/PUBS
	// --------------------------
	
	public event OnCursorEnterEventHandler CursorEnter;
	public event OnCursorExitEventHandler CursorExit;

	
	
	// --------------------------
	// Static Variables
	// --------------------------
	
	public static GameObject CurrentObject;
	
	
	
	// ---------------------------
	// INSPECTOR SETTABLE VARIABLES:
	// ---------------------------
	
	public GameObject UpTabObject;
	/// <summary>
	/// The direction links are read from the CurrentObject's component, not from this one, so each
	/// object only needs its own neighbours set.
	/// </summary>
	public GameObject DownTabObject;
	public GameObject LeftTabObject;
	public GameObject RightTabObject;
	
	/// <summary>
	/// Besides moving Highlight onto the current object, this flag decides which component type
	/// GetCursorSupport looks up.
	/// </summary>
	public bool UseHighlight;
	public GameObject Highlight;
	
	/// <summary>
	/// One-shot request: the next Update makes this object current, sets primary, fires enter and
	/// clears the flag.
	/// </summary>
	public bool Active;
	/// <summary>
	/// True while this instance owns focus, which lets it poll input in Update; also picks the
	/// focus or blur pair in the getters below.
	/// </summary>
	private bool primary = false;
	/// <summary>
	/// Latches a confirm press so the click fires only on a later release; every focus change
	/// clears it.
	/// </summary>
	public bool keyDownPressed;
	
	/// <summary>
	/// A null FocusSprite means FocusColor tints the renderer instead; BlurSprite and BlurColor
	/// work the same way.
	/// </summary>
	public Sprite FocusSprite;
	public Color FocusColor;
	
	public Sprite BlurSprite;
	public Color BlurColor;

	/// <summary>
	/// When a linked target has this set to false, navigation into it is blocked.
	/// </summary>
	public bool CursorActive = true;
	
	private GameObject nextObject;
	
	
	// ---------------------------
	// MONO FUNCTIONS
	// ---------------------------
	
	void init () {

	} //End init
	
	/// <summary>
	/// init runs from both Awake and Start, so anything added to it runs twice.
	/// </summary>
	void Start () {
		init ();
	} //End Start
	
	void Awake () {
		init ();
	} //End Creation
	
	protected virtual void OnCursorEnter(System.EventArgs e) {
		Focus (gameObject);
		if (CursorEnter != null) {
			CursorEnter(this, e);
		}
	} // End OnCursorEnter
	
	protected virtual void OnCursorExit(System.EventArgs e) {
		Blur (gameObject);
		if (CursorExit != null) {
			CursorExit(this, e);
		}
	} // End OnCursorExit
	
	void Update () {
		
		// Select Yourself:
		if (Active) {
			CurrentObject = gameObject;
			Active = false;
			primary = true;
			OnCursorEnter(System.EventArgs.Empty);
		} //End Select

		if (primary) {
			// Handle Tab move
			int failSafe = 0;
			int failSafeMax = 10;
			// InControl's ActiveDevice is the gamepad used most recently.
			InputDevice inputDevice = InputManager.ActiveDevice;

			nextObject = null;
			CursorSupport cursorSupport = GetCursorSupport (CurrentObject);

			// The pass repeats while the reached object is inactive, for at most 11 passes
			// (failSafe 0 through 10). GetKeyUp stays true for the whole frame, so the move is
			// retried from the last object reached.
			do {
				// The key counts only on release, but D-pad and stick IsPressed are true on every
				// held frame, so holding the stick steps once per frame.
				if (Input.GetKeyUp (KeyCode.UpArrow) || inputDevice.DPadUp.IsPressed || inputDevice.LeftStick.Up.IsPressed) {
					if (cursorSupport.UpTabObject != null) {
						// This break leaves the whole do loop, so the other directions and the
						// click check are skipped for this frame.
						if (!cursorSupport.UpTabObject.GetComponent<CursorSupport> ().CursorActive) {
							break;
						}
						nextObject = cursorSupport.UpTabObject;

						cursorSupport = GetCursorSupport (nextObject);

						// Skips inactive targets along the same direction. For example, with A up
						// to B (inactive) and B up to C, focus goes from A to C. If the chain ends
						// at an inactive object, that object is still moved to.
						while (!nextObject.activeSelf) {
							if (cursorSupport.UpTabObject == null) {
								break;
							}
							nextObject = cursorSupport.UpTabObject;
							cursorSupport = GetCursorSupport (nextObject);
						}

						// Stops a link that leads back to the current object from firing exit and
						// enter on itself.
						if (nextObject != null && CurrentObject != nextObject) {
							MoveTo (nextObject);
						}
					}
				}
				if (Input.GetKeyUp (KeyCode.DownArrow) || inputDevice.DPadDown.IsPressed || inputDevice.LeftStick.Down.IsPressed) {
					if (cursorSupport.DownTabObject != null) {
						if (!cursorSupport.DownTabObject.GetComponent<CursorSupport> ().CursorActive) {
							break;
						}
						nextObject = cursorSupport.DownTabObject;

						cursorSupport = GetCursorSupport (nextObject);

						while (!nextObject.activeSelf) {
							if (cursorSupport.DownTabObject == null) {
								break;
							}
							nextObject = cursorSupport.DownTabObject;
							cursorSupport = GetCursorSupport (nextObject);
						}

						if (nextObject != null && CurrentObject != nextObject) {
							MoveTo (nextObject);
						}
					}
				}
				if (Input.GetKeyUp (KeyCode.LeftArrow) || inputDevice.DPadLeft.IsPressed || inputDevice.LeftStick.Left.IsPressed) {
					if (cursorSupport.LeftTabObject != null) {
						if (!cursorSupport.LeftTabObject.GetComponent<CursorSupport> ().CursorActive) {
							break;
						}
						nextObject = cursorSupport.LeftTabObject;

						cursorSupport = GetCursorSupport (nextObject);

						while (!nextObject.activeSelf) {
							if (cursorSupport.LeftTabObject == null) {
								break;
							}
							nextObject = cursorSupport.LeftTabObject;
							cursorSupport = GetCursorSupport (nextObject);
						}

						if (nextObject != null && CurrentObject != nextObject) {
							MoveTo (nextObject);
						}
					}
				}
				if (Input.GetKeyUp (KeyCode.RightArrow) || inputDevice.DPadRight.IsPressed || inputDevice.LeftStick.Right.IsPressed) {
					if (cursorSupport.RightTabObject != null) {
						if (!cursorSupport.RightTabObject.GetComponent<CursorSupport> ().CursorActive) {
							break;
						}
						nextObject = cursorSupport.RightTabObject;

						cursorSupport = GetCursorSupport (nextObject);

						while (!nextObject.activeSelf) {
							if (cursorSupport.RightTabObject == null) {
								break;
							}
							nextObject = cursorSupport.RightTabObject;
							cursorSupport = GetCursorSupport (nextObject);
						}

						if (nextObject != null && CurrentObject != nextObject) {
							MoveTo (nextObject);
						}
					}
				}

				// Now do I click it?
				if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.JoystickButton0)) {
					keyDownPressed = true;
				}
				// Acts on the release that follows a latched press. keyDownPressed is not cleared
				// here, so the next release clicks again.
				if (keyDownPressed && (Input.GetKeyUp (KeyCode.Space) || Input.GetKeyUp (KeyCode.JoystickButton0))) {
					if (CurrentObject != null) {
						InvokeClick ();
					}
				}
				failSafe++;
			} while (cursorSupport != null && !cursorSupport.gameObject.activeSelf && failSafe <= failSafeMax);
			// Keeps the current object's x and y, with a fixed z.
			if (UseHighlight && CurrentObject != null) {
				Highlight.transform.position = new Vector3 (CurrentObject.transform.position.x, CurrentObject.transform.position.y, -121f);
			}
		}
				
		
	} //End Update
	
	
	
	// ---------------------------
	// PUBLIC FUNCTIONS:
	// ---------------------------

	public void Select() {
		// Kill off previous:
		CursorSupport cursorSupport = GetCursorSupport (CurrentObject);
		// Takes focus at once, unlike Active, which waits for Update. It also clears the previous
		// holder's primary so that holder stops polling input.
		if (cursorSupport != null) {
			cursorSupport.primary = false;
			cursorSupport.keyDownPressed = false;
			cursorSupport.OnCursorExit(System.EventArgs.Empty);
		}

		CurrentObject = this.gameObject;
		primary = true;
		keyDownPressed = false;

		// Select Yourself:
		cursorSupport = GetCursorSupport (CurrentObject);
		if (cursorSupport != null) { 
			cursorSupport.OnCursorEnter(System.EventArgs.Empty); 
		} //End Select
	} // End Select
	
	/// <summary>
	/// Also clears Active on the old holder so that a pending request cannot pull focus back on its
	/// next Update.
	/// </summary>
	public void MoveTo(GameObject nextObject) {
		// Kill off previous:
		CursorSupport cursorSupport = GetCursorSupport (CurrentObject);
		if (cursorSupport != null) { 
			cursorSupport.Active = false;
			cursorSupport.primary = false;
			cursorSupport.keyDownPressed = false;
			cursorSupport.OnCursorExit(System.EventArgs.Empty);
		} //End Deselect
		
		// Switch the current active
		CurrentObject = nextObject;

		// Set to select
		cursorSupport = GetCursorSupport (CurrentObject);

		// Select Yourself:
		if (cursorSupport != null) { 
			// The new holder polls input from its next Update.
			cursorSupport.primary = true;
			cursorSupport.keyDownPressed = false;
			cursorSupport.OnCursorEnter(System.EventArgs.Empty); 
		} //End Select
	} // End MoveTo
	
	/// <summary>
	/// Clicks CurrentObject, which may differ from the object under the pointer.
	/// </summary>
	public void OnPointerClick(PointerEventData pointerEventsData) {
		InvokeClick ();
	} // OnPointerClick
	
	/// <summary>
	/// Requires a CursorClickSupport component on the current object.
	/// </summary>
	public virtual void InvokeClick() {
		var cursorClickSupport = CurrentObject.GetComponent<CursorClickSupport> ();
		cursorClickSupport.CursorClick ();
	} // End InvokeClick
	
	
	
	// ---------------------------
	// PRIVATE FUNCTIONS:
	// ---------------------------
	
	private CursorSupport GetCursorSupport(GameObject cursorObject) {

		if (cursorObject == null) {
			return null;
		}
		CursorSupport cursorSupport;
		
		// When UseHighlight is false, only a SpriteButtonCursorSupport component is found, so an
		// object with plain CursorSupport yields null.
		if (UseHighlight) {
			cursorSupport = cursorObject.GetComponent<CursorSupport> ();
		} else {
			cursorSupport = cursorObject.GetComponent<SpriteButtonCursorSupport> ();
		}
		
		return cursorSupport;
	}

	public virtual void Focus(GameObject buttonObject) {
		// On touch devices the look of the buttons never changes.
		if (buttonObject != null && !CoreMediator.HasTouchSupport) {
			SpriteRenderer buttonSprite = buttonObject.transform.GetComponent<SpriteRenderer>();
			if (buttonSprite != null) {
				if (FocusSprite == null) {
					buttonSprite.color = FocusColor;
				} else {
					buttonSprite.sprite = FocusSprite;
				}
			}
		}
	}
	
	public virtual void Blur(GameObject buttonObject) {
		if (buttonObject != null && !CoreMediator.HasTouchSupport) {
			SpriteRenderer buttonSprite = buttonObject.transform.GetComponent<SpriteRenderer>();
			if (buttonSprite != null) {
				if (BlurSprite == null) {
					buttonSprite.color = BlurColor;
				} else {
					buttonSprite.sprite = BlurSprite;
				}
			}
		}
	}

	/// <summary>
	/// Returns the sprite that matches the focus state.
	/// </summary>
	public virtual Sprite GetCurrentSprite() {
		if (primary) {
			return FocusSprite;
		} else {
			return BlurSprite;
		}
	}

	public virtual Color GetCurrentSpriteColor() {
		if (primary) {
			return FocusColor;
		} else {
			return BlurColor;
		}
	}
} // End CursorSupport
