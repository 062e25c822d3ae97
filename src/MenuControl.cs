/*
 * Runs the main menu's start-up sequence and handles scene loading. On start it fixes the language
 * on first run, updates stored data, records a screen aspect ratio class, handles a pending jump
 * to basic mode, then starts ads and loads the option settings. Scene changes always go through
 * the loading screen scene, with the real target passed in the LoadingConfiguration object that
 * LoadData finds.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour
{
    private ScriptLoaderMM scriptLoader;
    private LoadingConfiguration loadingConfiguration;
    public GameObject SurvivalPrefab;

    void Start()
    {
        scriptLoader = GetComponent<ScriptLoaderMM>();

        //Set Initial Data
        //Set Language
        if(!ConfigurationData.GetLanguageSetted()){
            GetDeviceLanguage();
        }
        //Data Updated 
        if(!ConfigurationData.GetDataUpdated()){
            ConfigurationData.UpdateData();
        }

        GetScreenAspectRatio();

        LoadData();

        //Ad
        scriptLoader.adsControl.StartAds();

        //Option
        scriptLoader.optionsControl.LoadData();
    }
    
    void LoadData(){
        //Loading
        loadingConfiguration = GameObject.Find("Loading Configuration").GetComponent<LoadingConfiguration>();

        //IsPlayingSurvivalMode
        SurvivalGameData.SetIsPlayingSurvivalMode(false);

        //GoToBasicMode
        if (SurvivalGameData.GetLoadBasic()){
            // Clearing the flag first makes the basic-mode jump happen only once per request.
            SurvivalGameData.SetLoadBasic(false);
            scriptLoader.survivalControl.LoadBasic();
            scriptLoader.facebookControl.CheckForOfflineData();
        }
    }

    void GetDeviceLanguage(){
        string deviceLanguage = Application.systemLanguage.ToString();

        // Only Portuguese is kept from the device language; every other system language becomes
        // English.
        if(deviceLanguage == "Portuguese"){
            ConfigurationData.SetLanguage(deviceLanguage);
        }
        else{
            ConfigurationData.SetLanguage("English");
        }
    }
    
    void GetScreenAspectRatio(){
        float width = Screen.width;
        float height = Screen.height;
        // The ratio is width over height rounded to two decimals. For example, 1920x1080 gives
        // 1.78 (16:9) and 2048x1536 gives 1.33 (4:3). Anything unmatched, such as 1280x800 at 1.6
        // or a portrait screen, falls to the 16:10 branch.
        float aspectRatio = width / height;
        aspectRatio = (float)System.Math.Round(aspectRatio, 2);
        //3:2
        if(Mathf.Approximately(aspectRatio, 1.5f)){
                ConfigurationData.SetScreenAspectRatio(ConfigurationData.ASPECT_RATIO_3_2);
        }
        //4:3
        else if(Mathf.Approximately(aspectRatio, 1.33f)){
            ConfigurationData.SetScreenAspectRatio(ConfigurationData.ASPECT_RATIO_4_3);
        }
        //5:3
        else if(Mathf.Approximately(aspectRatio, 1.67f)){
                ConfigurationData.SetScreenAspectRatio(ConfigurationData.ASPECT_RATIO_5_3);
        }
        //16:9
        else if(Mathf.Approximately(aspectRatio, 1.78f)){
            ConfigurationData.SetScreenAspectRatio(ConfigurationData.ASPECT_RATIO_16_9);
        }
        //16:10
        else{
            ConfigurationData.SetScreenAspectRatio(ConfigurationData.ASPECT_RATIO_16_10);
        }
    }

    //LOAD SCENE AND LEVEL

    public void LoadScene(string sceneName)
    {
        // LoadScene and LoadLevel need LoadData to have run first, since it fills
        // loadingConfiguration.
        loadingConfiguration.NextSceneName = sceneName;
        Application.LoadLevel ("Loading Screen");
    }

    public void LoadLevel(int levelNumber)
    {
        GameData.SetCurrentLevel(levelNumber);
        // For example, season 2 level 5 loads Season_2_Level_5; the current level is stored before
        // leaving.
        loadingConfiguration.NextSceneName = "Season_" + GameData.GetCurrentSeason() + "_Level_" + levelNumber;
        Application.LoadLevel ("Loading Screen");
    }
}
