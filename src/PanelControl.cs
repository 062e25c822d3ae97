/*
 * Drives the result panel and the scene changes that follow a finished level. Awake hooks the
 * result panel's alpha tween so that DisplayResults runs when the tween ends. Start looks up the
 * jukebox, the loading configuration and, only in survival mode, the survival controller. Every
 * scene change here sets loadingConfiguration.NextSceneName, removes extra jukebox players and
 * then loads the "Loading Screen" scene.
 */
using UnityEngine;
using System.Collections;

public class PanelControl : MonoBehaviour {

	private ResultScreen resultScreen;
	private LoadingConfiguration loadingConfiguration;
	private JukeboxPlayer jukebox;
	private SurvivalControl survivalControl;
	private TweenAlpha resultPanelTween;
	private bool resultPanelIsOn;
	private int nextLevel;
	private int nextSeason;
	
	// Use this for initialization
	void Awake () {

		resultScreen = GetComponent<ResultScreen>();
		resultPanelTween = GameObject.Find("Panel - Result").GetComponent<TweenAlpha>();
		
		EventDelegate onFinish = new EventDelegate();
		// The callback is set by method name on the ResultScreen of the "Game Control" object,
		// which is looked up separately from the resultScreen field. Attaching it in Awake puts it
		// in place ahead of any Start-time code.
		onFinish.Set(GameObject.Find("Game Control").GetComponent<ResultScreen>(),"DisplayResults");
		
		resultPanelTween.AddOnFinished(onFinish);

	}
	
	// Use this for initialization
	void Start () {

		jukebox = (JukeboxPlayer)FindObjectOfType(typeof(JukeboxPlayer));
		loadingConfiguration = GameObject.Find("Loading Configuration").GetComponent<LoadingConfiguration>();
		
		// survivalControl is only looked up in survival mode and stays null otherwise, so each use
		// of it below sits behind the same survival-mode check.
		if(SurvivalGameData.GetIsPlayingSurvivalMode()) {
			
			survivalControl = GameObject.Find("Survival Control").GetComponent<SurvivalControl>();
			
		}
		
	}
	
	/// <summary>
	/// Must be run with StartCoroutine. After 1.5 s it fades the result panel in, and the finish
	/// callback added in Awake then shows the results.
	/// </summary>
	public IEnumerator DisplayResultPanel() {
		
		yield return new WaitForSeconds(1.5f);
		
		resultPanelTween.PlayForward();
		
	}
	
	public void ReloadGame() {

		// In survival mode only the retry count is raised and no scene is loaded here.
		if(SurvivalGameData.GetIsPlayingSurvivalMode()) {

			survivalControl.IncreaseRetryCount();

		} else {

			loadingConfiguration.NextSceneName = Application.loadedLevelName;
			jukebox.DeleteAditionalPlayers();
			Application.LoadLevel("Loading Screen");

		}
		
	}
	
	public void ReloadSurvivalGame() {

		loadingConfiguration.NextSceneName = Application.loadedLevelName;
		jukebox.DeleteAditionalPlayers();
		Application.LoadLevel("Loading Screen");
		
	}
	
	public void LoadCustomPanel(string panelName) {

		// Going back to level selection from survival mode is redirected to the survival panel,
		// and the survival controller's object is destroyed, so survivalControl must not be used
		// after this.
		if(SurvivalGameData.GetIsPlayingSurvivalMode() && panelName == "Panel - Level Selection") {
			
			panelName = "Panel - Survival";
			SurvivalGameData.SetLoadBasic(true);
			Destroy(survivalControl.gameObject);

		}

		ConfigurationData.SetOverrideInitialPanel(true);
		ConfigurationData.SetOverridePanelName(panelName);
		
		loadingConfiguration.NextSceneName = "Main Menu";
		jukebox.DeleteAditionalPlayers();
		Application.LoadLevel("Loading Screen");
		
	}
	
	public void LoadNextLevel() {
		
		bool changeLevel = true;
		
		// Nothing loads until the result screen reports its data saved, so an unsaved result keeps
		// the current scene.
		if(resultScreen.GetDataSaved()) {
			
			if(SurvivalGameData.GetIsPlayingSurvivalMode() == false) {

				bool canLoadNextLevelInSameSeason = false;
				bool canLoadNextSeason = false;
				
				nextLevel = GameData.GetCurrentLevel();
				nextLevel++;

				// Example: finishing level 14 gives nextLevel 15, which fails this test. The game
				// then stays in the season only if its star total is at least 45 and 15 is below
				// GameData.NUMBER_OF_LEVELS; otherwise it moves to the next season.
				if(nextLevel < 15) {
				
					canLoadNextLevelInSameSeason = true;
				
				} else {
					
					if(GameData.GetSeasonStars(GameData.GetCurrentSeason()) >= 45 && nextLevel < GameData.NUMBER_OF_LEVELS) {
					
						canLoadNextLevelInSameSeason = true;
					
					} else {
						
						canLoadNextSeason = true;
						
					}
					
				}

				if(canLoadNextLevelInSameSeason) {
					
					loadingConfiguration.NextSceneName = "Season_" + GameData.GetCurrentSeason().ToString() + "_Level_" + nextLevel;

					GameData.SetCurrentLevel(nextLevel);

				} else if(canLoadNextSeason) {
					
					nextSeason = GameData.GetCurrentSeason();
					
					nextSeason++;

					if(nextSeason < GameData.NUMBER_OF_SEASONS) {
						
						GameData.SetCurrentSeason(nextSeason);
						
					} else {
						
						GameData.SetCurrentSeason(4);
						
					}
					
					// This already starts the menu load, so no level load follows below.
					LoadCustomPanel("Panel - Season Selection");
					changeLevel = false;
					
				}

			} else {
				
				loadingConfiguration.NextSceneName = survivalControl.GetNextLevelName();
				
				// A "Result" name from the survival controller is not loaded as a scene; the run
				// is finished instead.
				if(loadingConfiguration.NextSceneName == "Result") {
					
					changeLevel = false;	
					survivalControl.FinishGame();
					
				}
				
			}

		} else {

			changeLevel = false;

		}

		if(changeLevel) {

			jukebox.DeleteAditionalPlayers();
			Application.LoadLevel("Loading Screen");
			
		}
		
	}
	
	public void SetResultPanelOn(bool resultPanelIsOn) {
		
		this.resultPanelIsOn = resultPanelIsOn;
		
	}
	
	public bool GetResultPanelOn() {
		
		return resultPanelIsOn;
		
	}

}
