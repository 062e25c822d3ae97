/*
 * Gathers the main menu's controllers into one object, so each script reaches its siblings through
 * a single GetComponent. Most are components on the same GameObject; survivalControl and jukebox
 * are searched scene-wide.
 */
using UnityEngine;

public class ScriptLoaderMM : MonoBehaviour
{
    public MenuControl menuControl;
    public PanelControlMM panelControl;
    public OptionsControl optionsControl;
    public MarketControl marketControl;
    public GameModeControl gameModeControl;
    public SurvivalFacebookControl facebookControl;
    public SurvivalControl survivalControl;
    public SeasonConfiguration seasonConfiguration;
    public AdvertisementControl adsControl;
    public LevelControl levelControl;
    public SurvivalPanelControl survivalPanelControl;
    public JukeboxPlayer jukebox;

    void Awake()
    {
        // These are filled in Awake so that other scripts' Start methods, which run after every
        // Awake in the scene, see them set.
        menuControl = GetComponent<MenuControl>();
        facebookControl = GetComponent<SurvivalFacebookControl>();
        survivalControl = (SurvivalControl)FindObjectOfType(typeof(SurvivalControl));
        panelControl = GetComponent<PanelControlMM>();
        optionsControl = GetComponent<OptionsControl>();
        marketControl = GetComponent<MarketControl>();
        gameModeControl = GetComponent<GameModeControl>();
        adsControl = GetComponent<AdvertisementControl>();
        seasonConfiguration = GetComponent<SeasonConfiguration>();
        levelControl = GetComponent<LevelControl>();
        survivalPanelControl = GetComponent<SurvivalPanelControl>();
    }

    void Start()
    {
        // jukebox is only found in Start, so it is still null during other scripts' Awake.
        jukebox = (JukeboxPlayer)FindObjectOfType(typeof(JukeboxPlayer));
    }
}
