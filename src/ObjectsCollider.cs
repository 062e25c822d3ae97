/*
 * Tracks trigger contacts for one object as flags that other scripts poll. OnTriggerStay sets a
 * flag on every physics step while an object with a listed tag overlaps. OnTriggerExit clears the
 * matching flag. Several tags share the one isColliding flag, so leaving any of them clears it
 * until the next OnTriggerStay from another overlap sets it again. Only an object named "Hole
 * Floor" records a single block and its BlockControl, and that record is cleared only by
 * SetSingleBlockObjToNull.
 */
using UnityEngine;

public class ObjectsCollider : MonoBehaviour
{
    /* Variables */
    private bool isColliding;
    private bool isCollidingWithPlayer;
    private bool isCollidingWithDesBlock;
    private bool isCollidingWithSingleBlock;
    private BlockControl blockControl;
    private GameObject singleBlockObj;

    /* On Trigger Stay function */
    void OnTriggerStay(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            isCollidingWithPlayer = true;
        }

        if (coll.gameObject.tag == "Wall")
        {
            isColliding = true;
        }

        if (coll.gameObject.tag == "Block")
        {
            isColliding = true;
        }

        if (coll.gameObject.tag == "Turnstile")
        {
            isColliding = true;
        }

        if (coll.gameObject.tag == "Turnstile Rotation Area")
        {
            isColliding = true;
        }

        if (coll.gameObject.tag == "Destination")
        {
            isColliding = true;
        }

        if (coll.gameObject.tag == "Destructive Block")
        {
            // A destructive block sets both its own flag and the general isColliding flag.
            isCollidingWithDesBlock = true;
            isColliding = true;
        }

        if (this.gameObject.name == "Hole Floor")
        {
            // Either test is enough: a block named "Block 1" or any object tagged "Destructive
            // Block".
            if (coll.gameObject.name == "Block 1" || coll.gameObject.tag == "Destructive Block")
            {
                isCollidingWithSingleBlock = true;
                // GetComponent returns null when the object has no BlockControl.
                blockControl = (BlockControl)coll.gameObject.GetComponent(typeof(BlockControl));
                singleBlockObj = coll.gameObject;
            }
        }
    }

    /* On Trigger Exit function */
    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            isCollidingWithPlayer = false;
        }

        if (coll.gameObject.tag == "Wall")
        {
            isColliding = false;
        }

        if (coll.gameObject.tag == "Block")
        {
            isColliding = false;
        }

        if (coll.gameObject.tag == "Turnstile")
        {
			isColliding = false;
		}

        if (coll.gameObject.tag == "Turnstile Rotation Area")
        {
            isColliding = false;
        }

        if (coll.gameObject.tag == "Destination")
        {
            isColliding = false;
        }

        if (coll.gameObject.tag == "Destructive Block")
        {
            isCollidingWithDesBlock = false;
            isColliding = false;
        }
    }

    /* Stop Moving Block */
    public void StopMovingBlock()
    {
        // The forced value lasts until an OnTriggerExit for a listed tag sets the flag back to
        // false.
        isColliding = true;
    }

    /* Returns */
    public bool GetIsColliding()
    {
        return isColliding;
    }

    public bool GetIsCollidingWithPlayer()
    {
        return isCollidingWithPlayer;
    }

    public bool GetIsCollidingWithDesBlock()
    {
        return isCollidingWithDesBlock;
    }

    public bool GetIsCollidingWithSingleBlock()
    {
        return isCollidingWithSingleBlock;
    }

    public BlockControl GetBlockControl()
    {
        return blockControl;
    }

    public GameObject GetSingleBlockObj()
    {
        return singleBlockObj;
    }

    /* Set Single Block Obj to NULL value */
    public void SetSingleBlockObjToNull()
    {
        // blockControl is left as it was. If the block still overlaps, the next OnTriggerStay
        // records it again.
        singleBlockObj = null;
        isCollidingWithSingleBlock = false;
    }
}
