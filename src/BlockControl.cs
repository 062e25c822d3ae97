/*
 * Slides a pushable block one step at a time: MovimentAttempt checks the child collider on the
 * requested side and, if it is clear, UpdatePosition moves a stored target. Update then glides the
 * block toward that target each frame. The push sound loops while the block is away from its
 * target and stops when it arrives. The target is built from running posX/posY totals rather than
 * the current transform, so pushes issued mid-glide add up.
 */
using UnityEngine;

public class BlockControl : MonoBehaviour {

	JukeboxPlayer jukebox;

	//Needed for the blockSlider function.
	private ObjectsCollider colliderRight;
	private ObjectsCollider colliderLeft;
	private ObjectsCollider colliderUp;
	private ObjectsCollider colliderDown;

	private GameObject[] BoundsCollisorOgj;

	/// <summary>
	/// Target the block glides to; Update moves the block only while the transform differs from
	/// this.
	/// </summary>
	private Vector3 newBlockPos;
	private float posX;
	private float posY;
	private float velocity = 4f;

	private bool canMove;

	bool soundPlayed;

	private float positionCorrectionX = 0.2f;
	private float positionCorrectionY = 0.2f;

	void Awake(){

		colliderRight = transform.Find ("Collider Right").GetComponent<ObjectsCollider>();
		colliderLeft = transform.Find ("Collider Left").GetComponent<ObjectsCollider>();
		colliderUp = transform.Find ("Collider Up").GetComponent<ObjectsCollider>();
		colliderDown = transform.Find ("Collider Down").GetComponent<ObjectsCollider>();

	}

	void Start(){
		jukebox = GameObject.Find ("Jukebox").GetComponent<JukeboxPlayer>();

		newBlockPos = transform.position;
		posX = newBlockPos.x;
		posY = newBlockPos.y;
	}

	void Update(){

		if (transform.position != newBlockPos) {
			// Moves at most velocity units per second, so a 1.2-unit step at velocity 4 takes 0.3
			// s.
			transform.position = Vector3.MoveTowards (transform.position, newBlockPos, Time.deltaTime * velocity);

			if(!soundPlayed){
				soundPlayed = true;
				jukebox.Play ("In Game Sound Effect", "pushingBlock", true, 0.2f, this.gameObject);
			}

		} else {
			if(soundPlayed){
				soundPlayed = false;
				jukebox.Stop ("In Game Sound Effect", 0.2f, this.gameObject);
			}
		}

	}

	/// <summary>
	/// Returns true and sets a new target only when the collider on that side reports no contact.
	/// Any other string matches no case, so the value returned is whatever the previous call
	/// stored.
	/// </summary>
	public bool MovimentAttempt(string direction){
		switch(direction){

		case "Right":
			if(colliderRight.GetIsColliding()){
				canMove = false;
			}else{
				canMove = true;
				UpdatePosition(Vector3.right);
			}
			break;
		case "Left":
			if(colliderLeft.GetIsColliding()){
				canMove = false;
			}else{
				canMove = true;
				UpdatePosition(Vector3.left);
			}
			break;
		case "Up":
			if(colliderUp.GetIsColliding()){
				canMove = false;
			}else{
				canMove = true;
				UpdatePosition(Vector3.up);
			}
			break;
		case "Down":
			if(colliderDown.GetIsColliding()){
				canMove = false;
			}else{
				canMove = true;
				UpdatePosition(Vector3.down);
			}
			break;
		}

		return canMove;
	}

	void UpdatePosition(Vector3 vectorDirection){

		// Components inside ±0.5 count as no motion on that axis; otherwise a 0.2 nudge with the
		// same sign is added.
		if (vectorDirection.x < 0.5f && vectorDirection.x > -0.5f) {
			positionCorrectionX = 0f;
		}else if(vectorDirection.x > 0){
			positionCorrectionX = 0.2f;
		}else if(vectorDirection.x < 0){
			positionCorrectionX = -0.2f;
		}

		if (vectorDirection.y < 0.5f && vectorDirection.y > -0.5f) {
			positionCorrectionY = 0f;
		}else if(vectorDirection.y > 0){
			positionCorrectionY = 0.2f;
		}else if(vectorDirection.y < 0){
			positionCorrectionY = -0.2f;
		}

		// Example: from x = 3, Right gives 3 + 1 + 0.2 = 4.2, and Left then gives 4.2 - 1 - 0.2 =
		// 3.
		posX += vectorDirection.x + positionCorrectionX;
		posY += vectorDirection.y + positionCorrectionY;

		newBlockPos = new Vector3(posX, posY, transform.position.z);
		
	}

	public void OverrideCollidersColliding(){
		colliderRight.StopMovingBlock ();
		colliderLeft.StopMovingBlock ();
		colliderUp.StopMovingBlock ();
		colliderDown.StopMovingBlock ();
	}
}
