/*
 * Keeps the music, sound and vibration settings in ConfigurationData in step with the jukebox mute
 * state and the On/Off labels of the options window, and switches the localization language.
 * Labels are found in Awake, but the jukebox is only found in LoadData, which MenuControl.Start
 * calls. The Enable methods toggle a setting, apply it and redraw its label, while the Get methods
 * apply the stored setting at load time.
 */
using UnityEngine;

public class OptionsControl : MonoBehaviour
{
    private JukeboxPlayer jukebox;
    private UILabel musicInfo_Label;
    private UILabel soundInfo_Label;
    private UILabel vibrationInfo_Label;
    private Color32 colorOn  = new Color32(138, 213, 234,255);
    private Color32 colorOff = new Color32(48, 161, 214,255);
    string stringOn = "On";
    string stringOff = "Off";

    void Awake()
    {
        //Info
        musicInfo_Label = GameObject.Find("Label - Music Info").GetComponent<UILabel>();
        soundInfo_Label = GameObject.Find("Label - Sound Info").GetComponent<UILabel>();
        vibrationInfo_Label = GameObject.Find("Label - Vibration Info").GetComponent<UILabel>();
    }

    //LoadData
    public void LoadData(){
        // The Enable methods use jukebox, so they need this call to have run first.
        jukebox = (JukeboxPlayer)FindObjectOfType(typeof(JukeboxPlayer));

        GetMusicEnabled();
        GetSoundEnabled();
        GetVibrationEnabled();
    }
    
    //---------------------------------------
    //Language
    //---------------------------------------
    public void ChangeLanguageSelected(){
        // Swaps between the two supported languages; any other current language is left unchanged.
        if(Localization.language == "English"){
            Localization.language = "Portuguese";
        }
        else if(Localization.language == "Portuguese"){
            Localization.language = "English";
        }
    }

    //---------------------------------------
    //Music
    //---------------------------------------
    public void EnableMusic(){
        if (ConfigurationData.GetMusicEnable()){
            ConfigurationData.SetMusicEnable(false);
            // The stored flag and the Music player's mute flip together, then the label is redrawn
            // from the stored value.
            jukebox.SetPlayerMute("Music",true);
        }else{
            ConfigurationData.SetMusicEnable(true);
            jukebox.SetPlayerMute("Music",false);
        }
        SetMusicLayout();
    }
    
    public void GetMusicEnabled(){
        //Main Menu Music Controle
        if(!ConfigurationData.GetMusicEnable()){
            // This only mutes when the setting is disabled; an enabled setting leaves the jukebox
            // as it already is.
            jukebox.SetPlayerMute("Music",true);
        }
        SetMusicLayout();
    }

    private void SetMusicLayout(){
        if (ConfigurationData.GetMusicEnable()){
            musicInfo_Label.text = stringOn;
            musicInfo_Label.color = colorOn;
        }else{
            musicInfo_Label.text = stringOff;
            musicInfo_Label.color = colorOff;
        }
    }

    //---------------------------------------
    //Sound
    //---------------------------------------
    public void EnableSound(){
        if (ConfigurationData.GetSoundEnable()){
            ConfigurationData.SetSoundEnable(false);
            // Sound covers both the Sound Effect and In Game Sound Effect players, so both are
            // muted or unmuted together.
            jukebox.SetPlayerMute("Sound Effect",true);
            jukebox.SetPlayerMute("In Game Sound Effect",true);
        }else{
            ConfigurationData.SetSoundEnable(true);
            jukebox.SetPlayerMute("Sound Effect",false);
            jukebox.SetPlayerMute("In Game Sound Effect",false);
        }
        SetSoundLayout();
    }
    
    public void GetSoundEnabled(){
        //Main Menu Sound Controle
        if(!ConfigurationData.GetSoundEnable()){
            jukebox.SetPlayerMute("Sound Effect",true);
            jukebox.SetPlayerMute("In Game Sound Effect",true);
        }
        SetSoundLayout();
    }

    private void SetSoundLayout(){
        if (ConfigurationData.GetSoundEnable()){
            soundInfo_Label.text = stringOn;
            soundInfo_Label.color = colorOn;
        }else{
            soundInfo_Label.text = stringOff;
            soundInfo_Label.color = colorOff;
        }
    }

    //---------------------------------------
    //Vibration
    //---------------------------------------
    public void EnableVibration(){
        if (ConfigurationData.GetVibrationEnable()){
            ConfigurationData.SetVibrationEnable(false);
        }else{
            ConfigurationData.SetVibrationEnable(true);
            // Switching on vibrates the device once; switching off only stores the flag.
            Handheld.Vibrate();
        }
        SetVibrationLayout();
    }
    
    public void GetVibrationEnabled(){
        // Vibration has no player to set up, so loading only redraws the label.
        SetVibrationLayout();
    }
    
    private void SetVibrationLayout(){
        if (ConfigurationData.GetVibrationEnable()){
            vibrationInfo_Label.text = stringOn;
            vibrationInfo_Label.color = colorOn;
        }else{
            vibrationInfo_Label.text = stringOff;
            vibrationInfo_Label.color = colorOff;
        }
    }
}
