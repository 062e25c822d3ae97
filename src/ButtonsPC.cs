/*
 * Handles NGUI press and click events for game buttons and chooses each action by the GameObject's
 * name. It reaches the other controllers through the ButtonsLoaderPC found in Start, so renaming a
 * button in the scene silently disconnects it.
 */
using UnityEngine;

public class ButtonsPC : MonoBehaviour {

	private ButtonsLoaderPC scriptLoader;
	
	public bool IsSwitchButton;

	void Start () {
		scriptLoader = (ButtonsLoaderPC)FindObjectOfType (typeof(ButtonsLoaderPC));
	}

	void OnPress(bool pressing){
		// Switch buttons skip the generic press and release clicks because PlaySwitchSound gives
		// them their own on/off sound.
		if (!IsSwitchButton) {
			if (pressing) {
				scriptLoader.jukebox.Play ("Sound Effect", "Click_Press", false);
			} else {
				scriptLoader.jukebox.Play ("Sound Effect", "Click_Release", false);
			}
		}
	}

	void OnClick(){

		if (this.gameObject.name == "Button - Options") {
			scriptLoader.options.DisplayOptions(true);

		} else if (this.gameObject.name == "Button - Reload") {
			scriptLoader.panelControl.ReloadGame();

		}else if(this.gameObject.name == "Button - Close Options" || this.gameObject.name == "Button - Gameplay Options Background"){
			scriptLoader.options.DisplayOptions(false);

		}else if(this.gameObject.name == "Button - Music"){
			scriptLoader.options.SetMusicEnable();
			// Reads the setting after the toggle, so the sound matches the new state.
			PlaySwitchSound(ConfigurationData.GetMusicEnable());
		
		}else if(this.gameObject.name == "Button - Sound"){
			scriptLoader.options.SetSoundEnable();
			PlaySwitchSound(ConfigurationData.GetSoundEnable());

		}else if(this.gameObject.name == "Button - Options Reaload"){
			scriptLoader.options.DisplayOptions(false);
			scriptLoader.panelControl.ReloadGame();
		
		}else if(this.gameObject.name == "Button - Level Selection"){
			scriptLoader.options.DisplayOptions(false);
			scriptLoader.panelControl.LoadCustomPanel ("Panel - Level Selection");
		
		}else if(this.gameObject.name == "Button - Result Reload"){
			scriptLoader.panelControl.ReloadGame();

		}else if(this.gameObject.name == "Button - Level Selection Result" && scriptLoader.resultScreen.GetDataSaved()){
			scriptLoader.panelControl.LoadCustomPanel ("Panel - Level Selection");

		}else if(this.gameObject.name == "Button - Next Level"){
			scriptLoader.panelControl.LoadNextLevel();
			
		}else if(this.gameObject.name == "Button - Survival Continue"){
			scriptLoader.panelControl.ReloadSurvivalGame();

		}else if(this.gameObject.name == "Button - Close Survival Result" && scriptLoader.survivalResult.GetSkipEnabled()){

			// Reached only once the survival result allows skipping; flags a basic load, returns
			// to the survival panel and tears down the Survival Control object.
			SurvivalGameData.SetLoadBasic(true);
			scriptLoader.panelControl.LoadCustomPanel("Panel - Survival");
				
			SurvivalControl survivalControl = GameObject.Find("Survival Control").GetComponent<SurvivalControl>();
			survivalControl.DestroyControl();

		}
	}

	void PlaySwitchSound(bool enabled){
		if(enabled){
			scriptLoader.jukebox.Play ("Sound Effect", "buttonOn", false);
		}else{
			scriptLoader.jukebox.Play ("Sound Effect", "buttonOff", false);
		}
	}

}
