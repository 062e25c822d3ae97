/*
 * Turns touch drags and keyboard buttons into one movement direction, writes it to the scene's
 * PlayerMovement, and shows it on an NGUI arrow sprite. Update runs the touch path, the keyboard
 * path or both, depending on movementInputType. The touch path needs OnPress to have stored a
 * start point and set isPressingScreen. Each frame it then compares the current hit point with
 * that start until the arrow fills. Each path has its own latch flag, so once a direction is
 * committed later frames leave it alone until the flag is cleared.
 */
using UnityEngine;

public class MovementInputControl : MonoBehaviour {

    private PlayerMovement playerMovement;
    private UISprite dirIcon_Sprite;

    public MovementInputType movementInputType;
    private Vector3 touch_InitialPosition, touch_FinalPosition;
    /// <summary>
    /// Scales hit-point distance into arrow fill. At 6, a drag of about 0.167 units along the
    /// dominant axis gives a fillAmount of 1 and commits the direction.
    /// </summary>
    private float touchVelocity = 6f;
    /// <summary>
    /// Scratch values for the current drag, recomputed on each touch frame.
    /// </summary>
    private float xResult, yResult, totalResult;

    private bool isPressingScreen;
    /// <summary>
    /// Latches: while true, the matching path stops writing a new direction. The touch latch clears
    /// on release or in DisableMovement; the keyboard latch clears on release or on the key-up
    /// check.
    /// </summary>
    private bool touchMovementDirSeted, keyboardMovementDirSeted;

	void Awake () {
        
        // Both lookups happen once here. If either object is missing, the fields stay null and
        // later uses throw.
        playerMovement = (PlayerMovement) FindObjectOfType(typeof(PlayerMovement));
        dirIcon_Sprite = GameObject.Find ("Direction Icon").GetComponent<UISprite> ();
	}
	
	void Update () {

        switch (movementInputType) 
        {
            case MovementInputType.TouchInput:
                TouchInputUpdate (); 
                break;
            case MovementInputType.KeyboardInput:
                KeyboardInputUpdate ();
                break; 
            // Touch runs before keyboard, so if both write a direction in the same frame, the
            // keyboard value is the one left in place.
            case MovementInputType.Both:
                TouchInputUpdate (); 
                KeyboardInputUpdate ();
                break;
        }
	}

    /// <summary>
    /// NGUI press callback. Releasing always clears the direction, the arrow and the keyboard
    /// latch, so a touch step only lasts while the finger is held and a held key latches anew.
    /// </summary>
    public void OnPress(bool isDown)
    {
        // In keyboard-only mode presses are ignored, so isPressingScreen stays false.
        if (movementInputType != MovementInputType.KeyboardInput) 
        {
            // The start point is NGUI's last raycast hit point, so drag distances are in world
            // units of that hit, not screen pixels.
            if (isDown)
                touch_InitialPosition = UICamera.lastHit.point;
            else 
            {
                dirIcon_Sprite.fillAmount = 0f;
                playerMovement.movementDirection = PlayerMovement.MovementDirection.NoMovement;
                touchMovementDirSeted = false; 
                keyboardMovementDirSeted = false;
            }

            // This is set after the release branch has cleared everything, so a new press always
            // starts from NoMovement and unlatched flags.
            isPressingScreen = isDown; 
        }
    }

    private void TouchInputUpdate()
    {
        if (isPressingScreen) 
        {
            // The current point is whatever UICamera.lastHit holds this frame; the start point is
            // compared against it.
            touch_FinalPosition = UICamera.lastHit.point;
            
            // Once a direction is latched, further dragging has no effect until release, because
            // OnPress is the only place that clears this flag.
            if (touch_InitialPosition != touch_FinalPosition && !touchMovementDirSeted) 
            {
                xResult = touch_InitialPosition.x - touch_FinalPosition.x;
                xResult = Mathf.Abs (xResult);
                yResult = touch_InitialPosition.y - touch_FinalPosition.y;
                yResult = Mathf.Abs (yResult);
                
                // The larger absolute delta picks the axis, and a tie goes horizontal because
                // xResult is tested first. Example: start (0,0), current (0.1,0.2) gives x 0.1 and
                // y 0.2, so the vertical branch runs.
                totalResult = Mathf.Max (xResult, yResult);
                
                if (totalResult == xResult) //Direita e Esquerda
                {
                    dirIcon_Sprite.fillDirection = UIBasicSprite.FillDirection.Horizontal; 
                    
                    // Arrow angles are 0 for right and 180 for left, and 90 and -90 below; the
                    // keyboard path uses the same angles.
                    if (touch_FinalPosition.x > touch_InitialPosition.x)
                        dirIcon_Sprite.transform.localEulerAngles = Vector3.zero;
                    else if (touch_FinalPosition.x < touch_InitialPosition.x)
                        dirIcon_Sprite.transform.localEulerAngles = new Vector3 (0, 0, 180); 
                    
                    
                    // The fill grows with drag length. A 0.1 drag gives 0.6 and shows the arrow
                    // partly filled; a 0.2 drag gives 1.2 and passes the commit check.
                    dirIcon_Sprite.fillAmount = Mathf.Abs(touch_InitialPosition.x - touch_FinalPosition.x) * touchVelocity;
                    
                    // The direction is written only once the arrow is full; shorter drags only
                    // update the arrow.
                    if (dirIcon_Sprite.fillAmount >= 1) 
                    {
                        if (touch_FinalPosition.x < touch_InitialPosition.x) 
                        {
                            touchMovementDirSeted = true; 
                            playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingLeft;
                        }
                        else if (touch_FinalPosition.x > touch_InitialPosition.x) 
                        {
                            touchMovementDirSeted = true; 
                            playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingRight; 
                        }
                    }
                    
                    
                } 
                else if(totalResult == yResult) // Cima e Baixo
                {
                    dirIcon_Sprite.fillDirection = UIBasicSprite.FillDirection.Vertical; 
                    
                    if (touch_FinalPosition.y > touch_InitialPosition.y) 
                        dirIcon_Sprite.transform.localEulerAngles = new Vector3 (0, 0, 90);
                    else if (touch_FinalPosition.y < touch_InitialPosition.y) 
                        dirIcon_Sprite.transform.localEulerAngles = new Vector3 (0, 0, -90); 
                    
                    
                    // The same scaling as the horizontal case, using the y delta.
                    dirIcon_Sprite.fillAmount = Mathf.Abs(touch_InitialPosition.y - touch_FinalPosition.y) * touchVelocity;
                    
                    if (dirIcon_Sprite.fillAmount >= 1) 
                    {
                        if (touch_FinalPosition.y < touch_InitialPosition.y) 
                        {
                            touchMovementDirSeted = true; 
                            playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingDown;
                        }
                        else if (touch_FinalPosition.y > touch_InitialPosition.y) 
                        {
                            touchMovementDirSeted = true; 
                            playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingUp; 
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// While unlatched, all four buttons are checked in order and each held one overwrites the
    /// last. With several held, the later one among Right, Left, Foward and Back wins.
    /// </summary>
    private void KeyboardInputUpdate()
    {
        if (!keyboardMovementDirSeted) 
        {
            if (Input.GetButton ("Right Movement")) 
            {
                dirIcon_Sprite.transform.localEulerAngles = Vector3.zero;
                dirIcon_Sprite.fillAmount = 1; 
                keyboardMovementDirSeted = true;
                playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingRight; 
            }
            if (Input.GetButton ("Left Movement")) 
            {
                dirIcon_Sprite.transform.localEulerAngles = new Vector3(0, 0, 180);
                dirIcon_Sprite.fillAmount = 1; 
                keyboardMovementDirSeted = true;
                playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingLeft; 
            }
            if (Input.GetButton ("Foward Movement")) 
            {
                dirIcon_Sprite.transform.localEulerAngles = new Vector3(0, 0, 90);
                dirIcon_Sprite.fillAmount = 1; 
                keyboardMovementDirSeted = true;
                playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingUp; 
            }
            if (Input.GetButton ("Back Movement")) 
            {
                dirIcon_Sprite.transform.localEulerAngles = new Vector3(0, 0, -90);
                dirIcon_Sprite.fillAmount = 1; 
                keyboardMovementDirSeted = true;
                playerMovement.movementDirection = PlayerMovement.MovementDirection.MovingDown; 
            }

        } 
        else if (!playerMovement.GetIsSliding()) 
        {
            // Key-up is only acted on when the player is not sliding, so releasing mid-slide keeps
            // the direction until the slide ends. Only the button for the current direction is
            // checked.
            if (!Input.GetButton ("Right Movement") && playerMovement.movementDirection == PlayerMovement.MovementDirection.MovingRight ||
                !Input.GetButton ("Left Movement") && playerMovement.movementDirection == PlayerMovement.MovementDirection.MovingLeft ||
                !Input.GetButton ("Foward Movement") && playerMovement.movementDirection == PlayerMovement.MovementDirection.MovingUp ||
                !Input.GetButton ("Back Movement") && playerMovement.movementDirection == PlayerMovement.MovementDirection.MovingDown) 
            {
                dirIcon_Sprite.fillAmount = 0f;
                keyboardMovementDirSeted = false;
                playerMovement.movementDirection = PlayerMovement.MovementDirection.NoMovement;
            } 
        }
    }

    /// <summary>
    /// Switches off this object's collider and clears the touch state, the arrow and the direction.
    /// The keyboard latch is left as it is.
    /// </summary>
    public void DisableMovement()
    {
        // This needs a Collider on the same GameObject; without one, GetComponent returns null and
        // this line throws.
        GetComponent<Collider>().enabled = false;
        isPressingScreen = false; 
        dirIcon_Sprite.fillAmount = 0f; 
        playerMovement.movementDirection = PlayerMovement.MovementDirection.NoMovement;
        touchMovementDirSeted = false;
    }

    #region Properties

    /// <summary>
    /// Chooses which input paths Update runs; Both runs touch first, then keyboard.
    /// </summary>
    public enum MovementInputType
    {
        TouchInput,
        KeyboardInput,
        Both
    }
    #endregion

}
