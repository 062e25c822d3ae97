/*
 * Runs the in-game options overlay: it shows or hides the panel with tweens and pauses game time
 * while the panel is open. It also displays the level's best time, moves and score, and toggles
 * the persisted music and sound settings while muting the matching jukebox channels. ButtonsPC
 * calls these methods through ButtonsLoaderPC, whose Start calls LoadData after this Awake has
 * found the labels.
 */
using UnityEngine;

public class GameplayOptions : MonoBehaviour {

	ButtonsLoaderPC scriptLoader;

	UISprite optionsWindow_Sprite;
	UISprite optionsBackground_Sprite;
	UIPanel optionsPanel;
	TweenAlpha optionsPanel_TweenAlpha;
	TweenPosition optionsWindow_TweenPos;

	UILabel music_Label;
	UILabel sound_Label;
	UILabel bestTime_Label;
	UILabel bestMove_Label;
	UILabel bestScore_Label;

	void Awake(){
		optionsWindow_Sprite = GameObject.Find ("Window - Gameplay Options").GetComponent<UISprite>();
		optionsBackground_Sprite = GameObject.Find ("Button - Gameplay Options Background").GetComponent<UISprite>();

		optionsWindow_Sprite.color = GameData.GetGameBackgroundColor ();
		optionsBackground_Sprite.color = GameData.GetGameShadowColor ();

		scriptLoader = GetComponent<ButtonsLoaderPC>();
		optionsPanel = GameObject.Find ("Panel - Options").GetComponent<UIPanel> ();
		optionsPanel_TweenAlpha = optionsPanel.GetComponent<TweenAlpha> ();
		optionsWindow_TweenPos = optionsPanel.transform.Find ("Window - Gameplay Options").GetComponent<TweenPosition> ();
		// Starts invisible; DisplayOptions fades it in through the alpha tween.
		optionsPanel.alpha = 0;

		music_Label = optionsWindow_TweenPos.transform.Find("Button - Music/Label").GetComponent <UILabel> ();
		sound_Label = optionsWindow_TweenPos.transform.Find("Button - Sound/Label").GetComponent <UILabel> ();
		bestTime_Label = optionsWindow_TweenPos.transform.Find ("Label - Best Time Result").GetComponent <UILabel> ();
		bestMove_Label = optionsWindow_TweenPos.transform.Find ("Label - Best Move Result").GetComponent <UILabel> ();
		bestScore_Label = optionsWindow_TweenPos.transform.Find ("Label - Best Score Result").GetComponent <UILabel> ();
	}

	public void DisplayOptions(bool display){
		if (display) {
			optionsPanel_TweenAlpha.PlayForward();
			optionsWindow_TweenPos.PlayForward();		
		} else {
			optionsPanel_TweenAlpha.PlayReverse();
			optionsWindow_TweenPos.PlayReverse();		
		}

		// Opening pauses the clock in GameControl, and closing resumes it.
		scriptLoader.gameControl.SetGameIsPaused (display);

		// Touches the in-game channel only when sound is on, so closing the menu never unmutes
		// effects the player has switched off.
		if (ConfigurationData.GetSoundEnable ()) {
			scriptLoader.jukebox.SetPlayerMute("In Game Sound Effect", display);
		}
	}

	public void LoadData(){

		if (ConfigurationData.GetMusicEnable ()) {
			music_Label.text = "On";
		} else {
			music_Label.text = "Off";
		}

		if (ConfigurationData.GetSoundEnable ()) {
			sound_Label.text = "On";
		} else {
			sound_Label.text = "Off";
		}

		// Best results are written only for a level already played; otherwise the labels keep
		// their scene text.
		if (GameData.GetLevelPlayed (GameData.GetCurrentLevel ())) {

			float tempSeconds = GameData.GetLevelTime () % 60;
			// Integer division before the float, so 90 s shows "01" minutes and "30" seconds.
			float tempMinutes = GameData.GetLevelTime () / 60;

			bestTime_Label.text = tempMinutes.ToString ("00") + ":" + tempSeconds.ToString ("00");
			// Pads to five digits, so 42 moves shows as 00042.
			bestMove_Label.text = GameData.GetLevelMoves().ToString ("00000");
			bestScore_Label.text = GameData.GetLevelScore().ToString ("00000");
		}

	}

	public void SetMusicEnable(){


		// Flips the stored setting, then keeps the label and the Music channel in step with the
		// new value.
		if (ConfigurationData.GetMusicEnable ()) {
			ConfigurationData.SetMusicEnable (false);
			music_Label.text = "Off";
			scriptLoader.jukebox.SetPlayerMute ("Music", true);
		} else {
			ConfigurationData.SetMusicEnable (true);
			music_Label.text = "On";
			scriptLoader.jukebox.SetPlayerMute ("Music", false);
		}


	}

	public void SetSoundEnable(){

		if (ConfigurationData.GetSoundEnable ()) {
			ConfigurationData.SetSoundEnable(false);
			sound_Label.text = "Off";
			// Sound covers two channels, menu effects and in-game effects, which are muted and
			// unmuted together.
			scriptLoader.jukebox.SetPlayerMute ("Sound Effect", true);
			scriptLoader.jukebox.SetPlayerMute ("In Game Sound Effect", true);

		} else {
			ConfigurationData.SetSoundEnable(true);
			sound_Label.text = "On";

			scriptLoader.jukebox.SetPlayerMute ("Sound Effect", false);
			scriptLoader.jukebox.SetPlayerMute ("In Game Sound Effect", false);
		}


	}


}
