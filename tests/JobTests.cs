// One test a job of ../shared/JOBS.md, each played from the start with typed commands.
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {
	// A corridor: Tobe, two floors and the destination, with a hole below Tobe.
	static readonly string[] Corridor = { "3 5 8", "######", "#P..X#", "#O####", "######" };

	[Fact]
	public void Start_OpensTheMainMenuInTheSystemLanguage () {
		// Passing Portuguese as the device language makes the localization follow it on a first
		// start, as the assertion two lines down checks.
		GameRun run = new GameRun(null, SystemLanguage.Portuguese);
		// Alpha checks here are exact (1 or 0), so every read comes after a wait long enough for
		// the panel to settle.
		run.Do("wait 1.2");
		Assert.Equal("Portuguese", Localization.language);
		// No screen size is passed here, and 16:9 is the ratio expected; the load job passes 1024
		// by 768 instead.
		Assert.Equal("16:9", ConfigurationData.GetScreenAspectRatio());
		Assert.True(run.Get<AudioSource>("Jukebox/Music").isPlaying);
		// Music starts switched on, so its info label reads "On" and the jukebox source is
		// playing.
		Assert.Equal("On", run.Text("Label - Music Info"));
		Assert.Equal(1f, run.Alpha("Panel - Main Menu"));
		run.NoErrors();
	}

	[Fact]
	public void GameMode_ShowsTheChoicesAndGoesBack () {
		GameRun run = new GameRun();
		// Play opens the game-mode panel with both choices visible, and Back at the next Do call
		// reverses it.
		run.Do("wait 1.2", "click Button - Play", "wait 1.8");
		Assert.Equal(1f, run.Alpha("Panel - Game Mode"));
		Assert.Equal(1f, run.Alpha("Button - Classic Mode"));
		Assert.Equal(1f, run.Alpha("Label - Survival Mode"));
		run.Do("click Button - Game Mode Back", "wait 1.2");
		// After Back, the game-mode panel and its buttons sit at alpha 0 and the main menu is back
		// at 1.
		Assert.Equal(0f, run.Alpha("Panel - Game Mode"));
		Assert.Equal(0f, run.Alpha("Button - Classic Mode"));
		Assert.Equal(1f, run.Alpha("Panel - Main Menu"));
		run.NoErrors();
	}

	[Fact]
	public void SeasonSelection_CountsStarsUnlocksAndPages () {
		// Levels 0 to 9 of season 0 are marked played with three stars each (SetLevelStar takes
		// stars, level, season). The total shown is therefore 10 × 3 = 30, printed with three
		// digits as "030".
		GameRun run = new GameRun(before: delegate {
			for (int l = 0; l < 10; l++) { GameData.SetLevelPlayed(l, 0); GameData.SetLevelStar(3, l, 0); }
		});
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Classic Mode", "wait 1.2");
		Assert.Equal("030 / 270", run.Text("Label - Season Total Stars"));
		// With 30 stars, season 1's lock is hidden while season 2 stays locked and shows 075 on
		// its unlock label.
		Assert.Equal(0f, run.Alpha("Grid - Seasons Buttons/1/Season Locked"));
		Assert.Equal(1f, run.Alpha("Grid - Seasons Buttons/2/Season Locked"));
		Assert.Equal("075", run.Text("Grid - Seasons Buttons/2/Season Locked/Label - Star Unlock"));
		// Next centres season 1 and moves the selected sprite from 0 to 1.
		run.Do("click Button - Next Season", "wait 0.3");
		Assert.Equal("1", run.Get<UICenterOnChild>("Grid - Seasons Buttons").centeredObject.name);
		Assert.Equal(1f, run.Alpha("Sprite - Selected 1"));
		Assert.Equal(0f, run.Alpha("Sprite - Selected 0"));
		// Two Previous clicks from season 1 go 1 → 0 → 4, so paging wraps from the first season to
		// the last. The 0.3 s wait comes only after both clicks.
		run.Do("click Button - Previous Season", "click Button - Previous Season", "wait 0.3");
		Assert.Equal("4", run.Get<UICenterOnChild>("Grid - Seasons Buttons").centeredObject.name);
		Assert.Equal(1f, run.Alpha("Sprite - Selected 4"));
		run.NoErrors();
	}

	[Fact]
	public void LevelSelection_ShowsStarsLocksAndTheLockedLevelsWindow () {
		// Only level 0 of season 0 is seeded, played with two stars, which gives stars 0 and 1 at
		// alpha 1 and star 2 at 0.
		GameRun run = new GameRun(before: delegate { GameData.SetLevelPlayed(0, 0); GameData.SetLevelStar(2, 0, 0); });
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Classic Mode", "wait 1.2", "click 0", "wait 1.2");
		Assert.Equal(1f, run.Alpha("Panel - Level Selection"));
		Assert.Equal("season0LevelBlock", run.Get<UISprite>("Grid - Level Buttons/4/Sprite - Button").spriteName);
		Assert.Equal(new[] { 1f, 1f, 0f }, Enumerable.Range(0, 3).Select(j => run.Alpha("Grid - Level Buttons/0/Star " + j)));
		// The level after the played one opens (level 1 has no lock), while level 2 stays locked.
		Assert.Equal(0f, run.Alpha("Grid - Level Buttons/1/Level Locked"));
		Assert.Equal(1f, run.Alpha("Grid - Level Buttons/2/Level Locked"));
		// Button 15 is hidden at this star count; RuleTests opens level 15 with 45 stars but not
		// with 30.
		Assert.Equal(0f, run.Alpha("Grid - Level Buttons/15"));
		// A tap on a locked level is intercepted by its Level Locked overlay, which the run
		// reports in Output. The scene stays Main Menu, as the last assertion confirms.
		run.Do("click Grid - Level Buttons/2");
		Assert.Contains("The tap on 'Grid - Level Buttons/2' is caught by 'Level Locked'", run.Output);
		run.Do("click Button - Locked Levels", "wait 0.6");
		Assert.Equal(1f, run.Alpha("Widget - Locked Levels Window"));
		run.Do("click Button - Locked Levels Back", "wait 0.6");
		Assert.Equal(0f, run.Alpha("Widget - Locked Levels Window"));
		// Backing out returns to season selection and deactivates the season 0 background without
		// leaving the Main Menu scene.
		run.Do("click Button - Level Selection Back", "wait 1.2");
		Assert.Equal(1f, run.Alpha("Panel - Season Selection"));
		Assert.False(run.Obj("Background - Season 0").activeSelf);
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void StartLevel_GoesThroughLoadingWithTheSeasonLookAndTheFifteenthLoadAd () {
		// A 1024 by 768 screen and 13 counted loads are set up before start. Entering the level
		// makes the 14th load with no ad, and the reload makes the 15th, which shows exactly one
		// default ad.
		GameRun run = new GameRun(null, SystemLanguage.English, 1024, 768, delegate {
			for (int i = 0; i < 13; i++) GameData.AddPublicityCount();
		});
		run.EnterLevel();
		// Skip(1) drops the first scene line, so only the trip from the loading screen into the
		// season 0 level is compared, in that order.
		Assert.Equal(new[] { "[scene] Loading Screen", "[scene] Season_0_Level_0" }, run.Output.Where(l => l.StartsWith("[scene]")).Skip(1));
		Assert.DoesNotContain("Ad shown: default", run.Output);
		// Season 0 sets this background colour, and at this screen size the camera is expected at
		// orthographic size 6.6.
		Assert.Equal((Color)new Color32(245, 178, 133, 255), run.Get<SpriteRenderer>("Main Camera/Game - Background").color);
		Assert.Equal(6.6f, Camera.main.orthographicSize);
		run.Do("click Button - Reload", "wait 1");
		Assert.Equal(1, run.Output.Count(l => l == "Ad shown: default"));
		run.NoErrors();
	}

	[Fact]
	public void Play_KeysAndDragsMoveTobeOneCellAndTheClockRuns () {
		// Cells map to column × 1.2 and (rows − 1 − row from top) × 1.2, with the header excluded.
		// P, in column 1 of the second of four rows, therefore starts at (1.2, 2.4).
		GameRun run = new GameRun(GameRun.TempMap("3 5 8", "#####", "#P..#", "#...#", "#####"));
		run.EnterLevel();
		Assert.Equal(1f, run.Alpha("Panel - Hint"));
		// Holding the right arrow fills the direction icon to 1. The position is read only after
		// release and a 0.6 s wait, at (2.4, 2.4).
		run.Do("hold Right Movement");
		Assert.Equal(1f, run.Get<UISprite>("Direction Icon").fillAmount);
		run.Do("release Right Movement", "wait 0.6");
		Assert.Equal(new Vector3(2.4f, 2.4f, 0), run.Position("Tobe"));
		// A touch dragged 0.2 down switches the icon to vertical fill, and after the lift Tobe is
		// one cell lower, at y 1.2.
		run.Do("touch 0 0", "drag 0 -0.2");
		Assert.Equal(UIBasicSprite.FillDirection.Vertical, run.Get<UISprite>("Direction Icon").fillDirection);
		run.Do("wait 0.1", "lift", "wait 0.6");
		Assert.Equal(new Vector3(2.4f, 1.2f, 0), run.Position("Tobe"));
		// Two moves against the header's first limit of 3 read "2/3".
		Assert.Equal("2/3", run.Text("Label - Movements"));
		// Substring(3) skips the "mm:" part of the clock. For example, "00:05" gives 5, and after
		// two seconds "07" is expected.
		int seconds = int.Parse(run.Text("Label - Time Count").Substring(3));
		run.Do("wait 2");
		Assert.Equal((seconds + 2).ToString("00"), run.Text("Label - Time Count").Substring(3));
		run.NoErrors();
	}

	[Fact]
	public void FinishLevel_CountsUpAndSavesTheResult () {
		GameRun run = new GameRun(GameRun.TempMap(Corridor));
		run.EnterLevel();
		// Three steps right reach X in three moves, which meets the first limit and earns three
		// stars. The 6 s wait lets the result count-up finish before anything is read.
		run.Step("Right", 3);
		run.Do("wait 6");
		Assert.Equal(new[] { 1f, 1f, 1f }, Enumerable.Range(0, 3).Select(i => run.Alpha("Result Star " + i)));
		int time = GameData.GetLevelTime();
		// The time prints as minutes and seconds, so 75 s would read "01:15".
		Assert.Equal((time / 60).ToString("00") + ":" + (time % 60).ToString("00"), run.Text("Label - Time Result"));
		Assert.Equal("00003", run.Text("Label - Moves Result"));
		// The integer division matters: for 4 s the score is 30000 + 2500 + 3333 = 35833, printed
		// as "35833".
		int score = 30000 + 10000 / time + 3333;
		Assert.Equal(score.ToString("00000"), run.Text("Label - Score Result"));
		Assert.True(GameData.GetLevelPlayed(0));
		Assert.Equal(3, GameData.GetLevelStar(0));
		Assert.Equal(3, GameData.GetLevelMoves());
		Assert.Equal(score, GameData.GetLevelScore());
		// This first result raises the score record banner, while the moves banner stays hidden.
		Assert.Equal(1f, run.Alpha("New Record - Score"));
		Assert.Equal(0f, run.Alpha("New Record - Moves"));
		run.NoErrors();
	}

	[Fact]
	public void AfterLevel_NextReloadAndLevelSelection () {
		GameRun run = new GameRun(GameRun.TempMap(Corridor));
		run.EnterLevel();
		run.Step("Right", 3);
		// Next Level loads Season_0_Level_1, which uses the same temporary map, so the same three
		// steps finish it again.
		run.Do("wait 4", "click Button - Next Level", "wait 1");
		Assert.Equal("Season_0_Level_1", Application.loadedLevelName);
		run.Step("Right", 3);
		// Result Reload stays on level 1 and hides the result panel.
		run.Do("wait 4", "click Button - Result Reload", "wait 1");
		Assert.Equal("Season_0_Level_1", Application.loadedLevelName);
		Assert.Equal(0f, run.Alpha("Panel - Result"));
		run.Step("Right", 3);
		// Going to level selection from the result returns to the Main Menu scene, where level 2
		// is now open because level 1 was completed.
		run.Do("wait 4", "click Button - Level Selection Result", "wait 2.2");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1f, run.Alpha("Panel - Level Selection"));
		Assert.Equal(0f, run.Alpha("Grid - Level Buttons/2/Level Locked"));
		run.NoErrors();
	}

	[Fact]
	public void InGameOptions_PauseTheClockAndSwitchSound () {
		// Best results for level 0 are seeded with the value first, then level and season: 75 s
		// prints as "01:15", 4 moves as "00004".
		GameRun run = new GameRun(GameRun.TempMap(Corridor), before: delegate {
			GameData.SetLevelPlayed(0, 0); GameData.SetLevelTime(75, 0, 0); GameData.SetLevelMoves(4, 0, 0); GameData.SetLevelScore(31000, 0, 0);
		});
		run.EnterLevel();
		run.Do("click Button - Options", "wait 1");
		Assert.Equal(1f, run.Alpha("Panel - Options"));
		Assert.Equal("01:15", run.Text("Label - Best Time Result"));
		Assert.Equal("00004", run.Text("Label - Best Move Result"));
		Assert.Equal("31000", run.Text("Label - Best Score Result"));
		// The clock text is captured, and two seconds later with options open it is unchanged, so
		// options pause the clock. After closing, it moves again.
		string clock = run.Text("Label - Time Count");
		run.Do("click Button - Music", "click Button - Sound", "wait 2");
		Assert.Equal(clock, run.Text("Label - Time Count"));
		// Music off shows "Off" on the button's label, and the Sound button mutes the effects
		// source as well.
		Assert.Equal("Off", run.Text("Button - Music/Label"));
		Assert.True(run.Get<AudioSource>("Jukebox/Music").mute);
		Assert.True(run.Get<AudioSource>("Jukebox/Sound Effect").mute);
		run.Do("click Button - Close Options", "wait 1.5");
		Assert.NotEqual(clock, run.Text("Label - Time Count"));
		// "Options Reaload" is spelled as the object is named; it restarts the same level, and the
		// music mute survives the reload.
		run.Do("click Button - Options", "wait 1", "click Button - Options Reaload", "wait 1");
		Assert.Equal("Season_0_Level_0", Application.loadedLevelName);
		Assert.True(run.Get<AudioSource>("Jukebox/Music").mute);
		run.Do("click Button - Options", "wait 1", "click Button - Level Selection", "wait 2.2");
		Assert.Equal(1f, run.Alpha("Panel - Level Selection"));
		run.NoErrors();
	}

	[Fact]
	public void MenuOptions_SwitchSettingsAndKeepTheLanguage () {
		GameRun run = new GameRun();
		// Each switch is clicked once from its starting state, and the Language click is what
		// leaves Portuguese in place after Restart.
		run.Do("wait 1.2", "click Button - Options", "wait 0.6", "click Button - Music", "click Button - Sound", "click Button - Vibration", "click Button - Language");
		Assert.Equal("Off", run.Text("Label - Music Info"));
		// The sound state is checked by the label's colour rather than by its text.
		Assert.Equal((Color)new Color32(48, 161, 214, 255), run.Get<UILabel>("Label - Sound Info").color);
		Assert.Equal("Off", run.Text("Label - Vibration Info"));
		Assert.True(run.Get<AudioSource>("Jukebox/Music").mute);
		// Switching vibration back on vibrates once, and that is the newest Output line.
		run.Do("click Button - Vibration");
		Assert.Equal("Vibrate", run.Output.Last());
		// Restart starts the game again over the same saved settings, so language and music stay
		// as chosen and the music does not play.
		run.Restart();
		run.Do("wait 1.2");
		Assert.Equal("Portuguese", Localization.language);
		Assert.Equal("Off", run.Text("Label - Music Info"));
		Assert.False(run.Get<AudioSource>("Jukebox/Music").isPlaying);
		run.NoErrors();
	}

	[Fact]
	public void Credits_RollFromTheTopAndStopOnBack () {
		GameRun run = new GameRun();
		// After 2 s in credits the roll tween is running and the label has risen above y −600.
		run.Do("wait 1.2", "click Button - Options", "wait 0.6", "click Button - Credits", "wait 2");
		TweenPosition roll = run.Get<TweenPosition>("Label - Credit Label");
		Assert.True(roll.enabled);
		float rolled = run.Position("Label - Credit Label").y;
		Assert.True(rolled > -600f);
		run.Do("click Button - Credits Back", "wait 1.2");
		Assert.False(roll.enabled);
		Assert.Equal(1f, run.Alpha("Panel - Main Menu"));
		// Reopening and waiting only 1.05 s leaves the label lower than the 2 s reading, so the
		// roll starts again from the top instead of resuming.
		run.Do("click Button - Options", "wait 0.6", "click Button - Credits", "wait 1.05");
		Assert.True(run.Position("Label - Credit Label").y < rolled);
		run.NoErrors();
	}

	[Fact]
	public void Market_TheStoreAnswersUnpaid () {
		GameRun run = new GameRun();
		// The store answers the premium purchase with a user cancellation, so the waiting widget
		// closes and the account stays non-premium.
		run.Do("wait 1.2", "click Button - Market", "wait 2.2", "click Button - Buy Premium", "wait 1");
		Assert.Contains("Market: User cancelled the purchase", run.Output);
		Assert.Equal(0f, run.Alpha("Widget - Market Waiting"));
		Assert.False(ConfigurationData.GetPremiumAccount());
		run.Do("click Button - Market Back", "wait 1.2");
		Assert.Equal(1f, run.Alpha("Panel - Main Menu"));
		Assert.Equal(0f, run.Alpha("Button - Buy Premium"));
		run.NoErrors();
	}

	[Fact]
	public void Links_OpenTheirAddressesAndEmailThanks () {
		GameRun run = new GameRun();
		// Three buttons each log one OpenURL line, in click order. Email logs none and loads the
		// thank-you scene instead.
		run.Do("wait 1.2", "click Button - Options", "wait 0.6", "click Button - Facebook", "click Button - Twitter", "click Button - Website", "click Button - Email");
		Assert.Equal(new[] { "OpenURL: https://www.facebook.com/examplegamepage", "OpenURL: https://twitter.com/example_developer", "OpenURL: http://developer.example" },
			run.Output.Where(l => l.StartsWith("OpenURL")));
		Assert.Equal("Thank You Scene", Application.loadedLevelName);
		run.NoErrors();
	}

	[Fact]
	public void Survival_ARunWithADeathEndsWithItsTotals () {
		GameRun run = new GameRun(GameRun.TempMap(Corridor));
		// Without premium, the survival pool holds a single level.
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Survival Mode", "wait 1.2");
		Assert.Equal("1", run.Text("Label - Survival Levels"));
		run.Do("click Button - Play Survival", "wait 1");
		Assert.Equal("Season_0_Level_0", Application.loadedLevelName);
		// The step down drops Tobe into the hole under P. After 3 s the life panel shows with
		// heart 0 emptied, and Continue keeps it empty.
		run.Step("Down");
		run.Do("wait 3");
		Assert.Equal(1f, run.Alpha("Panel - Survival Life"));
		Assert.Equal(0f, run.Alpha("Sprite - Heart 0"));
		run.Do("click Button - Survival Continue", "wait 1");
		Assert.Equal(0f, run.Alpha("Sprite - Heart 0"));
		run.Step("Right", 3);
		// Finishing the only level ends the run. The result shows 3 stars, 3 moves and a score
		// that becomes the local high score, with its record banner.
		run.Do("wait 4", "click Button - Next Level", "wait 1");
		Assert.Equal(1f, run.Alpha("Panel - Survival Result"));
		Assert.Equal("3", run.Text("Label - Survival Stars"));
		Assert.Equal("00003", run.Text("Label - Survival Moves"));
		Assert.Equal(SurvivalGameData.GetResultScore().ToString("00000"), run.Text("Label - Survival Score"));
		Assert.Equal(SurvivalGameData.GetResultScore(), SurvivalGameData.GetLocalHighScore());
		Assert.Equal(1f, run.Alpha("New Record - Survival"));
		// Closing the result returns to the survival panel in the Main Menu scene.
		run.Do("click Button - Close Survival Result", "wait 2.2");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1f, run.Alpha("Panel - Survival"));
		run.NoErrors();
	}

	[Fact]
	public void RewardedVideo_GivesTheRunsBack () {
		// Three counted plays hide Play Survival. The rewarded video resets the count to 0 and
		// swaps the two buttons back.
		GameRun run = new GameRun(before: delegate { for (int i = 0; i < 3; i++) SurvivalGameData.IncreasePlayCount(); });
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Survival Mode", "wait 1.2");
		Assert.False(run.Obj("Button - Play Survival").activeSelf);
		run.Do("click Button - Video Survival");
		Assert.Contains("Ad shown: rewardedVideoZone", run.Output);
		Assert.Equal(0, SurvivalGameData.GetPlayCount());
		Assert.True(run.Obj("Button - Play Survival").activeSelf);
		Assert.False(run.Obj("Button - Video Survival").activeSelf);
		run.NoErrors();
	}

	[Fact]
	public void Facebook_LoginSendsThePendingHighscoreAndTheBoardIsKept () {
		// A local high score of 500 waits to be sent. Logging in sends it, stores the user's id
		// and name, and clears the pending flag.
		GameRun run = new GameRun(GameRun.TempMap(Corridor), before: delegate { SurvivalGameData.SetLocalHighscore(500); SurvivalGameData.SetSaveOnlineHighscoreOnFacebook(true); });
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Survival Mode", "wait 1.2", "click Button - Facebook Login");
		Assert.True(run.Obj("Button - Facebook Logout").activeSelf);
		Assert.Equal(FB.UserId, SurvivalGameData.GetMainFacebookUserID());
		Assert.Equal(FB.UserName, SurvivalGameData.GetFacebookUserName());
		Assert.Equal(500, SurvivalGameData.GetOnlineHighScore());
		Assert.False(SurvivalGameData.GetSaveOnlineHighscoreOnFacebook());
		// The Facebook board shows the sent 500 padded to five digits.
		run.Do("click Button - Select Facebook Leaderboard");
		Assert.Equal("00500", run.Text("Label - Survival Highscore"));
		run.Do("click Button - Invite Friends");
		Assert.Contains(run.Output, l => l.StartsWith("Facebook invite"));
		run.Do("click Button - Facebook Logout");
		Assert.False(FB.IsLoggedIn);
		Assert.True(run.Obj("Button - Facebook Login").activeSelf);
		// After Restart the chosen board index 1 is kept and still shows 500. The global board
		// also shows 500 after logging in again.
		run.Restart();
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Survival Mode", "wait 1.2");
		Assert.Equal(1, SurvivalGameData.GetSelectedScoreBoard());
		Assert.Equal("00500", run.Text("Label - Survival Highscore"));
		run.Do("click Button - Facebook Login", "click Button - Select Global Leaderboard");
		Assert.Equal("00500", run.Text("Label - Survival Highscore"));
		run.Do("click Button - Play Survival", "wait 1");
		run.Step("Right", 3);
		run.Do("wait 4", "click Button - Next Level", "wait 1", "click Button - Close Survival Result", "wait 2.2");
		Assert.False(run.Obj("Button - Facebook Login").activeSelf);
		run.NoErrors();
	}

	[Fact]
	public void OldData_IsCopiedOnceAndNeverOverNewerResults () {
		GameRun run = new GameRun(GameRun.TempMap(Corridor), before: delegate {
			// These two keys mark level 0 of season 0 as played with one star, and at the first
			// start that single star is shown.
			PlayerPrefs.SetInt("Current_Season_0Current_Level_0_Played", 1);
			PlayerPrefs.SetInt("Current_Season_0Current_Level_0_Star_Result_", 1);
		});
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Classic Mode", "wait 1.2", "click 0", "wait 1.2");
		Assert.Equal(new[] { 1f, 0f, 0f }, Enumerable.Range(0, 3).Select(j => run.Alpha("Grid - Level Buttons/0/Star " + j)));
		run.Do("click Grid - Level Buttons/0", "wait 1.5");
		run.Step("Right", 3);
		run.Do("wait 4", "click Button - Level Selection Result", "wait 2.2");
		run.Restart();
		run.Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Classic Mode", "wait 1.2", "click 0", "wait 1.2");
		// Three stars were earned in between, and after Restart the grid shows three, so the
		// one-star keys are not copied again over the newer result.
		Assert.Equal(new[] { 1f, 1f, 1f }, Enumerable.Range(0, 3).Select(j => run.Alpha("Grid - Level Buttons/0/Star " + j)));
		run.NoErrors();
	}
}
