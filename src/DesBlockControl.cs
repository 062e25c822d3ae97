/*
 * Makes a block explode once any of its four child trigger colliders touches a destructive block,
 * then slides it away along z. Update polls the colliders each frame. On first contact it pins
 * every side as colliding, sets deleted and starts DelayToDesactive. After half a second that
 * coroutine spawns the explosion, hides and disables the block, may vibrate, plays a sound and
 * sets moveOutScene, which Update then acts on. GetDeleted lets other scripts see that destruction
 * has begun.
 */
using UnityEngine;
using System.Collections;

public class DesBlockControl : MonoBehaviour
{
    /* Variables */
    private JukeboxPlayer jukebox;
    private BlockControl blockControl;
    private ObjectsCollider colliderRight, colliderLeft, colliderUp, colliderDown;
    public GameObject destructiveAnim_Obj;
    private bool deleted;

    //Move Out Scene
    private bool moveOutScene;
    private Vector3 finalPos;
    private bool getPosition = true;

    /* Awake function */
    void Awake()
    {
        blockControl = GetComponent<BlockControl>();
        // transform.Find returns null when no child has the given name, so each of the four
        // children must exist with exactly these names or Awake throws here.
        colliderRight = transform.Find("Collider Right").GetComponent<ObjectsCollider>();
        colliderLeft = transform.Find("Collider Left").GetComponent<ObjectsCollider>();
        colliderUp = transform.Find("Collider Up").GetComponent<ObjectsCollider>();
        colliderDown = transform.Find("Collider Down").GetComponent<ObjectsCollider>();
    }

    /* Use this for initialization */
    void Start()
    {
        // The jukebox is looked up by object name in Start, so it is found after every Awake has
        // run.
        jukebox = GameObject.Find("Jukebox").GetComponent<JukeboxPlayer>();
    }

    /* Update is called once per frame */
    void Update()
    {
        if (!deleted)
        {
            if (colliderRight.GetIsCollidingWithDesBlock() || colliderLeft.GetIsCollidingWithDesBlock() ||
                colliderUp.GetIsCollidingWithDesBlock() || colliderDown.GetIsCollidingWithDesBlock())
            {
                // StopMovingBlock forces each side's isColliding flag to true; an OnTriggerExit
                // for a listed tag can clear it again.
                colliderRight.StopMovingBlock();
                colliderLeft.StopMovingBlock();
                colliderUp.StopMovingBlock();
                colliderDown.StopMovingBlock();
                // Setting deleted here keeps this branch from starting the coroutine more than
                // once.
                deleted = true;

                StartCoroutine(DelayToDesactive());
            }
        }

        if (moveOutScene)
        {
            if (getPosition)
            {
                getPosition = false;
                // The target keeps x and y and sets z to 3. It is captured only on the first frame
                // of the move.
                finalPos = new Vector3(transform.position.x, transform.position.y, 3.0f);
            }

            // Movement ends at z of 1.5 (3 minus 1.5), not at 3. Starting from z of 0 at 10 units
            // per second, that takes about 0.15 s. A block already at z of 1.5 or more stops at
            // once.
            if (transform.position.z >= finalPos.z - 1.5f)
            {
                moveOutScene = false;
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, finalPos, Time.deltaTime * 10);
            }
        }
    }

    /* DelayToDesactive */
    private IEnumerator DelayToDesactive()
    {
        yield return new WaitForSeconds(0.5f);

        moveOutScene = true;

        // The explosion is placed at the block's x and y but at z of -1.5.
        Instantiate(destructiveAnim_Obj, new Vector3(transform.position.x, transform.position.y, -1.5f), Quaternion.identity);

        GetComponent<Renderer>().enabled = false;
        blockControl.enabled = false;
        
        if (ConfigurationData.GetVibrationEnable())
        {
            Handheld.Vibrate();
        }

        jukebox.Play("Sound Effect", "destructiveExplosion", false);
    }

    /* Returns */
    public bool GetDeleted()
    {
        return deleted;
    }
}
