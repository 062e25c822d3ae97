/*
 * Runs a survival mode that builds a pool of level names, plays them in random order without
 * repeats and tracks up to three failed attempts shown as hearts. LoadBasic builds the pool and
 * sets the video button. BeginSuvival keeps this object alive across scene loads, resets the
 * results and loads the first level. LoadLevelInformation must run in each level scene before
 * IncreaseRetryCount, because it finds the panel, hearts and buttons that method uses. On the
 * third retry the scores are saved after a two-second delay, and once the pool is empty
 * GetNextLevelName returns "Result".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using CodeStage.AntiCheat.ObscuredTypes;

public class SurvivalControl : MonoBehaviour {
	private ScriptLoaderMM scriptLoader;

	private List<string> levelsString_List = new List<string>();

	private SurvivalResult survivalResult;

	private ObscuredInt levelsCount;

	//----Interface
	private UIPanel	survivalPanel;
	private TweenAlpha[] heartsTween_Alpha;
	private UISprite[] heartsSprite;

	private ObscuredInt retrysCount;

	//---- Level Control
	private UILabel 			buttonContinue;
	private UILabel				buttonResult;

	void Awake(){
		scriptLoader = GameObject.Find("Controls").GetComponent<ScriptLoaderMM>();
	}

	public void LoadBasic(){
		LoadLevelsPlayed();

		CheckPlayButton();
	}

	/// <summary>
	/// The pool covers 5 seasons of 18 levels each. Non-premium accounts get only levels already
	/// played, while premium accounts get all 90. If none qualify, Season_0_Level_0 is added so the
	/// pool is never empty.
	/// </summary>
	private void LoadLevelsPlayed(){
		levelsString_List.Clear();
		for (int i = 0; i < 5; ++i){
			for (int j = 0; j < 18; ++j){
				if (!ConfigurationData.GetPremiumAccount()){
					if (GameData.GetLevelPlayed(j, i, null)){
						levelsString_List.Add("Season_" + i + "_Level_" + j);
					}
				}else{
					levelsString_List.Add("Season_" + i + "_Level_" + j);
				}
			}
		}

		if (levelsString_List.Count <= 0){
			levelsString_List.Add("Season_" + 0 + "_Level_" + 0);
		}

		scriptLoader.survivalPanelControl.SetLevelsAmount(levelsString_List.Count);
	}

	public void CheckPlayButton(){
		if (ConfigurationData.GetPremiumAccount()){
			scriptLoader.survivalPanelControl.DisplayVideoButton(false);
		}else{
			// Non-premium players see the video button from their third counted play onward, since
			// BeginSuvival increments the play count only for them.
			if (SurvivalGameData.GetPlayCount() >= 3){
				scriptLoader.survivalPanelControl.DisplayVideoButton(true);
			}else{
				scriptLoader.survivalPanelControl.DisplayVideoButton(false);
			}
		}
	}

	public void BeginSuvival(){
		// Keeps this control alive across level scenes so the level pool and retry count persist;
		// DestroyControl removes it.
		DontDestroyOnLoad(transform.gameObject);

		GameData.SetGameBackgroundColor(new Color32(134, 44, 47, 255));
		GameData.SetGameIconsColor(new Color32(255, 255, 255, 255));
		GameData.SetGameShadowColor(new Color32(74, 24, 26, 255));

		survivalResult = GetComponent<SurvivalResult>();
		survivalResult.ResetTempVariables();

		SurvivalGameData.SetIsPlayingSurvivalMode(true);
		if (!ConfigurationData.GetPremiumAccount())
			SurvivalGameData.IncreasePlayCount();

		retrysCount = 0;

		scriptLoader.menuControl.LoadScene(GetNextLevelName());
	}

	public void LoadLevelInformation(){
		//---- Panel
		survivalPanel = GameObject.Find("Panel - Survival Life").GetComponent<UIPanel>();

		//----Hearts
		heartsTween_Alpha = new TweenAlpha[3];
		heartsSprite = new UISprite[3];
		for (int i = 0; i < 3; ++i){
			heartsTween_Alpha[i] = GameObject.Find("Sprite - Heart " + i).GetComponent<TweenAlpha>();
			heartsSprite[i] = heartsTween_Alpha[i].gameObject.GetComponent<UISprite>();
		}
		// Hearts lost in earlier levels are hidden at once: one retry hides heart 0, and two
		// retries hide hearts 0 and 1.
		if (retrysCount > 0){
			heartsSprite[0].alpha = 0;
		}
		if (retrysCount > 1){
			heartsSprite[1].alpha = 0;
		}

		//---- Level Control
		buttonContinue = GameObject.Find ("Button - Survival Continue").GetComponent<UILabel>();
		buttonResult = GameObject.Find ("Button - Survival Result").GetComponent<UILabel>();
		buttonResult.alpha = 0;
	}

	//----Interface
	public void IncreaseRetryCount(){
		survivalPanel.alpha = 1;
		// retrysCount picks the heart to fade, so the first retry fades heart 0 and the third
		// fades heart 2.
		heartsTween_Alpha[retrysCount].PlayForward();

		++retrysCount;

		if (retrysCount >= 3){
			buttonContinue.alpha = 0;
			StartCoroutine(FinishDelay());
		}
	}

	public void FinishGame(){
		survivalResult.SaveScores();
	}

	public void DestroyControl(){
		Destroy(transform.gameObject);
	}

	private IEnumerator FinishDelay(){
		yield return new WaitForSeconds(2.0f);
		FinishGame();
	}

	//----Level Control
	public string GetNextLevelName(){
		string levelName;

		if (levelsString_List.Count >= 1){
			int randomIndex;

			// With int arguments the upper bound is excluded, so any list index can be picked.
			// Removing the pick prevents repeats: a pool of 3 yields three levels, then "Result".
			randomIndex = Random.Range(0, levelsString_List.Count);

			levelName = levelsString_List[randomIndex];

			levelsString_List.RemoveAt(randomIndex);
		}else{
			levelName = "Result";

			levelsString_List.Clear();
		}

		return levelName;
	}
}
