/*
 * Routes UI press and click events from menu buttons to the controllers reached through the
 * scene's ScriptLoaderMM. The action is chosen by the clicked object's name or, for season and
 * level buttons, by its tag. Press and release play click sounds. Switch buttons instead play an
 * on or off sound after the setting they toggle has changed. Navigation works by asking
 * panelControl to change panels and by showing or hiding game mode, market, level and survival
 * widgets.
 */
using UnityEngine;
using Soomla.Store.Escape;

public class ButtonsMM : MonoBehaviour
{
    /// <summary>
    /// Found once in Awake; every handler reaches the other controllers and the jukebox through
    /// this single reference.
    /// </summary>
    private ScriptLoaderMM scriptLoader;
	
	/// <summary>
	/// When true, OnPress plays no click sounds.
	/// </summary>
	public bool IsSwitchButton;

    void Awake()
    {
        scriptLoader = (ScriptLoaderMM)FindObjectOfType(typeof(ScriptLoaderMM));
    }

    /// <summary>
    /// Called with true on press and false on release, which gives two distinct sounds per tap.
    /// </summary>
    void OnPress(bool pressing)
    {
        if (!IsSwitchButton)
        {
            if (pressing)
            {
                scriptLoader.jukebox.Play("Sound Effect", "Click_Press", false);
            }
            else
            {
                scriptLoader.jukebox.Play("Sound Effect", "Click_Release", false);
            }
        }
    }

    /// <summary>
    /// Compares the object's name against each case in order and runs only the first match. Names
    /// must match the scene objects exactly, including spaces and dashes.
    /// </summary>
    void OnClick()
    {

        if (gameObject.name == "Button - Play")
        {
            scriptLoader.panelControl.ChangePanel("Panel - Game Mode");
            scriptLoader.gameModeControl.DisplayGameOptions();
        }

        //Go To Options
        else if (gameObject.name == "Button - Options")
        {
            scriptLoader.panelControl.DisplayOptionsPanel();
        }

        else if (gameObject.name == "Button - Market")
        {
			// Premium accounts open the market panel without starting the store.
			if(!ConfigurationData.GetPremiumAccount())
			{
            	MarketStore.StartMarket();
			}

            scriptLoader.panelControl.DisplayCleanBackground();
            scriptLoader.marketControl.DisplayMarketPanel();
        }

        else if (gameObject.name == "Button - Buy Premium")
        {
            scriptLoader.marketControl.BuyItem();
        }

        else if (gameObject.name == "Button - Market Back")
        {
            scriptLoader.panelControl.DisplayCleanBackground();
            scriptLoader.marketControl.DisplayMarketPanel();
        }

        else if (gameObject.name == "Button - Market Error Window Back")
        {
            // Closing the error window also hides the waiting background.
            scriptLoader.marketControl.DisplayErrorWindow(false);
            scriptLoader.marketControl.DisplayWaitingBackground(false);
        }
		
		//Back To Main Menu
		else if (gameObject.name == "Button - Close Options" || gameObject.name == "Sprite - Options Background")
		{
			// The close button and a tap on the options background both use the same
			// DisplayOptionsPanel call as the Options button.
			scriptLoader.panelControl.DisplayOptionsPanel();
		}
		
		//Change Music
		else if (gameObject.name == "Button - Music")
		{
			// The toggle runs first, so PlaySwitchSound receives the new value: turning music on
			// plays buttonOn.
			scriptLoader.optionsControl.EnableMusic();
			PlaySwitchSound(ConfigurationData.GetMusicEnable());
		}
		//Change Sound
		else if (gameObject.name == "Button - Sound")
		{
			scriptLoader.optionsControl.EnableSound();
			PlaySwitchSound(ConfigurationData.GetSoundEnable());
		}
		//Change Vibration
		else if (gameObject.name == "Button - Vibration")
		{
			scriptLoader.optionsControl.EnableVibration();
			PlaySwitchSound(ConfigurationData.GetVibrationEnable());
		}
		
		//Change Language
		else if (gameObject.name == "Button - Language")
		{
			scriptLoader.optionsControl.ChangeLanguageSelected();
		}

        //Show Credits
        else if (gameObject.name == "Button - Credits")
        {
            scriptLoader.panelControl.DisplayOptionsPanel();
            scriptLoader.panelControl.DisplayCleanBackground();
            scriptLoader.panelControl.ChangePanel("Panel - Credits");
        }
        //Back To Main Menu
        else if (gameObject.name == "Button - Credits Back")
        {
            scriptLoader.panelControl.DisplayCleanBackground();
            scriptLoader.panelControl.ChangePanel("Panel - Main Menu");
        }
        //Open Social Network Linkages
        else if (gameObject.name == "Button - Facebook")
        {
            Application.OpenURL("https://www.facebook.com/examplegamepage");
        }
        else if (gameObject.name == "Button - Twitter")
        {
            Application.OpenURL("https://twitter.com/example_developer");
        }
        else if (gameObject.name == "Button - Website")
        {
            Application.OpenURL("http://developer.example");
        }
        else if (gameObject.name == "Button - Email")
        {
            // The Email button loads a separate scene by name rather than opening a link.
            Application.LoadLevel("Thank You Scene");
        }
		
		//Back To Main Menu
		else if (gameObject.name == "Button - Game Mode Back")
		{			
			scriptLoader.panelControl.ChangePanel("Panel - Main Menu");
            scriptLoader.gameModeControl.HideGameOptions();
		}
		
		//Select Classic Mode
		else if (gameObject.name == "Button - Classic Mode")
		{
            scriptLoader.gameModeControl.DisplayGameOptions();
            scriptLoader.panelControl.ChangePanel("Panel - Season Selection");
		}
        //Select Survival Mode
        else if (gameObject.name == "Button - Survival Mode")
        {
            scriptLoader.gameModeControl.DisplayGameOptions();
            // Survival data is loaded before its panel is shown, then facebookControl loads its
            // basics.
            scriptLoader.survivalControl.LoadBasic();
            scriptLoader.panelControl.ChangePanel("Panel - Survival");
            scriptLoader.facebookControl.LoadBasic();
        }
		
		//Play Season
		else if (gameObject.tag == "Season Button")
		{
			// Tag checks come after all name checks, so they only run when no name matched. The
			// name must parse as an int season index, or int.Parse throws.
			scriptLoader.levelControl.ConfigurateLevelSelection(int.Parse(gameObject.name));
            scriptLoader.panelControl.ChangePanel("Panel - Level Selection");
		}
		
		//Go To Next Season
		else if (gameObject.name == "Button - Next Season")
		{
			scriptLoader.seasonConfiguration.ChangeSeason(true);
		}
		//Go To Previous Season
		else if (gameObject.name == "Button - Previous Season")
		{
			scriptLoader.seasonConfiguration.ChangeSeason(false);
		}

        //Back To Main Menu
		else if (gameObject.name == "Button - Season Selection Back")
		{			
			scriptLoader.panelControl.ChangePanel("Panel - Main Menu");
		}
		
		//Back To Season Selection
		else if (gameObject.name == "Button - Level Selection Back")
		{
			scriptLoader.panelControl.ChangePanel("Panel - Season Selection");
		
			// The coroutine runs on this button's component and hides the season background after
			// a half-second wait, so the background stays visible just after the panel change.
			StartCoroutine(scriptLoader.levelControl.DisableSeasonApperance());
		}
		
		//Play Level
		else if (gameObject.tag == "Level Button")
		{
			// The level button's name is parsed as the level index passed to LoadLevel.
			scriptLoader.menuControl.LoadLevel(int.Parse(gameObject.name));
		}
		
		//Show Locked Levels Description
		else if (gameObject.name == "Button - Locked Levels")
		{
			scriptLoader.levelControl.DisplayLockedLevelsWindow(true);
		}
		//Hide Locked Levels Description
		else if (gameObject.name == "Button - Locked Levels Back")
		{
			scriptLoader.levelControl.DisplayLockedLevelsWindow(false);
		}
		
		//Back To Main Menu From Survival
		else if (gameObject.name == "Button - Survival Back")
		{			
			scriptLoader.panelControl.ChangePanel("Panel - Main Menu");
		}

        //Login To Facebook
        else if (gameObject.name == "Button - Facebook Login")
        {
            scriptLoader.facebookControl.CallFBLogin();
        }
        //Logout Facebook
        else if (gameObject.name == "Button - Facebook Logout")
        {
            // The logout button is hidden before the logout call is made.
            scriptLoader.survivalPanelControl.DisplayLogoutButton(false);
            scriptLoader.facebookControl.CallFBLogout();
        }
        //Invite Friends
        else if (gameObject.name == "Button - Invite Friends")
        {
            scriptLoader.facebookControl.CallAppRequestAsFriendSelector();
        }

        //Back From Facebook Error Window
        else if (gameObject.name == "Button - Facebook Error Window Back")
        {
            scriptLoader.survivalPanelControl.DisplayFacebookErrorWindow(false);
        }

        //Button Play
        else if (gameObject.name == "Button - Play Survival")
        {
            scriptLoader.survivalControl.BeginSuvival();
        }
        //Button Video
        else if (gameObject.name == "Button - Video Survival")
        {
            // Completion of the rewarded video later restores the survival play count through
            // AdvertisementControl's result callback.
            scriptLoader.adsControl.DisplayRewardedVideo();
        }
                
        //Select Scoreboard Panel
        else if (gameObject.name == "Button - Select Global Leaderboard")
        {
            // 0 selects the global leaderboard and 1 the Facebook one, matching the button names.
            scriptLoader.survivalPanelControl.ChangeScoreBoard(0);
        }
        else if (gameObject.name == "Button - Select Facebook Leaderboard")
        {
            scriptLoader.survivalPanelControl.ChangeScoreBoard(1);
        }
    }

	/// <summary>
	/// Chooses buttonOn or buttonOff from the setting value read right after the toggle.
	/// </summary>
	void PlaySwitchSound(bool enabled)
	{
        if (enabled)
        {
			scriptLoader.jukebox.Play("Sound Effect", "buttonOn", false);
        }
		else 
		{
			scriptLoader.jukebox.Play("Sound Effect", "buttonOff", false);
		}
	}
}
