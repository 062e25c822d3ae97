/*Configuration data class
 * 
 * Description: Game class that contains all variables and functions to call them from outside,
 * for the game configuration variables
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Static wrappers over ObscuredPrefs for player settings. Each getter's second argument is the
/// value returned before anything has been stored.
/// </summary>
public class ConfigurationData : MonoBehaviour{
	#region CONSTANTS
	/// <summary>
	/// These strings are storage keys. Renaming one makes stored settings unreachable, and the
	/// getter then falls back to its default.
	/// </summary>
	private const string LANGUAGE_SETTED = "Language_Setted_";
	private const string MUSIC_ENABLED = "Music_Enable_";
	private const string SOUND_ENABLED = "Sound_Enable_";
	private const string CURRENT_MUSIC_NUMBER = "Current_Music_Number_";
	private const string VIBRATION_ENABLED = "Vibration_Enabled_";
	private const string OVERRIDE_INITIAL_PANEL = "Override_Initial_Panel_";
	private const string OVERRIDE_PANEL_NAME = "Override_Panel_Name_";
	private const string OLD_DATA_UPDATED = "Old_Data_Updated_";
	private const string HAS_PREMIUM_ACCOUNT = "Has_Premium_Account_";
	private const string SCREEN_ASPECT_RATIO = "Screen_Aspect_Ratio_";
	
	public const string ASPECT_RATIO_3_2 = "3:2";
	public const string ASPECT_RATIO_4_3 = "4:3";
	public const string ASPECT_RATIO_5_3 = "5:3";
	public const string ASPECT_RATIO_16_9 = "16:9";
	public const string ASPECT_RATIO_16_10 = "16:10";
	#endregion

	#region LANGUAGE_SETTINGS
	/*	Set the language of the game.
	 	@param:
	 		language: the language of the game.
	 */
	public static void SetLanguage(string language){
		Localization.language = language;
		// Only marks that a language was chosen. The language itself is not saved here.
		ObscuredPrefs.SetBool(LANGUAGE_SETTED, true);
	}
	
	/*	Check if the language has been setted one time.
	 	@param:
	 		value: If the language has been setted or not.
	 */
	public static bool GetLanguageSetted(){
		return ObscuredPrefs.GetBool(LANGUAGE_SETTED, false);
	}
	#endregion
	
	#region MUSIC_SETTINGS
	/*	Set the music enable/disable.
	 	@param:
	 		value: If the music has been enabled or disabled.
	 */
	public static void SetMusicEnable(bool value){
		ObscuredPrefs.SetBool(MUSIC_ENABLED, value);
	}
	
	/*	Check if the music is enabled/disabled.
	 	@param:
	 		value: If the music is enabled or disabled.
	 */
	public static bool GetMusicEnable(){
		// Music, sound and vibration default to on until the player changes them.
		return ObscuredPrefs.GetBool(MUSIC_ENABLED, true);
	}
	
	/*	Set the current playing music.
	 	@param:
	 		musicNumber: the number of the music to set.
	 */
	public static void SetCurrentMusicNumber(int musicNumber){
		ObscuredPrefs.SetInt(CURRENT_MUSIC_NUMBER, musicNumber);
	}
	
	/*	Get the current playing music number.
	 	@param:
	 		musicNumber: the current playing music number.
	 */
	public static int GetCurrentMusicNumber(){
		return ObscuredPrefs.GetInt(CURRENT_MUSIC_NUMBER, 0);
	}
	#endregion
	
	#region SOUND_SETTINGS
	/*	Set the sound enable/disable.
	 	@param:
	 		value: If the sound has been enabled or disabled.
	 */
	public static void SetSoundEnable(bool value){
		ObscuredPrefs.SetBool(SOUND_ENABLED, value);
	}
	
	/*	Check if the sound is enabled/disabled.
	 	@param:
	 		value: If the sound is enabled or disabled.
	 */
	public static bool GetSoundEnable(){
		return ObscuredPrefs.GetBool(SOUND_ENABLED, true);
	}
	#endregion
	
	#region VIBRATION_SETTINGS
	/*	Set the vibration enable/disable.
	 	@param:
	 		value: If the vibration has been enabled or disabled.
	 */
	public static void SetVibrationEnable(bool value){
		ObscuredPrefs.SetBool(VIBRATION_ENABLED, value);
	}
	
	/*	Check if the vibration is enabled/disabled.
	 	@param:
	 		value: If the vibration is enabled or disabled.
	 */
	public static bool GetVibrationEnable(){
		return ObscuredPrefs.GetBool(VIBRATION_ENABLED, true);
	}
	#endregion
	
	#region OVERRIDE_INITIAL_PANEL
	/*	Set if the player has overrided an initial panel.
	 	@param:
	 		value: If the player has sobrepass the initial panel or not.
	 */
	public static void SetOverrideInitialPanel(bool value){
		ObscuredPrefs.SetBool(OVERRIDE_INITIAL_PANEL, value);
	}
	
	/*	Check if the overrided the initial panel.
	 	@param:
	 		value: if the player has sobrepassed the initial panel.
	 */
	public static bool GetOverrideInitialPanel(){
		return ObscuredPrefs.GetBool(OVERRIDE_INITIAL_PANEL, false);
	}
	
	/*	Set the panel to override the initial panel.
	 	@param:
	 		panelName: The name of the panel which override the initial panel.
	 */
	public static void SetOverridePanelName(string panelName){
		ObscuredPrefs.SetString(OVERRIDE_PANEL_NAME, panelName);
	}
	
	/*	Get the panel to override the initial panel.
	 	@param:
	 		panelName: The name of the panel which override the initial panel.
	 */
	public static string GetOverridePanelName(){
		// Falls back to the main menu panel's name when no override name has been stored.
		return ObscuredPrefs.GetString(OVERRIDE_PANEL_NAME, "Panel - Main Menu");
	}
	#endregion
	
	#region DATA_CONTROL 
	/*	Update data depending on the actual game version.
	This data control is for game version __.0.0. 
	Move this data control one version foreward when releasing the next version.
	 */
	public static void UpdateData(){
		//	Check if the player has played any level on Beach season.
		//	Dont need to check all levels of all season, if it has not played a
		//	level on Beach season, the rest of the levels on this season does not
		//	been played too. And other seasons.
		//	If has played a level on Beach season, share this data to others seasons and levels.
		if(GameData.GetLevelPlayed(0, 0)){
			// Copies each played level's values, read through the PlayerPrefs-based getters, back
			// into ObscuredPrefs under the same key names. The whole copy is skipped if level 0 of
			// season 0 is not flagged.
			for(int seasonNumber = 0; seasonNumber < GameData.NUMBER_OF_SEASONS; seasonNumber ++){
				for(int levelNumber = 0; levelNumber < GameData.NUMBER_OF_LEVELS; levelNumber ++){
					if(GameData.GetLevelPlayed(levelNumber, seasonNumber)){
						GameData.SetLevelPlayed(levelNumber, seasonNumber);
						GameData.SetLevelStar(GameData.GetLevelStar(levelNumber, seasonNumber), levelNumber, seasonNumber);
						GameData.SetLevelTime(GameData.GetLevelTime(levelNumber, seasonNumber), levelNumber, seasonNumber);
						GameData.SetLevelMoves(GameData.GetLevelMoves(levelNumber, seasonNumber), levelNumber, seasonNumber);
						GameData.SetLevelScore(GameData.GetLevelScore(levelNumber, seasonNumber), levelNumber, seasonNumber);
					}
				}
			}
		}
		
		//	Mark the data as updated, so the copy runs only once.
		ObscuredPrefs.SetBool(OLD_DATA_UPDATED, true);
	}
	
	/*	Set the data updated flag to false.
	 */
	public static void SetDataUpdated(){
		// Despite the name, this stores false.
		ObscuredPrefs.SetBool(OLD_DATA_UPDATED, false);
	}
	
	/*	Get if the data has been updated.
	 */
	public static bool GetDataUpdated(){
		return ObscuredPrefs.GetBool(OLD_DATA_UPDATED, false);
	}
	#endregion
	
	#region PREMIUM_ACCOUNT
	/* Set that the player has a Premium account (itemOwned == true)
	 */
	public static void SetPremiumAccountTrue(){
		ObscuredPrefs.SetBool(HAS_PREMIUM_ACCOUNT, true);
	}
	
	/* Get the player has a Premium account
	 */
	public static bool GetPremiumAccount(){
		return ObscuredPrefs.GetBool(HAS_PREMIUM_ACCOUNT, false);
	}
	#endregion
	
	#region SCREEN_ASPECT_RATIO
	/* Set the player screen aspect ratio on the first run
	 */
	public static void SetScreenAspectRatio(string screenAspectRatio){
		ObscuredPrefs.SetString(SCREEN_ASPECT_RATIO, screenAspectRatio);
	}
	
	/* Get the player screen aspect ratio on the first run
	 */
	public static string GetScreenAspectRatio(){
		// Defaults to the 16:9 constant when no ratio has been stored.
		return ObscuredPrefs.GetString(SCREEN_ASPECT_RATIO, ASPECT_RATIO_16_9);
	}
	#endregion
}
