using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameControl : MonoBehaviour {

	JukeboxPlayer jukebox;

	//Result Control
	PanelControl panelControl;

	//Gets the movement control script.
	MovementInputControl movementInput;

	//Player bounds collider.
	BoundsCollider playerCollider;
	
	SurvivalControl survivalControl;

	/// <summary>
	/// Obscured types keep time and move count from being edited plainly in memory.
	/// </summary>
	ObscuredFloat currentTime = 0f;    // The amount of time the game has played.
	UILabel timeLabel;              // Reference to the Time text.
	ObscuredInt sencond = 0;
	ObscuredInt minute = 0;
	string secondString;
	string minuteString;

	bool gameIsPaused;

	PlayerMovement playerMovement;

	ObscuredInt movementCount = 0;
	UILabel movementCountLabel;
	public int maxMovementThreeStar;
	public int maxMovementTwoStar;
	public int maxMovementOneStar;
	string currentMovementValue;

	bool isMoving;

	//The star tween objects
	TweenAlpha[] starSpriteTween = new TweenAlpha[3];
	bool lostStar2;
	bool lostStar1;
	bool lostStar0;

	//The prefab oject that is instanciated whenever the player dies.
	public ParticleSystem playerDestructionParticle;

	//Reference to the player character object (the one that should be disabled when the player is destoryed).
	GameObject playerCharacter;
	
	bool playerDestroyed = false;

	void Awake()
	{
		panelControl = GetComponent<PanelControl>();
		
		movementInput = (MovementInputControl) FindObjectOfType(typeof(MovementInputControl));

		timeLabel = GameObject.Find("Label - Time Count").GetComponent<UILabel>();


		playerMovement = (PlayerMovement) FindObjectOfType(typeof(PlayerMovement));

		movementCountLabel = GameObject.Find("Label - Movements").GetComponent<UILabel>();

		starSpriteTween[0] = GameObject.Find ("Star 0").GetComponent<TweenAlpha>();
		starSpriteTween[1] = GameObject.Find ("Star 1").GetComponent<TweenAlpha>();
		starSpriteTween[2] = GameObject.Find ("Star 2").GetComponent<TweenAlpha>();

		//Getting the player colider script
		playerCollider = GameObject.Find("Tobe").GetComponent<BoundsCollider>();

		//Storing a reference to the player character.
		playerCharacter = playerMovement.gameObject.transform.Find ("Tobe Character").gameObject;

		if (SurvivalGameData.GetIsPlayingSurvivalMode ()) {
			survivalControl = GameObject.Find("Survival Control").GetComponent<SurvivalControl>();
			survivalControl.LoadLevelInformation();
		}
	}

	void Start(){

		jukebox = (JukeboxPlayer) FindObjectOfType(typeof(JukeboxPlayer));

		currentMovementValue = maxMovementThreeStar.ToString ();
		movementCountLabel.text = "0" + "/" + currentMovementValue;

		Debug.Log ("User is logged to facebook? " + FB.IsLoggedIn);
	}

	void Update(){

		GameTimeUpdate ();
		MovementCountUpdate ();
		EndLevelUpdate ();
	}

	void GameTimeUpdate(){

		// The clock stops while options are open or the result panel is shown.
		if (!gameIsPaused && !panelControl.GetResultPanelOn ()) {
			
			currentTime += Time.deltaTime;
			
			// Integer split of elapsed seconds, e.g. 125.7 s gives minute 2 and second 5, shown as
			// "02:05".
			sencond = (int) currentTime % 60;
			minute = (int) currentTime / 60;
			
			secondString = sencond.ToString ("00");
			minuteString = minute.ToString ("00");
			
			timeLabel.text = minuteString + ":" + secondString; 
		}

	}

	/// <summary>
	/// A move counts once per slide: it starts when the player leaves a position and is counted
	/// when movement stops and no slide continues.
	/// </summary>
	public void MovementCountUpdate(){

		//If the player starts moving
		if (playerMovement.movementDirection != PlayerMovement.MovementDirection.NoMovement && !playerMovement.GetAtPos ()) {
			isMoving = true;

		//If the player is not moving, and is not standing at a position, then add movement.
		}else if(playerMovement.movementDirection == PlayerMovement.MovementDirection.NoMovement && isMoving && !playerMovement.GetIsSliding()){

			isMoving = false;
			movementCount ++;

			// An else-if chain loses at most one star per move, highest star first; the label then
			// shows the next limit or "--" once all are lost.
			if(movementCount > maxMovementThreeStar && !lostStar2){
				lostStar2 = true;
				currentMovementValue = maxMovementTwoStar.ToString ();
				starSpriteTween[2].PlayForward();

				jukebox.Play ("In Game Sound Effect", "lostStar", true);
				
			}else if(movementCount > maxMovementTwoStar && !lostStar1){
				lostStar1 = true;
				currentMovementValue = maxMovementOneStar.ToString ();
				starSpriteTween[1].PlayForward();

				jukebox.Play ("In Game Sound Effect", "lostStar", true);
				
			}else if(movementCount > maxMovementOneStar && !lostStar0){
				lostStar0 = true;
				currentMovementValue = "--";
				starSpriteTween[0].PlayForward();

				jukebox.Play ("In Game Sound Effect", "lostStar", true);
			}

			movementCountLabel.text = movementCount + "/" + currentMovementValue;

		}

	}

	void EndLevelUpdate(){

		// The result-panel flag guards against running the finish more than once over later
		// frames.
		if (playerCollider.GetIsCollidingWithDestination () && !panelControl.GetResultPanelOn()) {

			panelControl.SetResultPanelOn(true);
			movementInput.DisableMovement();

			playerMovement.CheckForSliding();
		
			StartCoroutine (panelControl.DisplayResultPanel());

			jukebox.Play ("Sound Effect", "portalReach3", true);
		
		}

		// playerDestroyed makes death run once; the level reloads afterwards, so it is never
		// cleared.
		if (playerCollider.GetIsCollidingWithHoleFloor () && !playerDestroyed) {

			playerDestroyed = true;

			movementInput.DisableMovement();

			playerMovement.CheckForSliding();

			StartCoroutine (PlayerDestroyDelay());
			StartCoroutine (ResetLevelDelay());
		
		}
	}

	//Time after the player death and the level reloading.
	IEnumerator PlayerDestroyDelay()
	{
		//Wait for the specified delay time before continuing.
		yield return new WaitForSeconds(0.5f);
		
		//Do the action after the delay time has finished.
		playerCharacter.GetComponent<Renderer>().enabled = false;

		// Fixed z of -1.5 places the particles in front of the level.
		Vector3 tempPlayerPos = new Vector3(playerMovement.gameObject.transform.position.x, playerMovement.gameObject.transform.position.y, -1.5f);		

		Instantiate (playerDestructionParticle, tempPlayerPos, Quaternion.identity);

		jukebox.Play ("In Game Sound Effect", "playerDeath", true);
		
		
	}
	
	/// <summary>
	/// Runs in parallel with PlayerDestroyDelay, so the reload comes 2 seconds after the character
	/// disappears.
	/// </summary>
	IEnumerator ResetLevelDelay()
	{
		
		//Wait for the specified delay time before continuing.
		yield return new WaitForSeconds(2.5f);
		
		//Do the action after the delay time has finished.
		panelControl.ReloadGame();

	}

	public void SetGameIsPaused(bool gameIsPaused){
		this.gameIsPaused = gameIsPaused;
	}

	public float GetGameTotalTime(){
		return currentTime;
	}

	public int GetTotalMoves(){
		return movementCount;
	}


}
