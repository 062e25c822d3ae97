using UnityEngine;

/// <summary>
/// Adds up a survival run's results on the "Survival Control" object, which is kept across the
/// run's levels, and shows the run's totals in the level scene when the run is over.
/// </summary>
public class SurvivalResult : MonoBehaviour {

	private bool skipEnabled;

	//	A new run starts from zero.
	public void ResetTempVariables(){
		SurvivalGameData.SetTempStarsScore(0);
		SurvivalGameData.SetTempTimeScore(0);
		SurvivalGameData.SetTempMovesScore(0);
		SurvivalGameData.SetTempResultScore(0);

		skipEnabled = false;
	}

	//	Add a finished level's results to the run's totals.
	public void SetTempScores(int stars, int time, int moves, int score){
		SurvivalGameData.SetTempStarsScore(SurvivalGameData.GetTempStarsScore() + stars);
		SurvivalGameData.SetTempTimeScore(SurvivalGameData.GetTempTimeScore() + time);
		SurvivalGameData.SetTempMovesScore(SurvivalGameData.GetTempMovesScore() + moves);
		SurvivalGameData.SetTempResultScore(SurvivalGameData.GetTempResultScore() + score);
	}

	//	The run is over: save its totals and show them.
	public void SaveScores(){
		SurvivalGameData.SetStarsScore(SurvivalGameData.GetTempStarsScore());
		SurvivalGameData.SetTimeScore(SurvivalGameData.GetTempTimeScore());
		SurvivalGameData.SetMovesScore(SurvivalGameData.GetTempMovesScore());
		SurvivalGameData.SetResultScore(SurvivalGameData.GetTempResultScore());

		//	A new local highscore is marked to be sent to Facebook.
		bool newHighscore = SurvivalGameData.GetResultScore() > SurvivalGameData.GetLocalHighScore();
		if(newHighscore){
			SurvivalGameData.SetLocalHighscore(SurvivalGameData.GetResultScore());
			SurvivalGameData.SetSaveOnlineHighscoreOnFacebook(true);
		}

		int time = (int)SurvivalGameData.GetTimeScore();
		GameObject.Find("Label - Survival Stars").GetComponent<UILabel>().text = SurvivalGameData.GetStarsScore().ToString();
		GameObject.Find("Label - Survival Time").GetComponent<UILabel>().text = (time / 60).ToString("00") + ":" + (time % 60).ToString("00");
		GameObject.Find("Label - Survival Moves").GetComponent<UILabel>().text = SurvivalGameData.GetMovesScore().ToString("00000");
		GameObject.Find("Label - Survival Score").GetComponent<UILabel>().text = SurvivalGameData.GetResultScore().ToString("00000");
		if(newHighscore){
			GameObject.Find("New Record - Survival").GetComponent<UISprite>().alpha = 1;
		}
		GameObject.Find("Panel - Survival Result").GetComponent<TweenAlpha>().PlayForward();

		skipEnabled = true;
	}

	public bool GetSkipEnabled(){
		return skipEnabled;
	}
}
