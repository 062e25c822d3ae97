/*
 * Makes a floor tile swallow a block that lands on it. Its ObjectsCollider records the touching
 * block. A "Block" tag starts deletion at once. A "Destructive Block" is checked again after 0.25
 * s in DesBlockCheckDelay, so one that is already exploding is dropped rather than swallowed.
 * Deletion pins the block's colliders and waits 0.5 s in DestroyDelay. It then plays a sound,
 * disables BlockControl and sets moveOutScene. Update next spawns a hole animation tinted with the
 * block's colour and moves the floor and block toward z of 3.
 */
using UnityEngine;
using System.Collections;

public class HoleFloorControl : MonoBehaviour
{
    /* Variables */
    private ObjectsCollider floorCollider;
    private bool deleted, deleteHoleFloor;
    //Des Block
    private bool checkingDesBlock;
    //Move Out Scene
    private bool moveOutScene;
    private Vector3 floorFinalPos, blockFinalPos;
    private GameObject blockObj;
    public GameObject BlockHoleAnimation;
    private JukeboxPlayer jukebox;
    private bool getPosition = true;

    /* Awake function */
    void Awake()
    {
        // ObjectsCollider records a single block only when this object is named "Hole Floor", so
        // this script relies on that name.
        floorCollider = GetComponent<ObjectsCollider>();
    }

    /* Use this for initialization */
    void Start()
    {
        jukebox = (JukeboxPlayer)FindObjectOfType(typeof(JukeboxPlayer));
    }

    /* Update is called once per frame */
    void Update()
    {
        if (!deleted && floorCollider.GetIsCollidingWithSingleBlock())
        {
            // checkingDesBlock keeps a second check from starting while the 0.25 s delay is still
            // running.
            if (floorCollider.GetSingleBlockObj().tag == "Destructive Block" && !checkingDesBlock)
            {
                checkingDesBlock = true;
                floorCollider.GetBlockControl().OverrideCollidersColliding();
                StartCoroutine(DesBlockCheckDelay());
            }
            else if (floorCollider.GetSingleBlockObj().tag == "Block")
            {
                deleteHoleFloor = true;
            }

            // deleteHoleFloor can be set on this frame or by DesBlockCheckDelay on a later one.
            // Once deleted is true, this whole branch is skipped.
            if (deleteHoleFloor)
            {
                deleted = true;
                blockObj = floorCollider.GetSingleBlockObj();
                floorCollider.GetBlockControl().OverrideCollidersColliding();
                StartCoroutine(DestroyDelay());
            }
        }

        if (moveOutScene)
        {
            if (getPosition)
            {
                getPosition = false;
                // The targets and the animation are created on the first moveOutScene frame only,
                // and nothing moves on that frame.
                floorFinalPos = new Vector3(transform.position.x, transform.position.y, 3.0f);
                blockFinalPos = new Vector3(blockObj.transform.position.x, blockObj.transform.position.y, 3.0f);

                GameObject animBlock = Instantiate(BlockHoleAnimation, new Vector3(transform.position.x, transform.position.y, -5.0f), Quaternion.identity)
                    as GameObject;
                BlockTweenColor blockColorHole = animBlock.GetComponent<BlockTweenColor>();
                blockColorHole.LoadVariables(blockObj.GetComponent<Renderer>().material.color);
            }
            else
            {
                // Only the block's z decides when to stop, at 1.5. The floor stops on the same
                // frame wherever it is.
                if (blockObj.transform.position.z >= blockFinalPos.z - 1.5f)
                {
                    moveOutScene = false;
                }
                else
                {
                    transform.position = Vector3.MoveTowards(transform.position, floorFinalPos, Time.deltaTime * 10);
                    blockObj.transform.position = Vector3.MoveTowards(blockObj.transform.position, blockFinalPos, Time.deltaTime * 10);
                }
            }
        }
    }

    /* DesBlock Check Delay */
    private IEnumerator DesBlockCheckDelay()
    {
        yield return new WaitForSeconds(0.25f);
        // After the delay the recorded object is read again and must carry DesBlockControl.
        DesBlockControl tempDesBlockControl = floorCollider.GetSingleBlockObj().GetComponent<DesBlockControl>();

        if (!tempDesBlockControl.GetDeleted())
        {
            deleteHoleFloor = true;
        }
        else
        {
            // Clearing the record lets the floor accept a later block.
            floorCollider.SetSingleBlockObjToNull();
        }

        checkingDesBlock = false;
    }

    /* Destroy Delay */
    private IEnumerator DestroyDelay()
    {
        yield return new WaitForSeconds(0.5f);

        jukebox.Play("In Game Sound Effect", "blockAtHole", true);
        floorCollider.GetBlockControl().enabled = false;
        moveOutScene = true;
    }
}
