/*
 * Switches the main menu between its panels with alpha tweens, and toggles the clean background
 * and the options overlay. Awake hides every object tagged Main Menu Panel and indexes its tween
 * by object name. Start then picks the opening panel, either one requested through
 * ConfigurationData or the main menu. ChangePanel is the path for switching, used by other
 * controls such as the market, and it runs a per-panel hook before the fade.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelControlMM : MonoBehaviour
{
    private ScriptLoaderMM loader;
    private GameObject[] panelObj;
    private TweenAlpha currentPanelTween;
    private TweenAlpha nextPanelTween;
    private Dictionary<string, TweenAlpha> panelDictionaryTween = new Dictionary<string, TweenAlpha>();
    private string nextPanelName;

    private TweenPosition cleanBackground0_TweenPos;
    private TweenPosition cleanBackground1_TweenPos;
    private bool cleanBgOn;

    private TweenPosition optionsWindow_TweenPos;
    private TweenAlpha optionsBackground_TweenAlpha;
    private bool displayingOptions;

    void Awake()
    {
        loader = GetComponent<ScriptLoaderMM>();

        //Main Menu Stuff
        //-----------------------------------------------
        //---------------Main Menu-----------------------
        //-----------------------------------------------
        panelObj = GameObject.FindGameObjectsWithTag("Main Menu Panel");
        for (int i = 0; i < panelObj.Length; i++)
        {
            panelObj[i].GetComponent<TweenAlpha>().PlayReverse();
            // Keys are object names, so panel names passed to ChangePanel must match exactly; two
            // tagged panels with the same name make Add throw.
            panelDictionaryTween.Add(panelObj[i].name, panelObj[i].GetComponent<TweenAlpha>());
        }

        cleanBackground0_TweenPos = GameObject.Find("Sprite - Clean Background 0").GetComponent<TweenPosition>();
        cleanBackground1_TweenPos = GameObject.Find("Sprite - Clean Background 1").GetComponent<TweenPosition>();

        optionsWindow_TweenPos = GameObject.Find ("Sprite - Options Window").GetComponent<TweenPosition> ();
        optionsBackground_TweenAlpha = GameObject.Find ("Sprite - Options Background").GetComponent<TweenAlpha> ();
    }

    void Start()
    {
        PanelOverrideCheck();
    }

    //---------------------------------------
    //BACKGROUND
    //---------------------------------------
    public void DisplayCleanBackground(){
        if(!cleanBgOn){
            cleanBgOn = true;
            cleanBackground0_TweenPos.PlayForward();
            cleanBackground1_TweenPos.PlayForward();
        }else{
            cleanBgOn = false;
            cleanBackground0_TweenPos.PlayReverse();
            cleanBackground1_TweenPos.PlayReverse();
        }
    }
    
    //---------------------------------------
    //OPTIONS
    //---------------------------------------
    public void DisplayOptionsPanel(){
        if(!displayingOptions){
            displayingOptions = true;
            panelDictionaryTween["Panel - Options"].delay = 0.0f;
            panelDictionaryTween["Panel - Options"].PlayForward(); 
            optionsWindow_TweenPos.PlayForward();
            optionsBackground_TweenAlpha.PlayForward();
        }
        else{
            displayingOptions = false;
            // Closing delays the panel fade by 0.7 s, so the window and background start reversing
            // 0.7 s before the panel itself fades.
            panelDictionaryTween["Panel - Options"].delay = 0.7f;
            panelDictionaryTween["Panel - Options"].PlayReverse();
            optionsWindow_TweenPos.PlayReverse();
            optionsBackground_TweenAlpha.PlayReverse();
        }
    }

    private void PanelOverrideCheck()
    {
        //Overlap panels
        if (ConfigurationData.GetOverrideInitialPanel())
        {
            ConfigurationData.SetOverrideInitialPanel(false);
            // Level selection must be configured for the current season before it is shown.
            if(ConfigurationData.GetOverridePanelName() == "Panel - Level Selection")
            {
                loader.levelControl.ConfigurateLevelSelection(GameData.GetCurrentSeason());
            }
            // On this first switch, current and next are the same tween, so it is reversed and
            // then played forward again after the delay.
            currentPanelTween = panelDictionaryTween[ConfigurationData.GetOverridePanelName()];
            ChangePanel(ConfigurationData.GetOverridePanelName());
        }
        else
        {
            currentPanelTween = panelDictionaryTween["Panel - Main Menu"];
            ChangePanel("Panel - Main Menu");
        }
    }

    //---------------------------------------
    //CHANGE PANEL
    //---------------------------------------
    public void ChangePanel(string nextPanelName)
    {
        this.nextPanelName = nextPanelName;
        CheckPanelControl();
        currentPanelTween.duration = 0.5f;
        currentPanelTween.delay = 0.0f;
        currentPanelTween.PlayReverse();
        // The old panel fades out over 0.5 s from now, and the new one fades in over 0.5 s after a
        // 0.5 s delay, so a switch takes 1.0 s. An unknown name throws KeyNotFoundException here,
        // after the current panel has already started fading out.
        nextPanelTween = panelDictionaryTween[nextPanelName];
        nextPanelTween.duration = 0.5f;
        nextPanelTween.delay = 0.5f;
        nextPanelTween.PlayForward();
        currentPanelTween = nextPanelTween;
    }

    public void CheckPanelControl()
    {
        switch(nextPanelName)
        {
            case "Panel - Season Selection":
            // Stars are computed first because CheckSeasonLock compares against the total that
            // CalculateStars stores.
            loader.seasonConfiguration.CalculateStars();
            loader.seasonConfiguration.CheckSeasonLock();
            break;
        }
    }
}
