/*
 * Gathers the scene references that ButtonsPC and GameplayOptions reach through this shared
 * loader, then fills the options labels.
 */
using UnityEngine;

public class ButtonsLoaderPC : MonoBehaviour {

	public GameControl gameControl;
	public PanelControl panelControl;
	public JukeboxPlayer jukebox;
	public ResultScreen resultScreen;
	public GameplayOptions options;
	public SurvivalResult survivalResult;

	void Start () {
		gameControl = (GameControl)FindObjectOfType (typeof(GameControl));
		panelControl = (PanelControl)FindObjectOfType (typeof(PanelControl));
		jukebox = (JukeboxPlayer)FindObjectOfType (typeof(JukeboxPlayer));
		resultScreen = (ResultScreen)FindObjectOfType (typeof(ResultScreen));
		options = GetComponent<GameplayOptions> ();

		// Outside survival mode, survivalResult stays unset.
		if (SurvivalGameData.GetIsPlayingSurvivalMode ()) {
			survivalResult = GameObject.Find ("Survival Control").GetComponent<SurvivalResult>();
		}

		options.LoadData ();
	}

}
