/*
 * Stores survival-mode progress, highscores, Facebook login details and score breakdowns as
 * key-value pairs through the Anti-Cheat Toolkit's ObscuredPrefs, using one string constant key
 * per value. Each setter writes a single value under its key, and the matching getter reads it
 * back with a fixed default for when nothing has been saved yet. No fields hold state in memory,
 * so every call goes straight to ObscuredPrefs and values set in one scene are visible to getters
 * anywhere. IncreasePlayCount is the only method that reads before writing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// Every member is static, so callers can use the class name without any instance of this
/// component.
/// </summary>
public class SurvivalGameData : MonoBehaviour {

	#region -- Constants ------------------------------------------------------------------------
	
	/// <summary>
	/// A getter and its setter must use the same key; changing a key's text leaves values saved
	/// under the old text unreachable, and getters then return their defaults.
	/// </summary>
	const string IS_PLAYING_SURVIVAL_MODE = "Is_Playing_Survival_Mode_";
	const string SURVIVAL_GAMES_PLAYED = "Survival_Games_Played_";
	const string LOAD_BASIC = "Load_Basic_";
	const string LOCAL_HIGHSCORE = "Local_Highscore_";
	const string ONLINE_HIGHSCORE = "Online_Highscore_";
	const string TEMP_GLOBAL_HIGHSCORE = "Temp_Global_Highscore_";
	const string GLOBAL_HIGHSCORE = "Global_Highscore_";
	const string SAVE_ONLINE_HIGHSCORE_On_FACEBOOK = "Save_Online_Highscore_On_Facebook_";
	const string FIRST_FACEBOOK_LOGIN = "First_Facebook_Login_";
	const string ALLOW_LOCAL_SCORE_TO_FACEBOOK = "Allow_Local_Score_To_Facebook_";
	const string FACEBOOK_USER_NAME = "Facebook_User_Name_";
	const string MAIN_FACEBOOK_USER_ID = "Main_Facebook_User_ID_";
	const string CURRENT_FACEBOOK_USER_ID = "Current_Facebook_User_ID_";
	const string FACEBOOK_ACCESS_TOKEN = "Facebook_Access_Token_";

	/// <summary>
	/// These temporary keys are separate from the score keys below, so writing a Temp value leaves
	/// the matching stored score unchanged.
	/// </summary>
	const string TEMP_STARS_SCORE = "Temp_Stars_Score_";
	const string TEMP_TIME_SCORE = "Temp_Time_Score_";
	const string TEMP_MOVES_SCORE = "Temp_Moves_Score_";
	const string TEMP_RESULT_SCORE = "Temp_Result_Score_";

	const string STARS_SCORE = "Stars_Score_";
	const string TIME_SCORE = "Time_Score_";
	const string MOVES_SCORE = "Moves_Score_";
	const string RESULT_SCORE = "Result_Score_";

	const string SELECTED_SCORE_BOARD = "Selected_Score_Board_";
	#endregion

	#region -- Set Methods ----------------------------------------------------------------------

	public static void SetIsPlayingSurvivalMode(bool isPlayingSurvivalMode)
	{
		ObscuredPrefs.SetBool(IS_PLAYING_SURVIVAL_MODE, isPlayingSurvivalMode);
	}

	/// <summary>
	/// Reads the current count, 0 when unset, and stores it plus one, so the first call after a
	/// reset or on a fresh store saves 1.
	/// </summary>
	public static void IncreasePlayCount()
	{
		ObscuredPrefs.SetInt(SURVIVAL_GAMES_PLAYED, GetPlayCount()+1);
	}

	/// <summary>
	/// Sets the count back to 0, the same value GetPlayCount returns when nothing was saved.
	/// </summary>
	public static void RestorePlayCount()
	{
		ObscuredPrefs.SetInt(SURVIVAL_GAMES_PLAYED, 0);
	}

	public static void SetLoadBasic(bool loadBasic)
	{
		ObscuredPrefs.SetBool(LOAD_BASIC, loadBasic);
	}

	public static void SetLocalHighscore(int highscore)
	{
		ObscuredPrefs.SetInt(LOCAL_HIGHSCORE, highscore);
	}

	public static void SetOnlineHighscore(int highscore)
	{
		ObscuredPrefs.SetInt(ONLINE_HIGHSCORE, highscore);
	}

	public static void SetTempGlobalHighscore(int highscore)
	{
		ObscuredPrefs.SetInt(TEMP_GLOBAL_HIGHSCORE, highscore);
	}

	public static void SetGlobalHighscore(int highscore)
	{
		ObscuredPrefs.SetInt(GLOBAL_HIGHSCORE, highscore);
	}

	public static void SetSaveOnlineHighscoreOnFacebook(bool save)
	{
		ObscuredPrefs.SetBool(SAVE_ONLINE_HIGHSCORE_On_FACEBOOK, save);
	}

	public static void SetFirstFacebookLogin(bool firstFacebookLogin)
	{
		ObscuredPrefs.SetBool(FIRST_FACEBOOK_LOGIN, firstFacebookLogin);
	}

	public static void SetAllowLocalScoreToFacebook(bool allowHighscoreUpdate)
	{
		ObscuredPrefs.SetBool(ALLOW_LOCAL_SCORE_TO_FACEBOOK, allowHighscoreUpdate);
	}

	public static void SetFacebookUserName(string userName)
	{
		ObscuredPrefs.SetString(FACEBOOK_USER_NAME, userName);
	}

	public static void SetMainFacebookUserID(string userID_String)
	{
		ObscuredPrefs.SetString(MAIN_FACEBOOK_USER_ID, userID_String);
	}

	public static void SetCurrentFacebookUserID(string userID_String)
	{
		ObscuredPrefs.SetString(CURRENT_FACEBOOK_USER_ID, userID_String);
	}

	public static void SetFacebookAccessToken(string facebookAccessToken)
	{
		ObscuredPrefs.SetString(FACEBOOK_ACCESS_TOKEN, facebookAccessToken);
	}

	public static void SetTempStarsScore(int tempStarsScore)
	{
		ObscuredPrefs.SetInt(TEMP_STARS_SCORE, tempStarsScore);
	}
	
	/// <summary>
	/// Time is stored as a float, so it must be read with GetTempTimeScore, which uses GetFloat on
	/// the same key.
	/// </summary>
	public static void SetTempTimeScore(float tempTimeScore)
	{
		ObscuredPrefs.SetFloat(TEMP_TIME_SCORE, tempTimeScore);
	}
	
	public static void SetTempMovesScore(int tempMovesScore)
	{
		ObscuredPrefs.SetInt(TEMP_MOVES_SCORE, tempMovesScore);
	}
	
	public static void SetTempResultScore(int tempResultScore)
	{
		ObscuredPrefs.SetInt(TEMP_RESULT_SCORE, tempResultScore);
	}

	public static void SetStarsScore(int starsScore)
	{
		ObscuredPrefs.SetInt(STARS_SCORE, starsScore);
	}

	/// <summary>
	/// Like the temporary time, this value goes through SetFloat and is read back by GetTimeScore.
	/// </summary>
	public static void SetTimeScore(float timeScore)
	{
		ObscuredPrefs.SetFloat(TIME_SCORE, timeScore);
	}
	
	public static void SetMovesScore(int movesScore)
	{
		ObscuredPrefs.SetInt(MOVES_SCORE, movesScore);
	}
	
	public static void SetResultScore(int resultScore)
	{
		ObscuredPrefs.SetInt(RESULT_SCORE, resultScore);
	}

	public static void SetSelectedScoreBoard(int scoreBoardNumber)
	{
		ObscuredPrefs.SetInt(SELECTED_SCORE_BOARD, scoreBoardNumber);
	}

	#endregion

	#region -- Get Methods ----------------------------------------------------------------------

	/// <summary>
	/// Each getter passes a default that is returned when its key has never been written.
	/// </summary>
	public static bool GetIsPlayingSurvivalMode()
	{
		return ObscuredPrefs.GetBool(IS_PLAYING_SURVIVAL_MODE, false);
	}

	public static int GetPlayCount()
	{
		return ObscuredPrefs.GetInt(SURVIVAL_GAMES_PLAYED, 0);
	}

	public static bool GetLoadBasic()
	{
		return ObscuredPrefs.GetBool(LOAD_BASIC, false);
	}

	public static int GetLocalHighScore()
	{
		return ObscuredPrefs.GetInt(LOCAL_HIGHSCORE, 0);
	}

	public static int GetOnlineHighScore()
	{
		return ObscuredPrefs.GetInt(ONLINE_HIGHSCORE, 0);
	}

	public static int GetTempGlobalHighScore()
	{
		return ObscuredPrefs.GetInt(TEMP_GLOBAL_HIGHSCORE, 0);
	}

	public static int GetGlobalHighScore()
	{
		return ObscuredPrefs.GetInt(GLOBAL_HIGHSCORE, 0);
	}


	public static bool GetSaveOnlineHighscoreOnFacebook()
	{
		return ObscuredPrefs.GetBool(SAVE_ONLINE_HIGHSCORE_On_FACEBOOK, false);
	}

	/// <summary>
	/// Unlike the other flags, this one defaults to true, so a fresh store reports a first login
	/// until SetFirstFacebookLogin(false) is called.
	/// </summary>
	public static bool GetFirstFacebookLogin()
	{
		return ObscuredPrefs.GetBool(FIRST_FACEBOOK_LOGIN, true);
	}

	public static bool GetAllowLocalScoreToFacebook()
	{
		return ObscuredPrefs.GetBool(ALLOW_LOCAL_SCORE_TO_FACEBOOK, false);
	}

	public static string GetFacebookUserName()
	{
		// With no saved name the text "No Name" is returned.
		return ObscuredPrefs.GetString(FACEBOOK_USER_NAME, "No Name");
	}

	public static string GetMainFacebookUserID()
	{
		// An unsaved ID comes back as the four-letter text "null", not a null reference, so a test
		// against null will not detect it.
		return ObscuredPrefs.GetString(MAIN_FACEBOOK_USER_ID, "null");
	}

	public static string GetCurrentFacebookUserID()
	{
		return ObscuredPrefs.GetString(CURRENT_FACEBOOK_USER_ID, "null");
	}

	public static string GetFacebookAccessToken()
	{
		// As with the user IDs, a missing token is returned as the text "null".
		return ObscuredPrefs.GetString(FACEBOOK_ACCESS_TOKEN, "null");
	}

	public static int GetTempStarsScore()
	{
		return ObscuredPrefs.GetInt(TEMP_STARS_SCORE, 0);
	}
	
	public static float GetTempTimeScore()
	{
		return ObscuredPrefs.GetFloat(TEMP_TIME_SCORE, 0f);
	}
	
	public static int GetTempMovesScore()
	{
		return ObscuredPrefs.GetInt(TEMP_MOVES_SCORE, 0);
	}
	
	public static int GetTempResultScore()
	{
		return ObscuredPrefs.GetInt(TEMP_RESULT_SCORE, 0);
	}

	public static int GetStarsScore()
	{
		return ObscuredPrefs.GetInt(STARS_SCORE, 0);
	}
	
	public static float GetTimeScore()
	{
		return ObscuredPrefs.GetFloat(TIME_SCORE, 0f);
	}
	
	public static int GetMovesScore()
	{
		return ObscuredPrefs.GetInt(MOVES_SCORE, 0);
	}
	
	public static int GetResultScore()
	{
		return ObscuredPrefs.GetInt(RESULT_SCORE, 0);
	}

	/// <summary>
	/// Returns board number 0 when no board was selected.
	/// </summary>
	public static int GetSelectedScoreBoard()
	{
		return ObscuredPrefs.GetInt(SELECTED_SCORE_BOARD, 0);
	}

	#endregion
}
