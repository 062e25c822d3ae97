//	Displays the player result with a custom animation.
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Drives the result screen as a per-frame state machine: stars, then time, then moves, then score.
/// Only one phase flag is active at a time, and each phase hands over to the next by clearing its
/// own flag and setting the next one.
/// </summary>
public class ResultScreen : MonoBehaviour {
	private GameControl gameControl;										//	Control when the game starts and ends.
	
	private JukeboxPlayer jukebox;
	
	/// <summary>
	/// Set only after SaveScores has run, so callers can poll GetDataSaved before leaving the
	/// scene.
	/// </summary>
	private bool dataSaved;													//	Have the scores been saved?

	#region VARIABLES_STARS_RESULT
	private ObscuredInt totalStars = 0;										//	Result stars.
	private TweenAlpha[] starAlphaTween = new TweenAlpha[3];
	private TweenAlpha[] starGrow_TweenAlpha = new TweenAlpha[3];
	private TweenScale[] starGrow_TweenScale = new TweenScale[3];
	/// <summary>
	/// Filled in Awake as 0.3, 0.6 and 0.9 seconds. DisplayStarsResult does not read these delays;
	/// it waits maxTimeDelay between stars.
	/// </summary>
	private float[] starDisplayDelay = new float[3];						//	Delays of animations.
	
	/// <summary>
	/// Indexes the three-element tween arrays, so it must stay below 3 while stars are shown. It is
	/// not reset by EraseVariables, so a second DisplayResults call starts from the previous count.
	/// </summary>
	private ObscuredInt currentStar = 0;									//	Star count to display on the result screen.
	private float timer = 0;												//	Time for delay on things that needs it.
	private bool displayStars;												//	Is displaying the stars?
	private float starsFadeTime = 0.1f;										//	Time of fade in and out.
	#endregion
	
	#region VARIABLES_TIME_RESULT
	private UILabel time_Label;												//	Time label to display result.
	private UISprite newRecordTime_Sprite;									//	Sprite for new record time.
	
	private ObscuredFloat currentTime;										//	Current result of time animation.
	private ObscuredFloat totalTime;										//	Time of the player.
	private ObscuredFloat lastTime;											//	Time of the last time the player get a score.
	
	private ObscuredInt seconds;											//	Amount of seconds.
	private ObscuredInt minutes;											//	Amount of minutes.
	
	private bool displayTime;												//	Is displaying time result?
	/// <summary>
	/// Shared pause before each star and before each counter starts. The timer is reset to 0 on
	/// every phase change.
	/// </summary>
	private float maxTimeDelay = 0.5f;										//	Maxim delay time.
	/// <summary>
	/// Units per second that a counter rises. CheckIncreaseSpeed sets it from the target value
	/// before each counting phase starts.
	/// </summary>
	private float increaseSpeed = 10000;									//	Speed to increase number.
	#endregion

	#region VARIABLES_MOVES_RESULT
	private UILabel moves_Label;											//	Moves label to display result.
	private UISprite newRecordMoves_Sprite;									//	Sprite for new record moves.
	
	private ObscuredFloat currentMoves;										//	Current result of moves animation.
	private ObscuredFloat totalMoves;										//	Moves of the player.
	private ObscuredFloat lastMoves;										//	Moves of the last time the player get a score.
	
	private bool displayMoves;												//	Is displaying moves result?
	#endregion
	
	#region VARIABLES_SCORE_RESULT
	private UILabel score_Label;											//	Score label to display result.
	private UISprite newRecordScore_Sprite;									//	Sprite for new record score.
	
	private ObscuredFloat starsScore;										//	Score for stars.
	private ObscuredFloat movesScore;										//	Score for moves.
	private ObscuredFloat timeScore;										//	Score for time.
	private ObscuredFloat currentScore;										//	Current result of score animation.
	private ObscuredFloat totalScore;										//	Score of the player.
	private ObscuredFloat lastScore;										//	Score of the last time the player get a score.
	
	private bool displayScore;												//	Is displaying score?
	private float increasingTimer;											//	Timer to increase value by step.
	/// <summary>
	/// Minimum gap in seconds between repeats of the counting sound, so it does not fire every
	/// frame.
	/// </summary>
	private float maxIncreaseTime = 0.025f;									//	Max amount of time increasing each step.
	
	private SurvivalResult survivalResult;									//	Control the survival result.
	
	/// <summary>
	/// True means the next counting sound plays at once. ResetSoundVariables sets it back to true
	/// at the end of each counter.
	/// </summary>
	private bool playSoundWithouTime = true;								//	Let the sound start in the first play.
	#endregion
	
	void Awake(){
		//	Get GameControl component.
		gameControl = GetComponent<GameControl>();
		
		// Looks up "Result Star 0".."Result Star 2" and each one's "Grow Effect" child by name. A
		// missing object throws here, because Find returns null and GetComponent is then called on
		// it.
		for(int i = 0; i < starAlphaTween.Length; i ++){
			//	Get alpha when the player had a 3Star result.
			starAlphaTween[i] = GameObject.Find("Result Star " + i).GetComponent<TweenAlpha>();
			//	Get Grow_TweenScale animation.
			starGrow_TweenScale[i] = starAlphaTween[i].transform.Find("Grow Effect").GetComponent<TweenScale>();
			//	Get Grow_TweenAlpha animation from Grow_TweenScale gameObject.
			starGrow_TweenAlpha[i] = starGrow_TweenScale[i].gameObject.GetComponent<TweenAlpha>();
			
			
			if(i == 0){
				//	Delay for first star.
				starDisplayDelay[i] = 0.3f;
			}else{
				//	Delay for this star = Previous star delay + 0.3.
				starDisplayDelay[i] = starDisplayDelay[i - 1] + 0.3f;
			}
			
			//	Duration for AlphaTween.
			starAlphaTween[i].duration = starsFadeTime;
			
			//	Values for Grow_TweenScale.
			starGrow_TweenScale[i].from = new Vector3(1, 1, 1);
			// Each star pulses from 1x to 1.1x while its grow effect fades from 1 to 0 after 0.1
			// s. The scale is back to its start value when the fade is fully out.
			starGrow_TweenScale[i].to = new Vector3(1.1f, 1.1f, 1.1f);
			starGrow_TweenScale[i].duration = 0.3f;			
			
			//	Values for Grow_TweenAlpha.
			starGrow_TweenAlpha[i].from = 1;
			starGrow_TweenAlpha[i].to = 0;
			starGrow_TweenAlpha[i].duration = 0.2f;	
			starGrow_TweenAlpha[i].delay = 0.1f;
		}
		
		//	Time result label.
		time_Label = GameObject.Find("Label - Time Result").GetComponent<UILabel>();
		//	New record result for time.
		newRecordTime_Sprite = GameObject.Find("New Record - Time").GetComponent<UISprite>();
		
		//	Moves result label.
		moves_Label = GameObject.Find("Label - Moves Result").GetComponent<UILabel>();
		//	New record result for moves.
		newRecordMoves_Sprite = GameObject.Find("New Record - Moves").GetComponent<UISprite>();
		
		//	Score result label.
		score_Label = GameObject.Find("Label - Score Result").GetComponent<UILabel>();
		//	New record result for score.
		newRecordScore_Sprite = GameObject.Find("New Record - Score").GetComponent<UISprite>();
	}
	
	// Use this for initialization
	void Start () {
		// Looked up in Start rather than Awake. DisplayResults must therefore not be called before
		// Start has run, or the star sound calls will meet a null jukebox.
		jukebox = GameObject.Find("Jukebox").GetComponent<JukeboxPlayer>();
		
		//	Check if the player is not in survival mode.
		if(!SurvivalGameData.GetIsPlayingSurvivalMode()){
			//	Get the last time result.
			lastTime = GameData.GetLevelTime();
			//	Get the last move result.
			lastMoves = GameData.GetLevelMoves();
			//	Get the last score result.
			lastScore = GameData.GetLevelScore();
		}

		//	Check if the gameMode is "SURVIVAL".
		if(SurvivalGameData.GetIsPlayingSurvivalMode()){
			//	Get the temporal results to plus it to the final scores.
			survivalResult = GameObject.Find("Survival Control").GetComponent<SurvivalResult>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//	Display all stars the player got.
		if(displayStars){
			// The else-if chain means a later phase cannot run until every earlier flag is false,
			// which keeps the order stars, time, moves, score.
			DisplayStarsResult();
		}else if(displayTime){
			DisplayTimeResult();
		}else if(displayMoves){
			DisplayMovesResult();
		}else if(displayScore){
			DisplayScoreResult();
		}
	}
	
	#region DISPLAY_RESULTS
	/*	Between -0,5- and -1,0- seconds the result screen animation.
		==========================================================================	*/
	public void DisplayResults(){
		//	Initialice variables
		EraseVariables();
		
		//	Calculate the scores.
		CalculateScores();

		//	Save scores dependign of the gameMode.
		SaveScores();
		
		//	Display first the stars.
		displayStars = true;
	}
	
	//	Put variables to initial value.
	void EraseVariables(){
		dataSaved = false;
		totalStars = 0;
		currentTime = 0;
		totalTime = 0;
		seconds = 0;
		minutes = 0;
		currentMoves = 0;
		totalMoves = 0;
		currentScore = 0;
		totalScore = 0;
	}
	
	//	Calculate the scores.
	void CalculateScores(){
		//	Calculate stars.
		if(gameControl.GetTotalMoves() <= gameControl.maxMovementThreeStar){
			// Thresholds are checked from strictest to loosest. If moves exceed
			// maxMovementOneStar, no branch runs and the stars stay at 0 from EraseVariables.
			totalStars = 3;
		}else if(gameControl.GetTotalMoves() <= gameControl.maxMovementTwoStar){
			totalStars = 2;
		}else if(gameControl.GetTotalMoves() <= gameControl.maxMovementOneStar){
			totalStars = 1;
		}
		
		//	Calculate time.
		totalTime = (int)gameControl.GetGameTotalTime();

		//	Calculate moves.
		totalMoves = gameControl.GetTotalMoves();
		
		
		//	Create score for stars.
		starsScore = 10000 * totalStars;
		//	Create score for time.
		timeScore = (int)(10000.0f / totalTime);
		//	Create score for moves.
		movesScore = (10000.0f / totalMoves);
		//	Create total score.
		totalScore = starsScore + timeScore + movesScore;
		
		//	Dont let the score be equal or less than 0.
		if(totalScore < 1){
			// Keeps the score at 1 or more, so the score counter phase always has something to
			// count up to.
			totalScore = 1;
		}
	}
	
	//	Save the results(normal mode or survival).
	void SaveScores(){
		//	Check if the player is not in survival mode.
		if(!SurvivalGameData.GetIsPlayingSurvivalMode()){
			//	If the level has NOT been played, save that has been played.
			if(!GameData.GetLevelPlayed(GameData.GetCurrentLevel())){
				// The played flag is written for the current level of the current season, both
				// read from storage.
				GameData.SetLevelPlayed();
			}
			
			//	If the player have more stars than the last time, save it.
			if(totalStars > GameData.GetLevelStar(GameData.GetCurrentLevel())){
				GameData.SetLevelStar(totalStars);
			}
			
			//	If the player have less time than the last time, save it.
			if(GameData.GetLevelTime() == 0 || totalTime < GameData.GetLevelTime()){
				// A stored 0 means no record yet. Without that check, no real time could ever beat
				// the default. The same rule applies to moves below.
				GameData.SetLevelTime((int)totalTime);
			}
			
			//	If the player have less moves than the last time, save it.
			if(GameData.GetLevelMoves() == 0 || totalMoves < GameData.GetLevelMoves()){
				GameData.SetLevelMoves((int)totalMoves);
			}
			
			//	If the player have more score than the last time, save it.
			if(totalScore > GameData.GetLevelScore()){
				GameData.SetLevelScore((int)totalScore);
			}
		}else{
			//	Save the score on temporal variables to then plus it to the final scores.
			survivalResult.SetTempScores(totalStars, (int)totalTime, (int)totalMoves, (int)totalScore);
		}
		
		//	Scores saved.
		dataSaved = true;
	}
	
	//	Display stars result.
	void DisplayStarsResult(){
		//	Check if the player has stars to display.
		if(totalStars > 0){
			//	Wait until the delay was passed.
			if(timer < maxTimeDelay){
				//	Make delay.
				PlayTimer();
			}else{
				// Each star waits a full maxTimeDelay before it appears, so 3 stars take about 1.5
				// s plus their tweens.
				timer = 0;
				
				//	Play star alpha forward.
				starAlphaTween[currentStar].PlayForward();
				
				//	Play grow scale forward.
				starGrow_TweenScale[currentStar].PlayForward();
				
				//	Play grow alpha forward.
				starGrow_TweenAlpha[currentStar].PlayForward();
				
				//	Play the sound.
				jukebox.Play("Sound Effect", "starGrow" + currentStar.ToString(), false);
				
				//	Increase current star value to display next star.
				currentStar ++;
				
				//	When the player had displayed all stars on the screen,
				//		stop displaying stars and start showing time result.
				if(currentStar >= totalStars){
					displayStars = false;
					// The speed is picked for the time phase before its flag is set, so the first
					// counting frame already uses it.
					CheckIncreaseSpeed(totalTime);
					
					displayTime = true;
				}
			}
		}else{
			// With no stars, the star phase is skipped in a single frame and goes straight to
			// time.
			displayStars = false;
			CheckIncreaseSpeed(totalTime);
			
			displayTime = true;
		}
	}
	
	//	Display time result.
	void DisplayTimeResult(){
		//	Wait until the delay was passed.
		if(timer < maxTimeDelay){
			//	Make delay.
			PlayTimer();
		}else{
			//	Check if the actual time aren't the totalTime, stil showing time result.
			if(currentTime < totalTime){
				//	Increase time value.
				currentTime += Time.deltaTime * increaseSpeed;
				
				//	Clamp value beetween 0 and totalTime.
				currentTime = Mathf.Clamp(currentTime, 0, totalTime);
				
				//	Set seconds.
				seconds = ((int)currentTime) % 60;
				
				//	Set minutes.
				minutes = ((int)currentTime) / 60;
				
				//	Set this value to the label.
				time_Label.text = minutes.ToString("00") + ":" + seconds.ToString("00");
				
				PlayNumberIncreasingSound();
			}else{
				//	If the lastTime is higher than totalTime, save new record for time.
				if(totalTime < lastTime && !SurvivalGameData.GetIsPlayingSurvivalMode()){
					// New-record badges only appear outside survival mode, since lastTime and the
					// other previous results are only loaded in that case. When no record was
					// stored, lastTime is 0 and the badge cannot show.
					newRecordTime_Sprite.alpha = 1;
				}
				
				//	Erase sound variables.
				ResetSoundVariables();
				
				//	Stop displaying time.
				displayTime = false;
				timer = 0;
				// The timer is reset here so the moves counter gets its own pause before it
				// starts.
				CheckIncreaseSpeed(totalMoves);
				
				//	Display move result.
				displayMoves = true;
			}
		}
	}
	
	//	Display Moves result.
	void DisplayMovesResult(){
		//	Wait until the delay was passed.
		if(timer < maxTimeDelay){
			//	Make delay.
			PlayTimer();
		}else{
			//	Check if the actual moves aren't the totalMoves, stil showing time result.
			if(currentMoves < totalMoves){
				//	Increase time value.
				currentMoves += Time.deltaTime * increaseSpeed;
				
				//	Clamp value beetween 0 and totalMoves.
				currentMoves = Mathf.Clamp(currentMoves, 0, totalMoves);
				
				//	Set this value to the label.
				moves_Label.text = currentMoves.ToString("00000");
				
				PlayNumberIncreasingSound();
			}else{
				//	If the lastMoves is higher than totalMoves, save new record for moves.
				if(totalMoves < lastMoves && !SurvivalGameData.GetIsPlayingSurvivalMode()){
					newRecordMoves_Sprite.alpha = 1;
				}
				
				//	Erase sound variables.
				ResetSoundVariables();
				
				//	Stop displaying moves.
				timer = 0;
				displayMoves = false;
				// The speed is recomputed from the score, which is usually much larger than the
				// moves count.
				CheckIncreaseSpeed(totalScore);
				
				//	Display score result.
				displayScore = true;
			}
		}
	}
	
	//	Display score result.
	void DisplayScoreResult(){
		//	Wait until the delay was passed.
		if(timer < maxTimeDelay){
			//	Make delay.
			PlayTimer();
		}else{
			//	Check if the actual score aren't the totalScore, stil showing time result.
			if(currentScore < totalScore){
				//	Increase time value.
				currentScore += Time.deltaTime * increaseSpeed;
				
				//	Clamp value beetween 0 and totalScore.
				currentScore = Mathf.Clamp(currentScore, 0, totalScore);
				
				//	Set this value to the label.
				score_Label.text = currentScore.ToString("00000");
				
				PlayNumberIncreasingSound();
			}else{
				//	If the totalScore is higher than lastScore, save new record for score.
				if(totalScore > lastScore && !SurvivalGameData.GetIsPlayingSurvivalMode()){
					// The new score was already written before the animation began. Comparing with
					// lastScore, which was read in Start, is what still detects the improvement.
					newRecordScore_Sprite.alpha = 1;
				}
				
				//	Erase sound variables.
				ResetSoundVariables();
				
				//	Stop displaying score.
				displayScore = false;
			}
		}
	}
	
	//	Check the increase speed depending on the amount of points.
	void CheckIncreaseSpeed(float number){
		//	0 ~ 999 = 1.000
		//	0999 must be displayed fastly than other other values.
		//	1.000 ~ 9.999 = 10.000
		//	9.999 must be displayed fastly than other other values.
		//	10.000 ~ 99.999 = 100.000
		//	99.999 must be displayed fastly than other other values.
		//	100.000 or more = 1.000.000
		//	Display fastly all number higher than 100.000.
		
		//	Normal number speed.
		if(number >= 0 && number < 1000){
			// Speed is ten times the upper bound of the value's band, so any counter finishes
			// within about a tenth of a second to a second. For example, a 20650 score at 100000
			// per second takes about 0.2 s.
			increaseSpeed = 1000;
		//	Fast number speed.
		}else if(number >= 1000 && number < 10000){
			increaseSpeed = 10000;
		//	Very Fast number speed.
		}else if(number >= 10000 && number < 100000){
			increaseSpeed = 100000;
		//	Insane Fast number speed.
		}else{
			// This branch also catches negative values, which fail every range test above it.
			increaseSpeed = 1000000;
		}
	}
	#endregion
	
	#region FUNCTIONS
	//	Make timer for delay.
	void PlayTimer(){
		timer += Time.deltaTime;
	}
	
	//	Play the increasing numbers sound.
	void PlayNumberIncreasingSound(){
		//	Play the sound without delay in the first play.
		if(playSoundWithouTime){
			playSoundWithouTime = false;
			// The first call passes true and the later repeats pass false. What that argument does
			// depends on JukeboxPlayer.
			jukebox.Play("Sound Effect", "numbersIncreasing", true);
		}else{
			//	Delay to play the sound.
			if(increasingTimer < maxIncreaseTime){
				increasingTimer += Time.deltaTime;
			}else{
				increasingTimer = 0;
				jukebox.Play("Sound Effect", "numbersIncreasing", false);
			}
		}
	}
	
	//	Reset variables for the sound.
	void ResetSoundVariables(){
		increasingTimer = 0;
		playSoundWithouTime = true;
	}
	#endregion
	
	#region GETTERS
	public bool GetDataSaved(){
		return dataSaved;
	}
	#endregion
}
