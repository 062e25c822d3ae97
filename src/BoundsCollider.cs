/*
 * Records what the player's sensors touch, as one flag per kind of neighbour chosen by the touched
 * object's tag. OnTriggerStay raises a flag on every step of contact and OnTriggerExit lowers it,
 * while the getters let other scripts poll the result. Walls and objects tagged "Turnstile" share
 * a single flag. Plain and destructive blocks share one remembered block reference. Objects with
 * any other tag are ignored.
 */
using UnityEngine;

/// <summary>
/// Trigger sensor of the player, on the body "Tobe" and on its four side colliders, that records
/// what it currently touches. For the player a block is something to push, not a wall.
/// </summary>
public class BoundsCollider : MonoBehaviour
{
    /* Variables */
    private bool isColliding;
    private bool isCollidingWithBlock;
    private bool isCollidingWithDesBlock;
    private bool isCollidingWithTsRotArea;
    private bool isCollidingWithFloor;
    private bool isCollidingWithIcedFloor;
    private bool isCollidingWithHoleFloor;
    private bool isCollidingWithDestination;
    /// <summary>
    /// The last block of either kind seen in a stay callback; exits never clear it, so it can still
    /// name a block that is no longer touched. Read it together with the matching flag.
    /// </summary>
    private GameObject collidingBlock;
    /// <summary>
    /// Like collidingBlock, only overwritten by stay callbacks and never cleared on exit.
    /// </summary>
    private GameObject collidingTsRotArea;

    /* On Trigger Stay function */
    void OnTriggerStay(Collider coll)
    {
        // Walls and objects tagged "Turnstile" raise the same flag.
        if (coll.gameObject.tag == "Wall" || coll.gameObject.tag == "Turnstile")
        {
            isColliding = true;
        }

        if (coll.gameObject.tag == "Block")
        {
            isCollidingWithBlock = true;
            // With two blocks in contact, the block whose stay callback runs last in the step is
            // kept.
            collidingBlock = coll.gameObject;
        }

        if (coll.gameObject.tag == "Destructive Block")
        {
            isCollidingWithDesBlock = true;
            collidingBlock = coll.gameObject;
        }

        if (coll.gameObject.tag == "Turnstile Rotation Area")
        {
            isCollidingWithTsRotArea = true;
            collidingTsRotArea = coll.gameObject;
        }

        if (coll.gameObject.tag == "Floor")
        {
            isCollidingWithFloor = true;
        }

        if (coll.gameObject.tag == "Iced Floor")
        {
            isCollidingWithIcedFloor = true;
        }

        if (coll.gameObject.tag == "Hole Floor")
        {
            isCollidingWithHoleFloor = true;
        }

        if (coll.gameObject.tag == "Destination")
        {
            isCollidingWithDestination = true;
        }
    }

    /* On Trigger Exit function */
    void OnTriggerExit(Collider coll)
    {
        // Flags are per tag, not per object. If one of two touching walls leaves, this clears the
        // flag until the other wall's next stay callback sets it again.
        if (coll.gameObject.tag == "Wall" || coll.gameObject.tag == "Turnstile")
        {
            isColliding = false;
        }

        if (coll.gameObject.tag == "Block")
        {
            isCollidingWithBlock = false;
        }

        if (coll.gameObject.tag == "Destructive Block")
        {
            isCollidingWithDesBlock = false;
        }

        if (coll.gameObject.tag == "Turnstile Rotation Area")
        {
            isCollidingWithTsRotArea = false;
        }

        if (coll.gameObject.tag == "Floor")
        {
            isCollidingWithFloor = false;
        }

        if (coll.gameObject.tag == "Iced Floor")
        {
            isCollidingWithIcedFloor = false;
        }

        if (coll.gameObject.tag == "Hole Floor")
        {
            isCollidingWithHoleFloor = false;
        }

        if (coll.gameObject.tag == "Destination")
        {
            isCollidingWithDestination = false;
        }
    }

    /* Reset the destructive block contact */
    public void ResetDesBlockColl()
    {
        // Lowers the flag without an exit; if the destructive block still overlaps, the next stay
        // callback raises it again.
        isCollidingWithDesBlock = false;
    }

    /* Returns */
    public bool GetIsColliding()
    {
        return isColliding;
    }

    public bool GetIsCollidingWithBlock()
    {
        return isCollidingWithBlock;
    }

    public bool GetIsCollidingWithDesBlock()
    {
        return isCollidingWithDesBlock;
    }

    public GameObject GetCollidingBlock()
    {
        return collidingBlock;
    }

    public bool GetIsCollidingWithTsRotArea()
    {
        return isCollidingWithTsRotArea;
    }

    public GameObject GetCollidingTsRotArea()
    {
        return collidingTsRotArea;
    }

    public bool GetIsCollidingWithFloor()
    {
        return isCollidingWithFloor;
    }

    public bool GetIsCollidingWithIcedFloor()
    {
        return isCollidingWithIcedFloor;
    }

    public bool GetIsCollidingWithHoleFloor()
    {
        return isCollidingWithHoleFloor;
    }

    public bool GetIsCollidingWithDestination()
    {
        return isCollidingWithDestination;
    }
}
