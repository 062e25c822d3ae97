using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Static storage for season and level progress. Per-level keys have the form CURRENT_SEASON +
/// season + CURRENT_LEVEL + level + suffix, with seasons and levels counted from 0.
/// </summary>
public class GameData : MonoBehaviour {
	//	Constants
	public const int NUMBER_OF_SEASONS = 5;
	/// <summary>
	/// The loops below scan exactly this many levels per season. Stars saved for a level index at
	/// or past this count are never summed.
	/// </summary>
	public const int NUMBER_OF_LEVELS = 18;
	public const int STARS_PER_LEVEL = 3;
	
	public const string CURRENT_SEASON = "Current_Season_";
	public const string CURRENT_LEVEL = "Current_Level_";
	public const string PLAYED = "_Played";
	public const string STAR_RESULT = "_Star_Result_";
	public const string TIME_RESULT = "_Time_Result_";
	public const string MOVE_RESULT = "_Move_Result_";
	public const string SCORE_RESULT = "_Score_Result_";
	public const string GAME_BACKGROUND_COLOR = "Game_Background_Color_";
	public const string GAME_ICONS_COLOR = "Game_Icons_Color_";
	public const string GAME_SHADOW_COLOR = "Game_Shadow_Color_";
	public const string PUBLICITY_COUNT = "Publicity_Count_";
	
	#region SEASONS_DATA 
	/* Set the current season on the first run.
	 * @param:
	 * 		seasonNumber: The number of the season.
	 */
	public static void SetCurrentSeason(int seasonNumber){
		ObscuredPrefs.SetInt(CURRENT_SEASON, seasonNumber);
	}
	
	/* Get the actual season.
	 */
	public static int GetCurrentSeason(){
		return ObscuredPrefs.GetInt(CURRENT_SEASON);
	}
	
	/* Get the total amount of stars in one season.
	 */
	public static int GetSeasonTotalStars(){
		// 18 levels times 3 stars gives 54 per season. Five seasons give 270 in total.
		return NUMBER_OF_LEVELS * STARS_PER_LEVEL;
	}
	
	/* Get the amount of stars in one season
	 * @param
	 * 		seasonNumber: The number of tyhe season, start the number of zero.
	 */
	public static int GetSeasonStars(int seasonNumber){
		int seasonStars = 0;
		
		//	Loop in all levels of the actual season.
		for(int levelNumber = 0; levelNumber < NUMBER_OF_LEVELS; levelNumber ++){
			//	Add the amount of stars of the actual level.
			seasonStars += ObscuredPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + STAR_RESULT);
		}
		
		return seasonStars;
	}
	
	/* Get the total amount of stars in all seasons.
	 */
	public static int GetAllSeasonsTotalStars(){
		return NUMBER_OF_SEASONS * NUMBER_OF_LEVELS * STARS_PER_LEVEL;
	}
	
	/* Get the amount of stars in all seasons.
	 */
	public static int GetAllSeasonStars(){
		int seasonStars = 0;
		
		//	Loop all seasons.
		for(int seasonNumber = 0; seasonNumber < NUMBER_OF_SEASONS; seasonNumber ++){
			//	Loop in all levels of the actual season.
			for(int levelNumber = 0; levelNumber < NUMBER_OF_LEVELS; levelNumber ++){
				//	Add the amount of stars of the actual level.
				seasonStars += ObscuredPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + STAR_RESULT);
			}
		}
		
		return seasonStars;
	}
	#endregion
	
	#region LEVELS_DATA
	/* Set the current level on the first run.
	 * @param:
	 * 		levelNumber: The number of the level.
	 */
	public static void SetCurrentLevel(int levelNumber){
		ObscuredPrefs.SetInt(CURRENT_LEVEL, levelNumber);
	}
	
	/*	Get the actual level.
	 */
	public static int GetCurrentLevel(){
		return ObscuredPrefs.GetInt(CURRENT_LEVEL);
	}
	
	/*	Set that the actual level has been played at least one time.
	 */
	public static void SetLevelPlayed(){
		ObscuredPrefs.SetBool(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + PLAYED, true);
	}
	
	/*	Get if the  actual level has been played at least one time.
	 * 	@param:
	 * 		levelNumber: the number of the level.
	 */
	public static bool GetLevelPlayed(int levelNumber){
		// Uses the stored current season with the given level. The overload with an unused third
		// string parameter reads any season through ObscuredPrefs.
		return ObscuredPrefs.GetBool(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + levelNumber + PLAYED, false);
	}
	
	/*	Get if the  actual level has been played at least one time.
	 * 	@param:
	 * 		levelNumber: the number of the level.
	 * 		seasonNumber: The number of the season.
	 */
	public static bool GetLevelPlayed(int levelNumber, int seasonNumber, string setNull){
		return ObscuredPrefs.GetBool(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + PLAYED, false);
	}
	
	/*	Set stars result for current season and level.
	 * 	@param:
	 * 		starResult: The amount of stars of the result.
	 */
	public static void SetLevelStar(int starResult){
		// Stores the value it is given without checking it. ResultScreen only calls this when the
		// new count beats the stored one.
		ObscuredPrefs.SetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + STAR_RESULT, starResult);
	}
	
	/*	Get stars result for given level.
	 * 	@param:
	 * 		levelNumber: the number of the level.
	 */
	public static int GetLevelStar(int levelNumber){
		return ObscuredPrefs.GetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + levelNumber + STAR_RESULT, 0);
	}
	
	//	Set time result for currentSeason and level.
	public static void SetLevelTime(int timeResult){
		ObscuredPrefs.SetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + TIME_RESULT, timeResult);
	}
	
	//	Get time result for currentSeason and level.
	public static int GetLevelTime(){
		return ObscuredPrefs.GetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + TIME_RESULT, 0);
	}
	
	//	Set moves result for currentSeason and level.
	public static void SetLevelMoves(int moveResult){
		ObscuredPrefs.SetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + MOVE_RESULT, moveResult);
	}
	
	//	Get moves result for currentSeason and level.
	public static int GetLevelMoves(){
		return ObscuredPrefs.GetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + MOVE_RESULT, 0);
	}
	
	//	Set score result for currentSeason and level.
	public static void SetLevelScore(int scoreResult){
		ObscuredPrefs.SetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + SCORE_RESULT, scoreResult);
	}
	
	//	Get score result for currentSeason and level.
	public static int GetLevelScore(){
		return ObscuredPrefs.GetInt(CURRENT_SEASON + GetCurrentSeason() + CURRENT_LEVEL + GetCurrentLevel() + SCORE_RESULT, 0);
	}
	#endregion
	
	#region COLORS
	//	Set the background color.
	public static void SetGameBackgroundColor(Color32 newColor){
		ObscuredPrefs.SetColor(GAME_BACKGROUND_COLOR, newColor);
	}
	
	//	Get the background color.
	public static Color32 GetGameBackgroundColor(){
		return ObscuredPrefs.GetColor(GAME_BACKGROUND_COLOR, Color.white);
	}
	
	//	Set the icons color.
	public static void SetGameIconsColor(Color32 newColor){
		ObscuredPrefs.SetColor(GAME_ICONS_COLOR, newColor);
	}
	
	//	Get the icons color.
	public static Color32 GetGameIconsColor(){
		return ObscuredPrefs.GetColor(GAME_ICONS_COLOR, Color.white);
	}
	
	//	Set the shadow color.
	public static void SetGameShadowColor(Color32 newColor){
		ObscuredPrefs.SetColor(GAME_SHADOW_COLOR, newColor);
	}
	
	//	Get the shadow color.
	public static Color32 GetGameShadowColor(){
		return ObscuredPrefs.GetColor(GAME_SHADOW_COLOR, Color.white);
	}
	#endregion
	
	#region PUBLICITY
	//	Add one to the publicity count.
	public static void AddPublicityCount(){
		ObscuredPrefs.SetInt(PUBLICITY_COUNT, ObscuredPrefs.GetInt(PUBLICITY_COUNT, 0) + 1);
		
		// Counts 1 to 14 and then wraps back to 0. The fifteenth call stores 0, so 15 is never
		// visible to callers.
		if(ObscuredPrefs.GetInt(PUBLICITY_COUNT) >= 15){
			ObscuredPrefs.SetInt(PUBLICITY_COUNT, 0);
		}
	}
	
	//	Get the publicity count.
	public static int GetPublicityCount(){
		return ObscuredPrefs.GetInt(PUBLICITY_COUNT, 0);
	}
	#endregion

	#region OBSOLETE_DATA
	//	This section is for do not delete old functions, to update sensible data.
	
	/*	Set that the actual level has been played at least one time.
	 */
	public static void SetLevelPlayed(int levelNumber, int seasonNumber){
		ObscuredPrefs.SetBool(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + PLAYED, true);
	}
	
	/*	Get if the  actual level has been played at least one time.
	 * 	@param:
	 * 		levelNumber: the number of the level.
	 * 		seasonNumber: The number of the season.
	 */
	public static bool GetLevelPlayed(int levelNumber, int seasonNumber){
		// Reads plain PlayerPrefs with the same key, not ObscuredPrefs. Any nonzero integer counts
		// as played.
		if(PlayerPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + PLAYED) == 0){
			return false;
		}else{
			return true;
		}
	}
	
	#region LEVELS_DATA
	//	Save star result for given season and level.
	public static void SetLevelStar(int starResult, int levelNumber, int seasonNumber){
		ObscuredPrefs.SetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + STAR_RESULT, starResult);
	}
	
	//	Get star result for given season and level.
	public static int GetLevelStar(int levelNumber, int seasonNumber){
		// Like the other getters in this section, this reads plain PlayerPrefs while the matching
		// setter writes ObscuredPrefs.
		return PlayerPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + STAR_RESULT, 0);
	}
	
	//	Save time result for given season and level.
	public static void SetLevelTime(int timeResult, int levelNumber, int seasonNumber){
		ObscuredPrefs.SetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + TIME_RESULT, timeResult);
	}
	
	//	Get time result for given season nad level.
	public static int GetLevelTime(int levelNumber, int seasonNumber){
		return PlayerPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + TIME_RESULT, 0);
	}
	
	//	Save move result for given season and level.
	public static void SetLevelMoves(int moveResult, int levelNumber, int seasonNumber){
		ObscuredPrefs.SetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + MOVE_RESULT, moveResult);
	}
	
	//	Get move result for given season and level.
	public static int GetLevelMoves(int levelNumber, int seasonNumber){
		return PlayerPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + MOVE_RESULT, 0);
	}
	
	//	Save score result for given season and level.
	public static void SetLevelScore(int scoreResult, int levelNumber, int seasonNumber){
		ObscuredPrefs.SetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + SCORE_RESULT, scoreResult);
	}
	
	//	Get score result for given season and level.
	public static int GetLevelScore(int levelNumber, int seasonNumber){
		return PlayerPrefs.GetInt(CURRENT_SEASON + seasonNumber + CURRENT_LEVEL + levelNumber + SCORE_RESULT, 0);
	}
	#endregion
	#endregion
}
