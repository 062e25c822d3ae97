// The rules the jobs rest on: moving, pushing, ice, turnstiles, holes, destructive blocks, the
// move counter, best results, the level progression, premium, and the end of a survival run.
using System.Linq;
using Soomla.Store;
using Soomla.Store.Escape;
using UnityEngine;
using Xunit;

public class RuleTests {
	/// <summary>
	/// Each call starts a fresh run on a temporary map and enters its level directly, with no menu
	/// steps.
	/// </summary>
	static GameRun Level (params string[] rows) {
		GameRun run = new GameRun(GameRun.TempMap(rows));
		run.EnterLevel();
		return run;
	}

	[Fact]
	public void WallsStopTobeAndABlockMovesOnlyWithRoomBehindIt () {
		// In row "#PB.B#", Tobe is in column 1 and the blocks are in columns 2 and 4, with an
		// empty cell between them.
		GameRun run = Level("3 5 8", "#######", "#PB.B#", "#######");
		run.Step("Up");
		Assert.Equal(new Vector3(1.2f, 1.2f, 0), run.Position("Tobe"));
		// The first push moves Block 1 into the empty cell at x 3.6. The second would push it into
		// the other block, so nothing moves and the counter stays at 1.
		run.Step("Right");
		Assert.Equal(new Vector3(2.4f, 1.2f, 0), run.Position("Tobe"));
		Assert.Equal(new Vector3(3.6f, 1.2f, 0), run.Position("Block 1"));
		run.Step("Right");
		Assert.Equal(new Vector3(2.4f, 1.2f, 0), run.Position("Tobe"));
		Assert.Equal(new Vector3(3.6f, 1.2f, 0), run.Position("Block 1"));
		Assert.Equal("1/3", run.Text("Label - Movements"));
		run.NoErrors();
	}

	[Fact]
	public void IceSlidesTobeOnToItsLastCellInOneMove () {
		// Tobe leaves column 1 and stops in column 3, the last ice cell, for one counted move.
		GameRun run = Level("3 5 8", "#######", "#P~~.#", "#######");
		run.Step("Right");
		run.Do("wait 1");
		Assert.Equal(new Vector3(3.6f, 1.2f, 0), run.Position("Tobe"));
		Assert.Equal("1/3", run.Text("Label - Movements"));
		run.NoErrors();
	}

	/// <summary>
	/// P starts at (1.2, 4.8) and the turnstile's centre is at (3.6, 3.6), so its up arm starts at
	/// (3.6, 4.8), in Tobe's path.
	/// </summary>
	static readonly string[] Turnstile = { "3 5 8", "#######", "#.....#", "#P....#", "#..4..#", "#.....#", "#.....#", "#######" };

	[Fact]
	public void ATurnstileTurnsAQuarterAndLetsTobeThroughOnlyWhenItsArmsAreFree () {
		GameRun run = Level(Turnstile);
		run.Step("Right", 2);
		Assert.Equal(new Vector3(4.8f, 4.8f, 0), run.Position("Tobe"));
		// A quarter turn reads as 270, compared to 2 decimal places, and carries the up arm to
		// (4.8, 3.6).
		Assert.Equal(270f, run.Obj("Turnstile 4").transform.rotation.eulerAngles.z, 2);
		Assert.Equal(new Vector3(4.8f, 3.6f, 0), run.Position("Turnstile 4/Arm Up"));

		// Clone copies the shared array so the edit does not reach other tests. Index 5 counts the
		// header as 0, so the wall lands at (2.4, 2.4), diagonally below and left of the
		// turnstile.
		string[] blocked = (string[])Turnstile.Clone();
		blocked[5] = "#.#...#";
		run = Level(blocked);
		run.Step("Right", 2);
		// With that wall the turn is refused: Tobe stops at x 2.4 and the angle stays 0.
		Assert.Equal(new Vector3(2.4f, 4.8f, 0), run.Position("Tobe"));
		Assert.Equal(0f, run.Obj("Turnstile 4").transform.rotation.eulerAngles.z, 2);
		run.NoErrors();
	}

	[Fact]
	public void APushAlongATurnstileArmIsRefused () {
		// From (3.6, 6), Tobe pushes straight down along the up arm. Nothing turns, Tobe stays
		// put, and no sound clip is set.
		GameRun run = Level("3 5 8", "#######", "#..P..#", "#.....#", "#..4..#", "#.....#", "#.....#", "#######");
		run.Step("Down");
		Assert.Equal(new Vector3(3.6f, 6f, 0), run.Position("Tobe"));
		Assert.Equal(0f, run.Obj("Turnstile 4").transform.rotation.eulerAngles.z, 2);
		Assert.Null(run.Get<AudioSource>("Jukebox/Sound Effect").clip);
		run.NoErrors();
	}

	[Fact]
	public void ABlockPushedIntoAHoleFillsItAndTobeWalksOver () {
		// The block drops into the hole in column 3 and the hole floor ends at z 1.5 or more. Tobe
		// then crosses to x 4.8 alive, with the level loaded only once.
		GameRun run = Level("3 5 8", "#######", "#PBO.#", "#######");
		run.Step("Right");
		run.Do("wait 1.5");
		Assert.True(run.Position("Hole Floor").z >= 1.5f);
		run.Step("Right", 2);
		Assert.Equal(new Vector3(4.8f, 1.2f, 0), run.Position("Tobe"));
		run.Do("wait 3");
		Assert.True(run.Get<Renderer>("Tobe Character").enabled);
		Assert.Equal("Season_0_Level_0", Application.loadedLevelName);
		Assert.Single(run.Output, l => l == "[scene] Season_0_Level_0");
		run.NoErrors();
	}

	[Fact]
	public void SteppingIntoAHoleKillsTobeAndRestartsTheLevel () {
		// Walking into the hole hides Tobe and plays playerDeath. Two seconds later the level has
		// loaded a second time, with Tobe back at the start.
		GameRun run = Level("3 5 8", "#####", "#PO#", "#####");
		run.Step("Right");
		run.Do("wait 1");
		Assert.False(run.Get<Renderer>("Tobe Character").enabled);
		Assert.Equal("playerDeath", run.Get<AudioSource>("Jukebox/In Game Sound Effect").clip.name);
		run.Do("wait 2");
		Assert.Equal(2, run.Output.Count(l => l == "[scene] Season_0_Level_0"));
		Assert.Equal(new Vector3(1.2f, 1.2f, 0), run.Position("Tobe"));
		run.NoErrors();
	}

	[Fact]
	public void DestructiveBlocksExplodeOnlyWhenTheyTouch () {
		// Two destructive blocks one cell apart stay quiet. Once pushed together they cause two
		// vibrations, and the block is hidden at z 1.5 or more.
		GameRun run = Level("3 5 8", "########", "#PD.D#", "########");
		run.Do("wait 1");
		Assert.DoesNotContain("Vibrate", run.Output);
		run.Step("Right");
		run.Do("wait 1");
		Assert.Equal(2, run.Output.Count(l => l == "Vibrate"));
		Assert.False(run.Get<Renderer>("Destructive Block").enabled);
		Assert.True(run.Position("Destructive Block").z >= 1.5f);
		run.NoErrors();
	}

	[Fact]
	public void TheMoveCounterDropsAStarPastEachLimit () {
		// With limits 1 2 3, the label shows moves over the current limit. One move reads "1/1";
		// two moves read "2/2" with star 2 faded to 0.2; four moves pass the last limit and read
		// "4/--" with star 0 faded.
		GameRun run = Level("1 2 3", "########", "#P.....#", "########");
		run.Step("Right");
		Assert.Equal("1/1", run.Text("Label - Movements"));
		run.Step("Right");
		Assert.Equal("2/2", run.Text("Label - Movements"));
		Assert.Equal(0.2f, run.Alpha("Star 2"), 3);
		Assert.Equal(1f, run.Alpha("Star 1"));
		run.Step("Right", 2);
		Assert.Equal("4/--", run.Text("Label - Movements"));
		Assert.Equal(0.2f, run.Alpha("Star 0"), 3);
		run.NoErrors();
	}

	[Fact]
	public void AWorseReplayKeepsTheBestResultsWithoutRecords () {
		// Three moves against limits 1 2 3 earn one star. The replay takes five moves and keeps
		// the stored star, moves and score, with no record banners.
		GameRun run = Level("1 2 3", "######", "#P..X#", "#....#", "######");
		run.Step("Right", 3);
		run.Do("wait 6");
		int score = GameData.GetLevelScore();
		Assert.Equal(1, GameData.GetLevelStar(0));
		run.Do("click Button - Result Reload", "wait 1.5");
		run.Step("Down");
		run.Step("Right", 3);
		run.Step("Up");
		run.Do("wait 6");
		Assert.Equal(1, GameData.GetLevelStar(0));
		Assert.Equal(3, GameData.GetLevelMoves());
		Assert.Equal(score, GameData.GetLevelScore());
		Assert.Equal(0f, run.Alpha("New Record - Score"));
		Assert.Equal(0f, run.Alpha("New Record - Moves"));

		run.Do("click Button - Result Reload", "wait 1.5");
		// The third try ends in two moves, raising the stars and moves to 2, so only the moves
		// record appears.
		run.Step("Right", 1);
		run.Do("hold Right Movement", "wait 1", "release Right Movement", "wait 6");
		Assert.Equal(2, GameData.GetLevelStar(0));
		Assert.Equal(2, GameData.GetLevelMoves());
		Assert.Equal(1f, run.Alpha("New Record - Moves"));
		run.NoErrors();
	}

	/// <summary>
	/// Levels 0 to 14 are seeded with the given stars, 30 in total for 2 and 45 for 3, and level 14
	/// is then finished in one step.
	/// </summary>
	static GameRun FinishLevel14 (int starsPerLevel) {
		GameRun run = new GameRun(GameRun.TempMap("3 5 8", "#####", "#PX#", "#####"), before: delegate {
			for (int l = 0; l < 15; l++) { GameData.SetLevelPlayed(l, 0); GameData.SetLevelStar(starsPerLevel, l, 0); }
		});
		run.EnterLevel(0, 14);
		run.Step("Right");
		run.Do("wait 4", "click Button - Next Level", "wait 2.2");
		return run;
	}

	[Fact]
	public void TheLastLevelsOfASeasonOpenFromFortyFiveStarsElseTheNextSeasonFollows () {
		// With 30 stars, Next Level leads to the Main Menu with season 1 selected and centred.
		GameRun run = FinishLevel14(2);
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1, GameData.GetCurrentSeason());
		Assert.Equal(1f, run.Alpha("Panel - Season Selection"));
		Assert.Equal("1", run.Get<UICenterOnChild>("Grid - Seasons Buttons").centeredObject.name);

		// With 45 stars, Next Level opens level 15 of the same season.
		run = FinishLevel14(3);
		Assert.Equal("Season_0_Level_15", Application.loadedLevelName);
		run.NoErrors();
	}

	[Fact]
	public void APremiumAccountOpensEverySeasonTheWholeSurvivalPoolAndDropsAds () {
		// With 14 counted loads, the next level load is the 15th, which shows an ad without
		// premium. TestOnlyPay completes the premium purchase.
		GameRun run = new GameRun(before: delegate { for (int i = 0; i < 14; i++) GameData.AddPublicityCount(); });
		run.Do("wait 1.2", "click Button - Market", "wait 2.2");
		SoomlaStore.TestOnlyPay(MarketSoomla.PREMIUM_ACCOUNT_LTVG.ItemId);
		run.Do("wait 1");
		Assert.True(ConfigurationData.GetPremiumAccount());
		Assert.Equal(1f, run.Alpha("Label - Premium"));
		Assert.Equal(0f, run.Alpha("Button - Buy Premium"));
		run.Do("click Button - Market Back", "wait 1.2", "click Button - Play", "wait 1.8", "click Button - Survival Mode", "wait 1.2");
		// Premium widens the survival pool from 1 level to 90.
		Assert.Equal("90", run.Text("Label - Survival Levels"));
		run.Do("click Button - Survival Back", "wait 1.2", "click Button - Play", "wait 1.8", "click Button - Classic Mode", "wait 1.2");
		// Every season lock from 0 to 4 is hidden, and season 4 level 0 then loads with no ad
		// shown.
		Assert.All(Enumerable.Range(0, 5), s => Assert.Equal(0f, run.Alpha("Grid - Seasons Buttons/" + s + "/Season Locked")));
		run.Do("click 4", "wait 1.2", "click Grid - Level Buttons/0", "wait 1.5");
		Assert.Equal("Season_4_Level_0", Application.loadedLevelName);
		Assert.DoesNotContain(run.Output, l => l.StartsWith("Ad shown"));
		run.NoErrors();
	}

	[Fact]
	public void ThreeLostLivesEndTheRunAndALowerResultKeepsTheHighscore () {
		// A stored high score of 99999 cannot be beaten by a run that ends with zero stars.
		GameRun run = new GameRun(GameRun.TempMap("3 5 8", "#####", "#PO#", "#####"), before: delegate { SurvivalGameData.SetLocalHighscore(99999); });
		run.Do("wait 1.2", "click Button - Play", "wait 1.8", "click Button - Survival Mode", "wait 1.2", "click Button - Play Survival", "wait 1");
		// Each life is lost in the hole and empties its heart, and Continue is clicked before
		// every life after the first.
		for (int life = 0; life < 3; life++) {
			if (life > 0) run.Do("click Button - Survival Continue", "wait 1");
			run.Step("Right");
			run.Do("wait 3");
			Assert.Equal(0f, run.Alpha("Sprite - Heart " + life));
		}
		// After the third death Continue is hidden. Two seconds later the result shows 0 stars, no
		// record, the old high score, no pending Facebook upload and one counted play.
		Assert.Equal(0f, run.Alpha("Button - Survival Continue"));
		run.Do("wait 2");
		Assert.Equal(1f, run.Alpha("Panel - Survival Result"));
		Assert.Equal("0", run.Text("Label - Survival Stars"));
		Assert.Equal(0f, run.Alpha("New Record - Survival"));
		Assert.Equal(99999, SurvivalGameData.GetLocalHighScore());
		Assert.False(SurvivalGameData.GetSaveOnlineHighscoreOnFacebook());
		Assert.Equal(1, SurvivalGameData.GetPlayCount());
		run.NoErrors();
	}
}
