using UnityEngine;

/// <summary>
/// Shows the survival panel of the main menu: the size of the level pool, the play or video
/// button, the Facebook login or logout button, the Facebook error window and the chosen score
/// board with its highscore.
/// </summary>
public class SurvivalPanelControl : MonoBehaviour {

	private UILabel levelsAmount_Label;
	private UILabel highscore_Label;
	private GameObject playButton_Obj;
	private GameObject videoButton_Obj;
	private GameObject loginButton_Obj;
	private GameObject logoutButton_Obj;
	private TweenAlpha facebookErrorWindow_TweenAlpha;
	private UISprite[] scoreBoardButtons_Sprite = new UISprite[2];

	void Awake(){
		levelsAmount_Label = GameObject.Find("Label - Survival Levels").GetComponent<UILabel>();
		highscore_Label = GameObject.Find("Label - Survival Highscore").GetComponent<UILabel>();
		playButton_Obj = GameObject.Find("Button - Play Survival");
		videoButton_Obj = GameObject.Find("Button - Video Survival");
		loginButton_Obj = GameObject.Find("Button - Facebook Login");
		logoutButton_Obj = GameObject.Find("Button - Facebook Logout");
		facebookErrorWindow_TweenAlpha = GameObject.Find("Sprite - Facebook Error Window").GetComponent<TweenAlpha>();
		scoreBoardButtons_Sprite[0] = GameObject.Find("Button - Select Global Leaderboard").GetComponent<UISprite>();
		scoreBoardButtons_Sprite[1] = GameObject.Find("Button - Select Facebook Leaderboard").GetComponent<UISprite>();
	}

	//	Show how many levels the survival pool holds.
	public void SetLevelsAmount(int levelsAmount){
		levelsAmount_Label.text = levelsAmount.ToString();
	}

	//	The video button takes the play button's place when the runs are used up.
	public void DisplayVideoButton(bool display){
		videoButton_Obj.SetActive(display);
		playButton_Obj.SetActive(!display);
	}

	public void DisplayLogoutButton(bool display){
		logoutButton_Obj.SetActive(display);
		loginButton_Obj.SetActive(!display);
	}

	public void DisplayFacebookErrorWindow(bool display){
		if(display){
			facebookErrorWindow_TweenAlpha.PlayForward();
		}else{
			facebookErrorWindow_TweenAlpha.PlayReverse();
		}
	}

	/*	Choose the score board and show its highscore.
	 	@param:
	 		scoreBoardNumber: 0 the global board, 1 the Facebook board.
	 */
	public void ChangeScoreBoard(int scoreBoardNumber){
		SurvivalGameData.SetSelectedScoreBoard(scoreBoardNumber);

		if(scoreBoardNumber == 0){
			highscore_Label.text = SurvivalGameData.GetGlobalHighScore().ToString("00000");
		}else{
			highscore_Label.text = SurvivalGameData.GetOnlineHighScore().ToString("00000");
		}

		for(int i = 0; i < scoreBoardButtons_Sprite.Length; i++){
			scoreBoardButtons_Sprite[i].alpha = (i == scoreBoardNumber) ? 1f : 0.5f;
		}
	}
}
