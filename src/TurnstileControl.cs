/*
 * Models a turnstile whose arms turn about z in quarter steps when the player pushes against them.
 * Awake picks a layout from the object's name and collects the child colliders that layout uses.
 * MovementAttempt runs that layout's check with the push direction, and the check picks a quarter
 * turn from the collider touching the player, the direction and the current z angle. CheckCollider
 * can veto that turn when a collider in the arms' path reports colliding. An accepted turn becomes
 * the target that LateUpdate eases toward, and no new turn is accepted until it arrives.
 */
using UnityEngine;

public class TurnstileControl : MonoBehaviour {

	private JukeboxPlayer jukebox;
	private ObjectsCollider colliderRight;
	private ObjectsCollider colliderRightDown;
	private ObjectsCollider colliderRightUp;
	private ObjectsCollider colliderLeft;
	private ObjectsCollider colliderLeftDown;
	private ObjectsCollider colliderLeftUp;
	private ObjectsCollider colliderUp;
	private ObjectsCollider colliderDown;
	/// <summary>
	/// currentRotation is the target while a turn plays and the settled rotation otherwise;
	/// newRotation holds the turn a check proposes.
	/// </summary>
	private Quaternion currentRotation;
	private Quaternion newRotation;
	/// <summary>
	/// positiveRotation multiplies in -90 degrees about z and negativeRotation +90, so each
	/// accepted turn changes the angle by exactly a quarter.
	/// </summary>
	private Quaternion positiveRotation = Quaternion.Euler(0.0f, 0.0f, -90.0f);
	private Quaternion negativeRotation = Quaternion.Euler(0.0f, 0.0f, 90.0f);
	/// <summary>
	/// The thresholds sit 10 degrees below 0, 90, 180 and 270, so a reading just under a multiple
	/// of 90 still counts as reaching it: an eulerAngles.z of 89.99 is above 80. Because
	/// eulerAngles.z lies from 0 to 360, any test against euler0.z (-10) passes, which makes it the
	/// fallback branch.
	/// </summary>
	private Vector3 euler0 = new Vector3(0, 0, -10);
	private Vector3 euler90 = new Vector3(0, 0, 80);
	private Vector3 euler180 = new Vector3(0, 0, 170);
	private Vector3 euler270 = new Vector3(0, 0, 260);
	/// <summary>
	/// canRotate starts true on each attempt; the checks and CheckCollider can only clear it.
	/// </summary>
	private bool canRotate;
	private bool increasePlayerPos;
	private float rotY;
	private int turnstileType;
	private Vector3 tsRotation;
	/// <summary>
	/// Set only when a check finds the player on a collider that stops the push; reset at the start
	/// of each MovementAttempt.
	/// </summary>
	private bool blockPlayerMovement;
	private bool isRotating;
	/// <summary>
	/// Checks compare this with "Right", "Left", "Up" and "Down". Any other text selects no branch,
	/// so the push is refused.
	/// </summary>
	private string direction;

	// Use this for initialization
	void Awake () {
		// Only the exact names "Turnstile 1" to "Turnstile 3" select layouts 1 to 3, and any other
		// name gets layout 4. Layouts 1 and 2 leave the colliders they do not fetch null, and
		// their checks and IncreasePlayerPosition touch only the ones fetched here. A child
		// missing under its exact name fails here with a null reference.
		if(this.gameObject.name == "Turnstile 1") {
			
			turnstileType = 1;
			colliderRight = transform.Find("Collider Right").GetComponent<ObjectsCollider>();
			colliderLeft = transform.Find("Collider Left").GetComponent<ObjectsCollider>();
			colliderUp = transform.Find("Collider Up").GetComponent<ObjectsCollider>();
			
		} else if(this.gameObject.name == "Turnstile 2") {
			
			turnstileType = 2;
			colliderRight = transform.Find("Collider Right").GetComponent<ObjectsCollider>();
			colliderLeft = transform.Find("Collider Left").GetComponent<ObjectsCollider>();
			colliderLeftUp = transform.Find("Collider Left Up").GetComponent<ObjectsCollider>();
			colliderUp = transform.Find("Collider Up").GetComponent<ObjectsCollider>();
			colliderDown = transform.Find("Collider Down").GetComponent<ObjectsCollider>();
			
		} else if(this.gameObject.name == "Turnstile 3") {
			
			turnstileType = 3;
			colliderRight = transform.Find("Collider Right").GetComponent<ObjectsCollider>();
			colliderRightUp = transform.Find("Collider Right Up").GetComponent<ObjectsCollider>();
			colliderRightDown = transform.Find("Collider Right Down").GetComponent<ObjectsCollider>();
			colliderLeft = transform.Find("Collider Left").GetComponent<ObjectsCollider>();
			colliderLeftUp = transform.Find("Collider Left Up").GetComponent<ObjectsCollider>();
			colliderLeftDown = transform.Find("Collider Left Down").GetComponent<ObjectsCollider>();
			colliderUp = transform.Find("Collider Up").GetComponent<ObjectsCollider>();
			colliderDown = transform.Find("Collider Down").GetComponent<ObjectsCollider>();
			
		} else {
			
			turnstileType = 4;
			colliderRight = transform.Find("Collider Right").GetComponent<ObjectsCollider>();
			colliderRightUp = transform.Find("Collider Right Up").GetComponent<ObjectsCollider>();
			colliderRightDown = transform.Find("Collider Right Down").GetComponent<ObjectsCollider>();
			colliderLeft = transform.Find("Collider Left").GetComponent<ObjectsCollider>();
			colliderLeftUp = transform.Find("Collider Left Up").GetComponent<ObjectsCollider>();
			colliderLeftDown = transform.Find("Collider Left Down").GetComponent<ObjectsCollider>();
			colliderUp = transform.Find("Collider Up").GetComponent<ObjectsCollider>();
			colliderDown = transform.Find("Collider Down").GetComponent<ObjectsCollider>();
			
		}
	}

	// Use this for initialization
	void Start () {
		jukebox = (JukeboxPlayer)FindObjectOfType(typeof(JukeboxPlayer));
		// Both rotations start from the placed rotation, so LateUpdate has nothing to turn until
		// the first accepted push.
		currentRotation = this.transform.rotation;
		newRotation = currentRotation;
	}

	// Update is called once per frame
	void LateUpdate () {
		// Turns at most Time.deltaTime * 800 degrees per frame. At 60 frames a second that is
		// about 13.3 degrees, so a quarter turn takes about 7 frames. Once the rotation compares
		// equal to the target, isRotating clears and the rotation snaps exactly onto the target.
		if(this.transform.rotation != currentRotation) {
			this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, currentRotation, Time.deltaTime * 800);
		} else {
			isRotating = false;
			this.transform.rotation = currentRotation;
		}
	}

	/// <summary>
	/// Returns true when a quarter turn is started. Each call resets blockPlayerMovement to false
	/// and canRotate to true. While a turn is still playing the call is refused at once, the layout
	/// check does not run and blockPlayerMovement stays false.
	/// </summary>
	public bool MovementAttempt(string direction) {

		this.direction = direction;
		
		blockPlayerMovement = false;
		canRotate = true;
		
		if(isRotating == false) {
			
			// Re-reads the live rotation so the branch checks and the multiplication below start
			// from the angle actually shown. During a turn it is left alone, as it is the target.
			currentRotation = this.transform.rotation;
			newRotation = currentRotation;
			
			if(turnstileType == 1) {
			
				Turnstile1Check();
			
			} else if(turnstileType == 2) {
			
				Turnstile2Check();
			
			} else if(turnstileType == 3) {
				
				Turnstile3Check();
				
			} else {
				
				Turnstile4Check();
				
			}
			
			// A push that no branch of the check turns leaves newRotation at the current
			// rotation, and is refused like a blocked one.
			canRotate = canRotate && newRotation != currentRotation;
			// An accepted turn sets the new target at once; LateUpdate animates it, and isRotating
			// keeps later attempts out until it lands.
			if(canRotate) {
			   	
				isRotating = true;
				currentRotation = newRotation;
				this.jukebox.Play("Sound Effect","turnstileRotation",false);
			
			}
			
		} else {
			
			canRotate = false;
			
		}
		
		return canRotate;

	}
	
	/// <summary>
	/// Layout 1 refuses any push while the player touches Collider Up, and otherwise all four
	/// directions behave alike. With the player at Collider Left the turn is positiveRotation
	/// unless Collider Right reports colliding; at Collider Right it is negativeRotation unless
	/// Collider Left does. With the player at neither, no turn is proposed.
	/// </summary>
	private void Turnstile1Check() {
		
		if(colliderUp.GetIsCollidingWithPlayer() == false) {

			if(direction == "Right") {

				if(colliderLeft.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					newRotation = currentRotation * positiveRotation;

				} else if(colliderRight.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Left");
					newRotation = currentRotation * negativeRotation;

				}
				
			} else if(direction == "Left") {
				
				if(colliderLeft.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					newRotation = currentRotation * positiveRotation;

				} else if(colliderRight.GetIsCollidingWithPlayer()) {
				
					CheckCollider("Left");
					newRotation = currentRotation * negativeRotation;
					
				}
				
			} else if(direction == "Up") {

				if(colliderLeft.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					newRotation = currentRotation * positiveRotation;

				} else if(colliderRight.GetIsCollidingWithPlayer()) {
				
					CheckCollider("Left");
					newRotation = currentRotation * negativeRotation;

				}
				
			} else if(direction == "Down") {
				
				if(colliderLeft.GetIsCollidingWithPlayer()) {
				
					CheckCollider("Right");
					newRotation = currentRotation * positiveRotation;

				} else if (colliderRight.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Left");
					newRotation = currentRotation * negativeRotation;
				
				}
				
			}

		} else {
			
			blockPlayerMovement = true;
			canRotate = false;
			
		}
		
	}
	
	/// <summary>
	/// Layout 2 refuses any push while the player touches Collider Up or Collider Left. In every
	/// direction, a player at Collider Right gives negativeRotation and one at Collider Down gives
	/// positiveRotation, each needing the other two of Right, Left Up and Down not colliding. Only
	/// Collider Left Up makes the turn depend on the direction and the current angle.
	/// </summary>
	private void Turnstile2Check() {

		if(colliderUp.GetIsCollidingWithPlayer() == false && colliderLeft.GetIsCollidingWithPlayer() == false) {

			if(direction == "Right") {
				
				if(colliderRight.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Left Up");
					CheckCollider("Down");
					newRotation = currentRotation * negativeRotation;

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					// Example pushing right from Left Up: at z 180 the angle exceeds 80, so the
					// turn is negative and only Collider Down is checked. At z 45 it reaches the
					// fallback, turns positive and checks Collider Right.
					if(currentRotation.eulerAngles.z > euler90.z) {

						CheckCollider("Down");
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler0.z) {
						
						CheckCollider("Right");
						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Left Up");
					newRotation = currentRotation * positiveRotation;
				
				}
				
			} else if(direction == "Left") {

				if(colliderRight.GetIsCollidingWithPlayer()) {

					CheckCollider("Left Up");
					CheckCollider("Down");
					newRotation = currentRotation * negativeRotation;
					
				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					// Pushing left from Left Up: z 270 exceeds 260 and turns negative, and z 180
					// exceeds 170 and turns positive. z 90 passes neither test, so no turn is
					// proposed and the push is refused.
					if(currentRotation.eulerAngles.z > euler270.z) {

						CheckCollider("Down");
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler180.z) {
						
						CheckCollider("Right");
						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Left Up");
					newRotation = currentRotation * positiveRotation;
					
				}
				
			} else if(direction == "Up") {

				if(colliderRight.GetIsCollidingWithPlayer()) {

					CheckCollider("Left Up");
					CheckCollider("Down");
					newRotation = currentRotation * negativeRotation;
					
				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					// Pushing up: z above 170 turns negative, z above 80 up to 170 turns positive,
					// and z 0 matches neither, so the push is refused.
					if(currentRotation.eulerAngles.z > euler180.z) {

						CheckCollider("Down");
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler90.z) {
						
						CheckCollider("Right");
						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Left Up");
					newRotation = currentRotation * positiveRotation;
					
				}
				
			} else if(direction == "Down") {

				if(colliderRight.GetIsCollidingWithPlayer()) {

					CheckCollider("Left Up");
					CheckCollider("Down");
					newRotation = currentRotation * negativeRotation;
					
				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					// Pushing down flips the order: above 260 turns positive and checks Right, and
					// every other angle reaches the fallback, turns negative and checks Down.
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						CheckCollider("Right");
						newRotation = currentRotation * positiveRotation;

					} else if(currentRotation.eulerAngles.z > euler0.z) {
						
						CheckCollider("Down");
						newRotation = currentRotation * negativeRotation;

					}

				} else if (colliderDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Left Up");
					newRotation = currentRotation * positiveRotation;
					
				}
				
			}

		} else {
			
			blockPlayerMovement = true;
			canRotate = false;
			
		}
		
	}
	
	/// <summary>
	/// Layout 3 refuses any push while the player touches any of the four straight colliders, so
	/// only the diagonal ones can start a turn. In every direction, Right Up proposes
	/// negativeRotation and Right Down positiveRotation, each checking Collider Right and the other
	/// three diagonals. Left Up and Left Down pick the turn from the angle and check Collider
	/// Right, the other left diagonal and Right Down when turning negative or Right Up when turning
	/// positive.
	/// </summary>
	private void Turnstile3Check() {

		if(colliderUp.GetIsCollidingWithPlayer() == false && colliderLeft.GetIsCollidingWithPlayer() == false && colliderDown.GetIsCollidingWithPlayer() == false && colliderRight.GetIsCollidingWithPlayer() == false) {

			if(direction == "Right") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Down");
					CheckCollider("Right");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * negativeRotation;

				} else if (colliderRightDown.GetIsCollidingWithPlayer()) {

					CheckCollider("Right Up");
					CheckCollider("Right");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * positiveRotation;

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					// Pushing right from Left Up: z 90 exceeds 80 and turns negative, while z 0
					// reaches the fallback and turns positive.
					if(currentRotation.eulerAngles.z > euler90.z) {
					
						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Down");
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler0.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Down");
						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {

					// From Left Down the order flips: above 260 turns positive and any lower angle
					// turns negative.
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Up");
						newRotation = currentRotation * positiveRotation;

					} else if(currentRotation.eulerAngles.z > euler0.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Up");
						newRotation = currentRotation * negativeRotation;

					}

				}
				
			} else if(direction == "Left") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Down");
					CheckCollider("Right");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * negativeRotation;

				} else if (colliderRightDown.GetIsCollidingWithPlayer()) {

					CheckCollider("Right Up");
					CheckCollider("Right");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * positiveRotation;

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {
					
					// Pushing left from Left Up: above 260 turns negative, above 170 turns
					// positive, and z 90 or lower proposes nothing.
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Down");
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler180.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Down");
						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {

					// Pushing left from Left Down: above 170 turns negative, above 80 turns
					// positive, and z 0 proposes nothing.
					if(currentRotation.eulerAngles.z > euler180.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Up");
						newRotation = currentRotation * negativeRotation;
						
					} else if(currentRotation.eulerAngles.z > euler90.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Up");
						newRotation = currentRotation * positiveRotation;

					}

				}
				
			} else if(direction == "Up") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * negativeRotation;

				} else if (colliderRightDown.GetIsCollidingWithPlayer()) {

					CheckCollider("Right");
					CheckCollider("Right Up");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * positiveRotation;

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					if(currentRotation.eulerAngles.z > euler180.z) {

						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Down");
						newRotation = currentRotation * negativeRotation;
						
					} else if(currentRotation.eulerAngles.z > euler90.z) {

						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Down");
						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {

					if(currentRotation.eulerAngles.z > euler90.z) {
						
						Debug.Log("Bigger than 90");
						
						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Up");
						newRotation = currentRotation * negativeRotation;
						
					} else if(currentRotation.eulerAngles.z > euler0.z) {
						
						Debug.Log("Bigger than 0");
						
						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Up");
						newRotation = currentRotation * positiveRotation;

					}

				}
				
			} else if(direction == "Down") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * negativeRotation;
					
				}
				
				// Under Down, Right Up is tested in its own if, so the chain starting here still
				// runs after it. A later matching branch replaces the turn that Right Up proposed,
				// while a colliding collider flagged by either branch's checks still clears
				// canRotate.
				if(colliderRightDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right");
					CheckCollider("Right Up");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					newRotation = currentRotation * positiveRotation;
					
				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {

					if(currentRotation.eulerAngles.z > euler270.z) {

						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Down");
						newRotation = currentRotation * positiveRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {
						
						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Down");
						newRotation = currentRotation * negativeRotation;
						
					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {

					if(currentRotation.eulerAngles.z > euler270.z) {

						CheckCollider("Right");
						CheckCollider("Right Down");
						CheckCollider("Left Up");
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler180.z) {

						CheckCollider("Right");
						CheckCollider("Right Up");
						CheckCollider("Left Up");
						newRotation = currentRotation * positiveRotation;
						
					}

				}
				
			}

		} else {
			
			blockPlayerMovement = true;
			canRotate = false;
			
		}
		
	}
	
	/// <summary>
	/// Layout 4 refuses pushes on the same four straight colliders as layout 3, but it never checks
	/// Collider Right, and every diagonal's turn depends on the current angle. The other three
	/// diagonals are checked before the angle is tested, so an obstruction clears canRotate even
	/// when no angle branch matches. When no branch matches, newRotation stays unchanged and the
	/// push is refused anyway.
	/// </summary>
	private void Turnstile4Check() {

		if(colliderUp.GetIsCollidingWithPlayer() == false && colliderLeft.GetIsCollidingWithPlayer() == false && colliderDown.GetIsCollidingWithPlayer() == false && colliderRight.GetIsCollidingWithPlayer() == false) {
			
			if(direction == "Right") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					// Example pushing right from Right Up: z 180 is above 170 and turns negative,
					// z 90 is above 80 and turns positive, and z 0 or 45 proposes nothing.
					if(currentRotation.eulerAngles.z > euler180.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler90.z) {
						
						newRotation = currentRotation * positiveRotation;
					
					}

				} else if (colliderRightDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler180.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler90.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					
					// Pushing right from Left Down: above 260 turns positive, and any lower angle
					// reaches the fallback and turns negative.
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						newRotation = currentRotation * positiveRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {
						
						newRotation = currentRotation * negativeRotation;
						
					}

				}
				
			} else if(direction == "Left") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						newRotation = currentRotation * positiveRotation;

					} else if(currentRotation.eulerAngles.z > euler0.z) {
						
						newRotation = currentRotation * negativeRotation;
						
					}

				} else if (colliderRightDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler90.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler180.z) {

						newRotation = currentRotation * positiveRotation;
						
					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					
					if(currentRotation.eulerAngles.z > euler180.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler90.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				}
				
			} else if(direction == "Up") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler180.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				} else if (colliderRightDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler270.z) {
						
						newRotation = currentRotation * positiveRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {
						
						newRotation = currentRotation * negativeRotation;
						
					}

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler180.z) {

						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler90.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					
					if(currentRotation.eulerAngles.z > euler90.z) {

						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {
						
						newRotation = currentRotation * positiveRotation;
						
					}

				}
				
			} else if(direction == "Down") {
				
				if(colliderRightUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler90.z) {

						newRotation = currentRotation * negativeRotation;

					} else if(currentRotation.eulerAngles.z > euler0.z) {

						newRotation = currentRotation * positiveRotation;
						
					}
					
				}
				
				// As in layout 3, Right Up under Down is a separate if, so a later match in the
				// chain starting here replaces the turn it proposed.
				if(colliderRightDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Left Up");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler180.z) {

						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler90.z) {

						newRotation = currentRotation * positiveRotation;

					}

				} else if (colliderLeftUp.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Down");
					
					if(currentRotation.eulerAngles.z > euler270.z) {

						newRotation = currentRotation * positiveRotation;

					} else if (currentRotation.eulerAngles.z > euler0.z) {

						newRotation = currentRotation * negativeRotation;

					}

				} else if (colliderLeftDown.GetIsCollidingWithPlayer()) {
					
					CheckCollider("Right Up");
					CheckCollider("Right Down");
					CheckCollider("Left Up");
					
					if(currentRotation.eulerAngles.z > euler270.z) {

						newRotation = currentRotation * negativeRotation;

					} else if (currentRotation.eulerAngles.z > euler180.z) {

						newRotation = currentRotation * positiveRotation;

					}

				}
				
			}

		} else {
			
			blockPlayerMovement = true;
			canRotate = false;
			
		}
		
	}

	/// <summary>
	/// Clears canRotate when the named collider reports GetIsColliding and never sets it back, so
	/// across several calls one obstructed collider is enough to refuse the turn. A name outside
	/// the eight listed does nothing.
	/// </summary>
	private void CheckCollider(string colliderName) {

		if(colliderName == "Right") {

			if(colliderRight.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Right Up") {

			if(colliderRightUp.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Right Down") {

			if(colliderRightDown.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Left") {

			if(colliderLeft.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Left Up") {

			if(colliderLeftUp.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Left Down") {

			if(colliderLeftDown.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Up") {

			if(colliderUp.GetIsColliding()) {
				canRotate = false;
			}

		} else if(colliderName == "Down") {

			if(colliderDown.GetIsColliding()) {
				canRotate = false;
			}

		}

	}

	/// <summary>
	/// Returns true when the player touches a diagonal collider of this layout: Left Up for layout
	/// 2, Left Up or Left Down for layout 3, and any of the four for layout 4. It returns false for
	/// layout 1. It reads the colliders directly and does not depend on MovementAttempt having run.
	/// </summary>
	public bool IncreasePlayerPosition() {
		
		if(turnstileType > 1) {
			
			if(turnstileType == 2) {

				if(colliderLeftUp.GetIsCollidingWithPlayer()) {

					increasePlayerPos = true;

				} else {
					
					increasePlayerPos = false;
					
				}
				
			} else if(turnstileType == 3) {
				
				if(colliderLeftUp.GetIsCollidingWithPlayer() || colliderLeftDown.GetIsCollidingWithPlayer()) {

					increasePlayerPos = true;
					
				} else {
					
					increasePlayerPos = false;
					
				}
				
			} else {

				if(colliderLeftUp.GetIsCollidingWithPlayer() || colliderLeftDown.GetIsCollidingWithPlayer() || colliderRightDown.GetIsCollidingWithPlayer() || colliderRightUp.GetIsCollidingWithPlayer()) {

					increasePlayerPos = true;
					
				} else {

					increasePlayerPos = false;

				}
				
			}
			
		} else {
			
			increasePlayerPos = false;
			
		}

		return increasePlayerPos;
		
	}
	
	/// <summary>
	/// Reflects only the latest MovementAttempt; a call refused because a turn was still playing
	/// leaves it false.
	/// </summary>
	public bool GetBlockPlayerMovement() {

		return blockPlayerMovement;

	}

}
