/*
 * Builds the level selection screen for one season at a time. Awake caches every level button,
 * star, lock and label by scene object name and fills per-season color tables.
 * ConfigurateLevelSelection stores the chosen season and pushes its gameplay colors into GameData.
 * It then restyles the widgets and recomputes which levels are unlocked and how many stars show.
 * The seasonNumber field is shared by these steps and by DisableSeasonApperance, which hides the
 * season background after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelControl : MonoBehaviour
{
    /// <summary>
    /// Index of the season currently shown. Every per-season array and list lookup uses it, so it
    /// must stay below GameData.NUMBER_OF_SEASONS.
    /// </summary>
    private int seasonNumber;
	
	private UISprite buttonLevelBack_Sprite;
	private UISprite buttonLockedLevels_Sprite;
	private UISprite lockedLevelsWindow_Sprite;
	private UISprite lockedLevelsWindowBack_Sprite;
	private UISprite lockedLevelsWindowStars_Sprite;
	private UILabel lockedLevelsWindow_Label;
	private UIWidget lockedLevels_Widget;
	
	private int seasonTotalStars;
	
	private TweenAlpha lockedLevelsWindow_TweenAlpha;
	private TweenPosition lockedLevelsWindow_TweenPosition;

	private List<UIWidget> seasonsBackground_Widget = new List<UIWidget>();
	/// <summary>
	/// buttons_Stars is flat, holding STARS_PER_LEVEL entries per level in level order. lock_Sprite
	/// holds one lock per level plus the locked-levels button's lock at the end.
	/// </summary>
	private List<UISprite> buttons_Sprite = new List<UISprite>(), buttons_Stars = new List<UISprite>(), lock_Sprite = new List<UISprite>();
	/// <summary>
	/// seasonColorRef holds one label per season, whose color is copied onto the level numbers.
	/// </summary>
	private List<UILabel> seasonColorRef = new List<UILabel>(), buttons_Label = new List<UILabel>();
	private List<UIWidget> buttons_Widget = new List<UIWidget>();

	/// <summary>
	/// Awake fills only indices 0 through 4, so these tables need at least five slots; any higher
	/// slot keeps the default color.
	/// </summary>
	private Color32[]
		lockedLevelsWindow_DarkColor = new Color32[GameData.NUMBER_OF_SEASONS],
		lockedLevelsWindow_LightColor = new Color32[GameData.NUMBER_OF_SEASONS];
	
	private List<UIWidget> levelLock_Widget = new List<UIWidget>();

    private Color32[]
        gameplayBackgroundColor = new Color32[GameData.NUMBER_OF_SEASONS],
        gameplayIconsColor = new Color32[GameData.NUMBER_OF_SEASONS],
        gameplayShadowColor = new Color32[GameData.NUMBER_OF_SEASONS];
	
	void Awake()
	{
        //Find Season Background
        for (int i = 0; i < GameData.NUMBER_OF_SEASONS; i++)
        {
            // GameObject.Find only returns active objects, so each background is looked up before
            // being deactivated here. Later code reaches it only through this list.
            seasonsBackground_Widget.Add(GameObject.Find("Background - Season " + i.ToString()).GetComponent<UIWidget>());
            seasonsBackground_Widget[i].alpha = 0;
            seasonsBackground_Widget[i].gameObject.SetActive(false);

            //Find Color Reference
            seasonColorRef.Add(seasonsBackground_Widget[i].gameObject.transform.FindChild("Label - Season Color Reference").GetComponent<UILabel>());
        }

		//Find Levels Buttons
		for (int i = 0; i < GameData.NUMBER_OF_LEVELS; i++)
		{
            // Button children are named by their index, so a list index equals the number in the
            // object's name.
            buttons_Widget.Add(GameObject.Find("Grid - Level Buttons").transform.FindChild(i.ToString()).GetComponent<UIWidget>());
		}
		
		for (int i = 0; i < buttons_Widget.Count; i++)
		{
			buttons_Sprite.Add(buttons_Widget[i].transform.FindChild("Sprite - Button").GetComponent<UISprite>());
			lock_Sprite.Add(buttons_Widget[i].transform.FindChild("Level Locked").transform.FindChild("Sprite").GetComponent<UISprite>());
			buttons_Label.Add(buttons_Widget[i].transform.FindChild("Label - Level Number").GetComponent<UILabel>());
			
            for (int j = 0; j < GameData.STARS_PER_LEVEL; j++)
            {
                buttons_Stars.Add(buttons_Widget[i].transform.FindChild("Star " + j).GetComponent<UISprite>());
            }
		}

        //Find Level Lock Sprites
        lock_Sprite.Add(GameObject.Find("Button - Locked Levels").transform.FindChild("Sprite - Lock").GetComponent<UISprite>());

        //Find Buttons
        buttonLevelBack_Sprite = GameObject.Find("Button - Level Selection Back").GetComponent<UISprite>();
		buttonLockedLevels_Sprite = GameObject.Find("Button - Locked Levels").transform.FindChild("Sprite - Button").GetComponent<UISprite>();

        //Set Locked Levels Window Colors
        lockedLevelsWindow_DarkColor[0] = new Color32(240, 158, 104, 255);
        lockedLevelsWindow_DarkColor[1] = new Color32(61, 153, 157, 255);
        lockedLevelsWindow_DarkColor[2] = new Color32(218, 60, 48, 255);
        lockedLevelsWindow_DarkColor[3] = new Color32(43, 106, 184, 255);
        lockedLevelsWindow_DarkColor[4] = new Color32(42, 42, 42, 255);

        lockedLevelsWindow_LightColor[0] = new Color32(255, 227, 190, 255);
        lockedLevelsWindow_LightColor[1] = new Color32(216, 238, 234, 255);
        lockedLevelsWindow_LightColor[2] = new Color32(251, 202, 192, 255);
        lockedLevelsWindow_LightColor[3] = new Color32(189, 208, 232, 255);
        lockedLevelsWindow_LightColor[4] = new Color32(147, 147, 147, 255);
		
		lockedLevelsWindow_Sprite = GameObject.Find("Sprite - Locked Levels Window").GetComponent<UISprite>();
		lockedLevelsWindowBack_Sprite = lockedLevelsWindow_Sprite.transform.FindChild("Button - Locked Levels Back").transform.FindChild("Sprite").GetComponent<UISprite>();
		lockedLevelsWindowStars_Sprite = lockedLevelsWindow_Sprite.transform.FindChild("Sprite - Stars").GetComponent<UISprite>();
		lockedLevelsWindow_Label = lockedLevelsWindow_Sprite.transform.FindChild("Label - Locked Levels").GetComponent<UILabel>();
		
		//Find Level Locked
		for (int i = 0; i < buttons_Widget.Count; i++)
		{
			levelLock_Widget.Add(buttons_Widget[i].transform.FindChild("Level Locked").GetComponent<UIWidget>());
		}
		
		lockedLevels_Widget = GameObject.Find("Button - Locked Levels").GetComponent<UIWidget>();
		
		//Find Tweens
		lockedLevelsWindow_TweenAlpha = GameObject.Find("Widget - Locked Levels Window").GetComponent<TweenAlpha>();
		lockedLevelsWindow_TweenPosition = GameObject.Find("Sprite - Locked Levels Window").GetComponent<TweenPosition>();
		
		//Set Color Configuration
        gameplayBackgroundColor[0] = new Color32(245, 178, 133, 255);
		gameplayBackgroundColor[1] = new Color32(93, 180, 165, 255);
		gameplayBackgroundColor[2] = new Color32(241, 86, 69, 255);
		gameplayBackgroundColor[3] = new Color32(70, 125, 193, 255);
		gameplayBackgroundColor[4] = new Color32(53, 53, 53, 255);
		
		gameplayIconsColor[0] = new Color32(255, 227, 191, 255);
		gameplayIconsColor[1] = new Color32(216, 238, 236, 255);
		gameplayIconsColor[2] = new Color32(251, 203, 192, 255);
		gameplayIconsColor[3] = new Color32(189, 208, 232, 255);
		gameplayIconsColor[4] = new Color32(147, 147, 147, 255);

        gameplayShadowColor[0] = new Color32(161, 107, 71, 255);
        gameplayShadowColor[1] = new Color32(41, 95, 98, 255);
        gameplayShadowColor[2] = new Color32(158, 48, 40, 255);
        gameplayShadowColor[3] = new Color32(31, 69, 115, 255);
        gameplayShadowColor[4] = new Color32(8, 8, 8, 255);
	}
	
	public void ConfigurateLevelSelection(int seasonNumber)
	{
		this.seasonNumber = seasonNumber;

        //Set Game Data Singletons
		GameData.SetCurrentSeason(seasonNumber);
		// Gameplay colors come from the tables filled in Awake; a seasonNumber outside them throws
		// before any widget is changed.
		GameData.SetGameBackgroundColor(gameplayBackgroundColor[seasonNumber]);
		GameData.SetGameIconsColor(gameplayIconsColor[seasonNumber]);
        GameData.SetGameShadowColor(gameplayShadowColor[seasonNumber]);
		
		// Both steps read the seasonNumber field set just above; appearance is applied first, then
		// lock and star state.
		SetSeasonApperance();
		SetSeasonProperties();
	}
	
	private void SetSeasonApperance()
	{
        //Enable Season Background
        seasonsBackground_Widget[seasonNumber].gameObject.SetActive(true);
		seasonsBackground_Widget[seasonNumber].alpha = 1f;
		
		//Set Buttons Color
		for (int i = 0; i < buttons_Sprite.Count; i++)
		{
			// Sprite names are built from the season index, for example season 2 gives
			// season2LevelBlock, so the atlas needs one such sprite per season.
			buttons_Sprite[i].spriteName = "season" + seasonNumber + "LevelBlock";
		}
		
        //Set Stars Color
        for (int i = 0; i < buttons_Stars.Count; i++)
        {
			buttons_Stars[i].spriteName = "season" + seasonNumber + "Star";
        }

        //Set Locks Color
        for (int i = 0; i < lock_Sprite.Count; i++)
        {
			lock_Sprite[i].spriteName = "season" + seasonNumber + "Lock";
        }

        //Set Numbers Color
        for (int i = 0; i < buttons_Label.Count; i++)
        {
            // Level numbers take their color from the season's reference label rather than from a
            // color table.
            buttons_Label[i].color = seasonColorRef[seasonNumber].color;
        }
		
		//Set Buttons Sprite
		buttonLevelBack_Sprite.spriteName = "season" + seasonNumber + "Close";
		buttonLockedLevels_Sprite.spriteName = "season" + seasonNumber + "LevelBlock";
		
		//Set Locked Levels Window Colors
		lockedLevelsWindow_Sprite.color = lockedLevelsWindow_LightColor[seasonNumber]; 
		lockedLevelsWindowBack_Sprite.color = lockedLevelsWindow_DarkColor[seasonNumber];
		lockedLevelsWindowStars_Sprite.color = lockedLevelsWindow_DarkColor[seasonNumber];
		lockedLevelsWindow_Label.color = lockedLevelsWindow_DarkColor[seasonNumber];
	}
	
    public IEnumerator DisableSeasonApperance()
    {
        // seasonNumber is read after the half-second wait, not when the coroutine starts.
        yield return new WaitForSeconds(0.5f);

        seasonsBackground_Widget[seasonNumber].alpha = 0;
        seasonsBackground_Widget[seasonNumber].gameObject.SetActive(false);
	}
	
	private void SetSeasonProperties()
	{
        //Show Lock Button
		lockedLevels_Widget.alpha = 1f;

        //Show Levels Locks, Hide Labels
        for (int i = 1; i < GameData.NUMBER_OF_LEVELS; i++)
        {
            levelLock_Widget[i].alpha = 1;

            buttons_Label[i].alpha = 0;

            // Levels from index 15 on are hidden here unless the season star check below shows
            // them.
            if (i >= 15)
            {
                buttons_Widget[i].alpha = 0;
            }
        }

        //Hide Stars
        for (int i = 0; i < buttons_Stars.Count; i++)
        {
            buttons_Stars[i].alpha = 0f;
        }

		// GetSeasonStars takes the season index, while the per-level calls below take only the
		// level index after SetCurrentSeason has been called.
		seasonTotalStars = GameData.GetSeasonStars(seasonNumber);
		
        //Enable Season Extras (Buttons, Level Numbers...)
		if (seasonTotalStars >= 45)
		{
            lockedLevels_Widget.alpha = 0f;
            buttons_Widget[15].alpha = 1;
            buttons_Widget[16].alpha = 1;
            buttons_Widget[17].alpha = 1;
		}

        //Check Levels Conditions
		for (int i = 0; i < GameData.NUMBER_OF_LEVELS; i++)
		{	
            //If Level Played
            if (GameData.GetLevelPlayed(i) == true)
            {
                //Check Stars Amount
                for (int j = 0; j < GameData.GetLevelStar(i); j++)
                {
                    // Level i's star j sits at i*STARS_PER_LEVEL+j, so level 2's second star is at
                    // 2*STARS_PER_LEVEL+1.
                    buttons_Stars[(i*GameData.STARS_PER_LEVEL) + j].alpha = 1f;
                }

                //Enable Next Button
                int nextButton = i;
                // A played level unlocks the one after it; the last level has no successor, so the
                // bounds check skips it.
                nextButton++;
                
                if( nextButton < GameData.NUMBER_OF_LEVELS)
                {
                    levelLock_Widget[nextButton].alpha = 0;
                    buttons_Label[nextButton].alpha = 1;
                }
            }
		}
	}
	
	/// <summary>
	/// Showing and hiding reuse the same two tweens, played forward or in reverse.
	/// </summary>
	public void DisplayLockedLevelsWindow(bool display)
	{
        if (display)
        {
			lockedLevelsWindow_TweenAlpha.PlayForward();
			lockedLevelsWindow_TweenPosition.PlayForward();
		}
        else
        {
			lockedLevelsWindow_TweenAlpha.PlayReverse();
			lockedLevelsWindow_TweenPosition.PlayReverse();
		}
	}
}
