using UnityEngine;

/// <summary>
/// Facebook for the survival mode: login and logout, inviting friends, and sending a highscore
/// that a finished run marked, once its main user is logged in.
/// </summary>
public class SurvivalFacebookControl : MonoBehaviour {

	private ScriptLoaderMM scriptLoader;
	private int postedHighscore;

	void Awake(){
		scriptLoader = GetComponent<ScriptLoaderMM>();
	}

	//	On opening the survival panel.
	public void LoadBasic(){
		scriptLoader.survivalPanelControl.DisplayLogoutButton(FB.IsLoggedIn);
		scriptLoader.survivalPanelControl.ChangeScoreBoard(SurvivalGameData.GetSelectedScoreBoard());
	}

	public void CallFBLogin(){
		FB.Login("public_profile,user_friends", LoginCallback);
	}

	void LoginCallback(FBResult result){
		if(result.Error != null || !FB.IsLoggedIn){
			scriptLoader.survivalPanelControl.DisplayFacebookErrorWindow(true);
			return;
		}

		SurvivalGameData.SetCurrentFacebookUserID(FB.UserId);
		SurvivalGameData.SetFacebookUserName(FB.UserName);
		SurvivalGameData.SetFacebookAccessToken(FB.AccessToken);

		//	The first login's user is the main user of this device.
		if(SurvivalGameData.GetFirstFacebookLogin()){
			SurvivalGameData.SetFirstFacebookLogin(false);
			SurvivalGameData.SetMainFacebookUserID(FB.UserId);
		}

		CheckForOfflineData();
	}

	public void CallFBLogout(){
		FB.Logout();
	}

	public void CallAppRequestAsFriendSelector(){
		FB.AppRequest("Come and play with me!", AppRequestCallback);
	}

	void AppRequestCallback(FBResult result){
		if(result.Error != null){
			scriptLoader.survivalPanelControl.DisplayFacebookErrorWindow(true);
		}
	}

	//	Show the panel's Facebook state, send a highscore that waits to be sent, and read back the
	//	global highscore.
	public void CheckForOfflineData(){
		LoadBasic();

		if(!FB.IsLoggedIn){
			return;
		}

		if(SurvivalGameData.GetSaveOnlineHighscoreOnFacebook() && FB.UserId == SurvivalGameData.GetMainFacebookUserID()){
			postedHighscore = SurvivalGameData.GetLocalHighScore();
			FB.PostScore(postedHighscore, PostScoreCallback);
		}

		FB.GetHighscore(GetHighscoreCallback);
	}

	void PostScoreCallback(FBResult result){
		if(result.Error == null){
			SurvivalGameData.SetOnlineHighscore(postedHighscore);
			SurvivalGameData.SetSaveOnlineHighscoreOnFacebook(false);
		}
	}

	void GetHighscoreCallback(FBResult result){
		if(result.Error == null){
			SurvivalGameData.SetGlobalHighscore(int.Parse(result.Text));
			scriptLoader.survivalPanelControl.ChangeScoreBoard(SurvivalGameData.GetSelectedScoreBoard());
		}
	}
}
