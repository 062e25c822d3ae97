/*
 * Moves the player one grid step at a time. Each FixedUpdate it reads movementDirection, which the
 * input script writes, but only starts a new step after the last one has arrived. Four directional
 * BoundsCollider probes decide whether the next cell is open, holds a pushable block or a
 * turnstile, or starts an ice slide. Step targets build up in tobePosX and tobePosY; the transform
 * moves toward tobeObjNewPos while a separate pivot turns toward a facing rotation. atPos gates
 * every step: UpdatePositionAndRotation clears it, and MovementUpdate sets it again on arrival.
 * While sliding, input is ignored and steps repeat in the stored direction, with a looping sound.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    private JukeboxPlayer jukebox;

    private BoundsCollider colliderRight;
    private BoundsCollider colliderLeft;
    private BoundsCollider colliderUp;
    private BoundsCollider colliderDown;

    private TurnstileControl turnstileControl;

    [HideInInspector]
    public MovementDirection movementDirection;

    private Quaternion tobeCharNewRotation;
    /// <summary>
    /// Facing targets for tobeCharPivot, written as (x, y, z, w) about the z axis. (0, 0, 0.7, 0.7)
    /// is about +90 degrees, the Left value is about -90, (0, 0, 1, 0) is 180, and (0, 0, 0, 1) is
    /// the identity used for facing down.
    /// </summary>
    private Quaternion tobeCharRightRotation = new Quaternion (0f, 0f, 0.7f, 0.7f);
    private Quaternion tobeCharLeftRotation = new Quaternion (0f, 0f, -0.7f, 0.7f);
    private Quaternion tobeCharUpRotation = new Quaternion (0f, 0f, 1f, 0f);
    private Quaternion tobeCharDownRotation = new Quaternion (0f, 0f, 0f, 1f);
    private GameObject tobeCharPivot;
    /// <summary>
    /// Degrees per second for the pivot turn, so a 180-degree turn takes 0.3 s.
    /// </summary>
    private float rotationVelocity = 600f;

    private GameObject tempTurnstile;

    private float idleStartTimer;
    /// <summary>
    /// idleStartTimer counts up after each step, and after 2 s of NoMovement the pivot turns to
    /// face down. Start sets it to the maximum, so the first idle tick already faces down.
    /// </summary>
    private float idleStartMaxTime = 2f;

    /// <summary>
    /// Extra distance added along the step axis, so a plain step covers 1.2 units and a 2.2
    /// turnstile step covers 2.4.
    /// </summary>
    private float positionCorrectionX = 0.2f;
    private float positionCorrectionY = 0.2f;
    /// <summary>
    /// Speed passed to MoveTowards in units per second. A plain step at 4 takes 1.2 / 4 = 0.3 s; a
    /// turnstile step at 4 * 3 = 12 takes 2.4 / 12 = 0.2 s.
    /// </summary>
    private int movementVelocity;
    private int normalMovementVelocity = 4;
    private int movementVelocityMultiple = 3;
    private Vector3 tobeObjNewPos;
    /// <summary>
    /// The target is summed from these values rather than read from the transform, so the
    /// up-to-0.009 arrival gap never builds up over many steps.
    /// </summary>
    private float tobePosX;
    private float tobePosY;
    /// <summary>
    /// Starts true so the first input can begin a step at once.
    /// </summary>
    private bool atPos = true;

    private BoundsCollider slidingCollider;
    private bool isSliding = false;
    /// <summary>
    /// Direction strings match the PositionUpdate cases; "null" here is a literal string, not a
    /// null reference.
    /// </summary>
    private string slidingDirection = "null";
    private string lastSlidingDirection = "null";
    /// <summary>
    /// Tracks whether the slide loop is playing, so Play and Stop are each called once per change
    /// of sliding state.
    /// </summary>
    private bool playingSlidindSound;

    void Awake()
    {
        // Probes and pivot are found by exact object name, and each probe must carry a
        // BoundsCollider.
        colliderRight = GameObject.Find ("Tobe_RIGHT_COLLIDER").GetComponent<BoundsCollider>();
        colliderLeft = GameObject.Find ("Tobe_LEFT_COLLIDER").GetComponent<BoundsCollider>();
        colliderUp = GameObject.Find ("Tobe_FOWARD_COLLIDER").GetComponent<BoundsCollider>();
        colliderDown = GameObject.Find ("Tobe_BACK_COLLIDER").GetComponent<BoundsCollider>();        
        tobeCharPivot = GameObject.Find ("Tobe Character");

        // Starts idle; the input script only changes this field afterwards.
        movementDirection = MovementDirection.NoMovement;
    }

    void Start()
    {
        jukebox = GameObject.Find ("Jukebox").GetComponent<JukeboxPlayer>();

        // The target starts at the current position, so nothing moves until the first step sets a
        // new target.
        tobeObjNewPos = transform.position;
        tobePosX = tobeObjNewPos.x;
        tobePosY = tobeObjNewPos.y;
        movementVelocity = normalMovementVelocity;
        idleStartTimer = idleStartMaxTime;
    }
	
	void FixedUpdate () 
    {
        MovementUpdate ();
    }

    private void MovementUpdate()
    {
        // A new step can only start once the last one has arrived and no slide is running; any
        // direction written before then waits in movementDirection.
        if (atPos && !isSliding) 
        {
            switch (movementDirection) 
            {
                case MovementDirection.MovingRight:
                    PositionUpdate ("Right", false);
                    break; 

                case MovementDirection.MovingLeft:
                    PositionUpdate ("Left", false);
                    break; 

                case MovementDirection.MovingUp:
                    PositionUpdate ("Up", false);
                    break; 

                case MovementDirection.MovingDown:
                    PositionUpdate ("Down", false);
                    break; 

                case MovementDirection.NoMovement:
                    // Time.deltaTime inside FixedUpdate is the fixed timestep, so the 2 s idle
                    // delay is counted in fixed ticks.
                    if(idleStartTimer < idleStartMaxTime)
                        idleStartTimer += Time.deltaTime;
                    else
                        tobeCharNewRotation = tobeCharDownRotation;
                    break; 
            }
        }

        // Slide handling runs even mid-step, because SlidingUpdate also has to stop a slide before
        // the player has arrived.
        if (isSliding)
        {
            SlidingUpdate ();

            if (!playingSlidindSound) 
            {
                playingSlidindSound = true; 
                jukebox.Play ("In Game Sound Effect", "playerSliding", true, 0.2f, gameObject); 
            }
        } 
        else if (playingSlidindSound) 
        {
            playingSlidindSound = false;
            jukebox.Stop ("In Game Sound Effect", 0.2f, gameObject); 
        }
        
        // The turn toward the facing runs every tick, separately from the position move, so facing
        // changes can overlap a step.
        if (tobeCharPivot.transform.rotation != tobeCharNewRotation) 
            tobeCharPivot.transform.rotation = Quaternion.RotateTowards(tobeCharPivot.transform.rotation, tobeCharNewRotation, Time.deltaTime * rotationVelocity);

        if (transform.position != tobeObjNewPos) 
        {
            // MoveTowards never overshoots, so each tick moves at most movementVelocity *
            // deltaTime (0.08 units at speed 4 with 0.02 s ticks).
            transform.position = Vector3.MoveTowards (transform.position, tobeObjNewPos, movementVelocity * Time.deltaTime);

            // atPos turns true just before the exact target is reached; later ticks still close
            // the remaining gap because the outer check compares exact positions.
            if (Vector3.Distance (transform.position, tobeObjNewPos) < 0.009f)
                atPos = true;
        }
    }

    /// <summary>
    /// The parameters have the same names as the fields, so each assignment uses this.
    /// </summary>
    private void SetupSliding(bool isSliding, BoundsCollider slidingCollider, string slidingDirection)
    {
        this.isSliding      = isSliding; 
        this.slidingCollider = slidingCollider;
        this.slidingDirection = slidingDirection; 
    }

    /// <summary>
    /// slidingCollider is the probe facing the slide direction, so "iced" here means the next cell.
    /// At rest with ice ahead, it takes another step; at rest without ice, the slide ends. Mid-step
    /// over plain floor, the slide ends early and the current step is left to finish.
    /// </summary>
    private void SlidingUpdate()
    {
        if (atPos && slidingCollider.GetIsCollidingWithIcedFloor ()) 
        {
            // lastSlidingDirection is only recorded here and read through GetLastSlidingDirection.
            if(lastSlidingDirection != slidingDirection && atPos)
            {
                lastSlidingDirection = slidingDirection; 

            }

            // With sliding set to true, any blocked outcome in PositionUpdate ends the slide
            // instead of leaving the player stuck while still marked as sliding.
            PositionUpdate (slidingDirection, true); 
        } 
        else if (atPos && !slidingCollider.GetIsCollidingWithIcedFloor ())
        {
            isSliding = false; 
        }
        else if(!atPos && slidingCollider.GetIsCollidingWithFloor() && !slidingCollider.GetIsCollidingWithIcedFloor())
        {
            isSliding = false; 
        }

    }

    /// <summary>
    /// Lets other scripts cancel a slide; it has the same effect as setting isSliding to false.
    /// </summary>
    public void CheckForSliding()
    {
        if (isSliding) 
            isSliding = false;
    }

    /// <summary>
    /// All four cases run the same steps and differ only in probe, vector and facing. If the probe
    /// reports solid collision, nothing moves. Otherwise ice ahead starts a slide first, then the
    /// cell is handled as a block push, a turnstile or a plain step. Any other direction string
    /// does nothing.
    /// </summary>
    private void PositionUpdate(string direction, bool sliding)
    {
        switch (direction)
        {
            case "Right": 
                if (!colliderRight.GetIsColliding ()) 
                {
                    // The !isSliding check keeps the collider and direction chosen when the slide
                    // began; the step that moves onto ice is the one that starts it.
                    if (colliderRight.GetIsCollidingWithIcedFloor() && !isSliding) // seta a direcao que o player vai andar se o tile for Gelo
                    {
                        SetupSliding(true, colliderRight, "Right"); 
                    }

                    // The step happens only when the block's MovimentAttempt returns true; a
                    // refusal leaves the player in place.
                    if (colliderRight.GetIsCollidingWithBlock() || colliderRight.GetIsCollidingWithDesBlock()) // se tiver colidindo com um Bloco faz esse codigo
                    {
                        GameObject blockGO = colliderRight.GetCollidingBlock();
                        BlockControl block = blockGO.GetComponent<BlockControl> ();

                        if (block.MovimentAttempt ("Right"))
                            UpdatePositionAndRotation (Vector3.right, normalMovementVelocity, tobeCharRightRotation);
                        else if(sliding)
                            isSliding = false;
                    } 
                    else if (colliderRight.GetIsCollidingWithTsRotArea ()) // se tiver colidindo com uma Torniquete faz esse codigo
                    {
                        // The turnstile is taken as the parent of the rotation-area object, and
                        // the result is stored in fields that each new contact overwrites.
                        tempTurnstile = colliderRight.GetCollidingTsRotArea().transform.parent.gameObject;
                        turnstileControl = tempTurnstile.GetComponent<TurnstileControl> ();

                        // MovementAttempt is always called first; the && then also needs
                        // GetBlockPlayerMovement to be false before the player moves.
                        if (turnstileControl.MovementAttempt ("Right") && !turnstileControl.GetBlockPlayerMovement()) 
                        {
                            // When IncreasePlayerPosition is true, the player takes a long step of
                            // 2.2 + 0.2 = 2.4 units at triple speed instead of a normal step.
                            if(!turnstileControl.IncreasePlayerPosition())
                                UpdatePositionAndRotation(Vector3.right, normalMovementVelocity, tobeCharRightRotation);
                            else
                                UpdatePositionAndRotation(Vector3.right * 2.2f, normalMovementVelocity * movementVelocityMultiple, tobeCharRightRotation);
                        }
                        else if(sliding)
                            isSliding = false;
                    } 
                    else // faz esse codigo caso nenhuma das situacoes acima acontecer
                        UpdatePositionAndRotation(Vector3.right, normalMovementVelocity, tobeCharRightRotation);

                } else if(sliding)
                    isSliding = false;
                break; 

            case "Left":
                if (!colliderLeft.GetIsColliding()) 
                {
                    if (colliderLeft.GetIsCollidingWithIcedFloor() && !isSliding) // seta a direcao que o player vai andar se o tile for Gelo
                    {
                        SetupSliding(true, colliderLeft, "Left"); 
                    }

                    if (colliderLeft.GetIsCollidingWithBlock() || colliderLeft.GetIsCollidingWithDesBlock()) // se tiver colidindo com um Bloco faz esse codigo
                    {
                        GameObject blockGO = colliderLeft.GetCollidingBlock();
                        BlockControl block = blockGO.GetComponent<BlockControl> ();
                            
                        if (block.MovimentAttempt ("Left"))
                            UpdatePositionAndRotation (Vector3.left, normalMovementVelocity, tobeCharLeftRotation);
                        else if(sliding)
                            isSliding = false;
                    } 
                    else if (colliderLeft.GetIsCollidingWithTsRotArea ()) // se tiver colidindo com uma Torniquete faz esse codigo
                    {
                        tempTurnstile = colliderLeft.GetCollidingTsRotArea().transform.parent.gameObject;
                        turnstileControl = tempTurnstile.GetComponent<TurnstileControl> ();

                        if (turnstileControl.MovementAttempt ("Left") && !turnstileControl.GetBlockPlayerMovement()) 
                        {
                            if(!turnstileControl.IncreasePlayerPosition())
                                UpdatePositionAndRotation(Vector3.left, normalMovementVelocity, tobeCharLeftRotation);
                            else
                                UpdatePositionAndRotation(Vector3.left * 2.2f, normalMovementVelocity * movementVelocityMultiple, tobeCharLeftRotation);
                        }
                        else if(sliding)
                            isSliding = false;
                    } 
                    else // faz esse codigo caso nenhuma das situacoes acima acontecer
                        UpdatePositionAndRotation(Vector3.left, normalMovementVelocity, tobeCharLeftRotation);
                    
                } else if(sliding)
                    isSliding = false;
                break; 

            case "Up":
                if (!colliderUp.GetIsColliding()) 
                {
                    if (colliderUp.GetIsCollidingWithIcedFloor() && !isSliding) // seta a direcao que o player vai andar se o tile for Gelo
                    {
                        SetupSliding(true, colliderUp, "Up"); 
                    }

                    if (colliderUp.GetIsCollidingWithBlock() || colliderUp.GetIsCollidingWithDesBlock()) // se tiver colidindo com um Bloco faz esse codigo
                    {
                        GameObject blockGO = colliderUp.GetCollidingBlock();
                        BlockControl block = blockGO.GetComponent<BlockControl> ();
                        
                        if (block.MovimentAttempt ("Up"))
                            UpdatePositionAndRotation (Vector3.up, normalMovementVelocity, tobeCharUpRotation);
                        else if(sliding)
                            isSliding = false;
                    } 
                    else if (colliderUp.GetIsCollidingWithTsRotArea()) // se tiver colidindo com uma Torniquete faz esse codigo
                    {
                        tempTurnstile = colliderUp.GetCollidingTsRotArea().transform.parent.gameObject;
                        turnstileControl = tempTurnstile.GetComponent<TurnstileControl>();
                        
                        if (turnstileControl.MovementAttempt ("Up") && !turnstileControl.GetBlockPlayerMovement()) 
                        {
                            if(!turnstileControl.IncreasePlayerPosition())
                                UpdatePositionAndRotation(Vector3.up, normalMovementVelocity, tobeCharUpRotation);
                            else
                                UpdatePositionAndRotation(Vector3.up * 2.2f, normalMovementVelocity * movementVelocityMultiple, tobeCharUpRotation);
                        }
                        else if(sliding)
                            isSliding = false;
                    } 
                    else // faz esse codigo caso nenhuma das situacoes acima acontecer
                        UpdatePositionAndRotation(Vector3.up, normalMovementVelocity, tobeCharUpRotation);
                    
                } else if(sliding)
                    isSliding = false;
                break; 

            case "Down":
                if (!colliderDown.GetIsColliding()) 
                {
                    if (colliderDown.GetIsCollidingWithIcedFloor() && !isSliding) // seta a direcao que o player vai andar se o tile for Gelo
                    {
                        SetupSliding(true, colliderDown, "Down"); 
                    }

                    if (colliderDown.GetIsCollidingWithBlock() || colliderDown.GetIsCollidingWithDesBlock()) // se tiver colidindo com um Bloco faz esse codigo
                    {
                        GameObject blockGO = colliderDown.GetCollidingBlock();
                        BlockControl block = blockGO.GetComponent<BlockControl> ();
                        
                        if (block.MovimentAttempt ("Down"))
                            UpdatePositionAndRotation (Vector3.down, normalMovementVelocity, tobeCharDownRotation);
                        else if(sliding)
                            isSliding = false;
                    } 
                    else if (colliderDown.GetIsCollidingWithTsRotArea ()) // se tiver colidindo com uma Torniquete faz esse codigo
                    {
                        tempTurnstile = colliderDown.GetCollidingTsRotArea().transform.parent.gameObject;
                        turnstileControl = tempTurnstile.GetComponent<TurnstileControl>();
                        
                        if (turnstileControl.MovementAttempt ("Down") && !turnstileControl.GetBlockPlayerMovement()) 
                        {
                            if(!turnstileControl.IncreasePlayerPosition())
                                UpdatePositionAndRotation(Vector3.down, normalMovementVelocity, tobeCharDownRotation);
                            else
                                UpdatePositionAndRotation(Vector3.down * 2.2f, normalMovementVelocity * movementVelocityMultiple, tobeCharDownRotation);
                        }
                        else if(sliding)
                            isSliding = false;
                    } 
                    else // faz esse codigo caso nenhuma das situacoes acima acontecer
                        UpdatePositionAndRotation(Vector3.down, normalMovementVelocity, tobeCharDownRotation);
                    
                } else if(sliding)
                    isSliding = false;
                break; 
        }
    }

    /// <summary>
    /// Starts a step: atPos goes false, which blocks new steps, and the idle timer resets. The
    /// correction sign comes from each axis component with a ±0.5 dead zone. Example: Vector3.right
    /// * 2.2 from x = 0 gives a correction of +0.2, so tobePosX becomes 2.4; for Vector3.down, y is
    /// -1, giving -0.2.
    /// </summary>
    private void UpdatePositionAndRotation(Vector3 vectorDirection, int newVelocity, Quaternion tobeCharNewRotation)
    {
        atPos = false;
        idleStartTimer = 0; 

        if (vectorDirection.x < 0.5f && vectorDirection.x > -0.5f)
            positionCorrectionX = 0;
        else if (vectorDirection.x > 0)
            positionCorrectionX = 0.2f;
        else
            positionCorrectionX = -0.2f;
        
        if (vectorDirection.y < 0.5f && vectorDirection.y > -0.5f)
            positionCorrectionY = 0;
        else if (vectorDirection.y > 0)
            positionCorrectionY = 0.2f;
        else
            positionCorrectionY = -0.2f;
        
        tobePosX    += vectorDirection.x + positionCorrectionX;
        tobePosY    += vectorDirection.y + positionCorrectionY;
        this.tobeCharNewRotation = tobeCharNewRotation;

        // The speed is kept until the next step, so turnstile speed only lasts for the long step.
        movementVelocity = newVelocity;

        // z follows the current transform, so steps only ever change x and y.
        tobeObjNewPos = new Vector3 (tobePosX, tobePosY, transform.position.z);
    }

    /// <summary>
    /// Tells other scripts whether the current step has reached its target.
    /// </summary>
    public bool GetAtPos()
    {
        return atPos;
    }

    /// <summary>
    /// Calls ResetDesBlockColl only on the probes currently touching a DesBlock; the other probes
    /// are left as they are.
    /// </summary>
    public void ResetDesBlockCool()
    {
        if(colliderRight.GetIsCollidingWithDesBlock())
            colliderRight.ResetDesBlockColl ();

        if(colliderLeft.GetIsCollidingWithDesBlock())
            colliderLeft.ResetDesBlockColl ();

        if(colliderUp.GetIsCollidingWithDesBlock())
            colliderUp.ResetDesBlockColl ();

        if(colliderDown.GetIsCollidingWithDesBlock())
            colliderDown.ResetDesBlockColl ();
    }

    /// <summary>
    /// The input script reads this to hold off keyboard release handling during a slide.
    /// </summary>
    public bool GetIsSliding()
    {
        return isSliding; 
    }

    public string GetSlidingDirection()
    {
        return slidingDirection; 
    }

    public string GetLastSlidingDirection()
    {
        return lastSlidingDirection; 
    }

    /// <summary>
    /// These values are written by the input script; NoMovement is the idle state.
    /// </summary>
    [HideInInspector]
    public enum MovementDirection
    {
        MovingRight,
        MovingLeft,
        MovingUp,
        MovingDown,
        NoMovement
    }
}
