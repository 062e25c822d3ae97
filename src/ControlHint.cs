/*
 * Plays a looping cursor hint on the first level outside survival mode by chaining NGUI tweens.
 * Alpha, rotation and scale fade the cursor in, and the rotation's finish starts the position
 * slide. The slide's finish reverses everything, and ResetDelay then restarts the cycle.
 * playingFoward gates PlayPosition, so a finish callback during the reverse phase does not restart
 * the slide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControlHint : MonoBehaviour {

	private TweenAlpha cursorTweenAlpha;
	private TweenRotation cursorTweenRotation;
	private TweenScale cursorTweenScale;
	private TweenPosition cursorTweenPosition;

	private PanelControl panelControl;
	private UIPanel hintPanel;

	private bool playingFoward;

	public GameObject HintPrefab;

	// Use this for initialization
	void Awake () {

		if (Application.loadedLevelName == "Season_0_Level_0" && !SurvivalGameData.GetIsPlayingSurvivalMode ()) {
			GameObject hintControllerPrefab = Instantiate(HintPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			hintControllerPrefab.name = "Panel - Hint";
			hintControllerPrefab.transform.parent = GameObject.Find("UI Root").transform;
			hintControllerPrefab.transform.localScale = new Vector3(1f,1f,1f);
			hintControllerPrefab.transform.localPosition = Vector3.zero;

			cursorTweenAlpha = hintControllerPrefab.transform.Find("Sprite - Cursor").GetComponent<TweenAlpha>();
			cursorTweenRotation = cursorTweenAlpha.gameObject.GetComponent<TweenRotation>();
			cursorTweenScale = cursorTweenAlpha.gameObject.GetComponent<TweenScale>();
			cursorTweenPosition = cursorTweenAlpha.gameObject.GetComponent<TweenPosition>();

			cursorTweenRotation.AddOnFinished (new EventDelegate(PlayPosition));
			// Added before the two PlayReverse callbacks below, so PlayAlphaReversely sets their
			// delay before they start.
			cursorTweenPosition.AddOnFinished (new EventDelegate(PlayAlphaReversely));
			
			// Rotation and scale run backwards alongside the alpha fade-out.
			cursorTweenPosition.AddOnFinished (new EventDelegate(cursorTweenRotation.PlayReverse));
			cursorTweenPosition.AddOnFinished (new EventDelegate(cursorTweenScale.PlayReverse));

			panelControl = GetComponent<PanelControl>();
			hintPanel = cursorTweenAlpha.gameObject.transform.parent.GetComponent<UIPanel>();
		}
	}

	// Use this for initialization
	void Start () {	

		if (Application.loadedLevelName == "Season_0_Level_0" && !SurvivalGameData.GetIsPlayingSurvivalMode ()) {
			playingFoward = true;
			
			cursorTweenAlpha.PlayForward();
			cursorTweenRotation.PlayForward();
			cursorTweenScale.PlayForward();
		}
	}

	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "Season_0_Level_0" && !SurvivalGameData.GetIsPlayingSurvivalMode ()) {
			// Hides the hint every frame while the result panel is shown.
			if(panelControl.GetResultPanelOn() == true){
				hintPanel.alpha = 0f;
			}
		}
	}

	void PlayPosition(){
		if (playingFoward) {
			cursorTweenPosition.ResetToBeginning();
			
			StartCoroutine(PositionDelay());
		}
	}

	void PlayAlphaReversely(){
		playingFoward = false;

		// Rotation and scale start reversing 0.2 s after the fade-out begins.
		cursorTweenRotation.delay = 0.2f;
		cursorTweenScale.delay = 0.2f;

		cursorTweenAlpha.PlayReverse();
		
		StartCoroutine(ResetDelay());
	}

	IEnumerator PositionDelay()
	{
		//Wait for the specified delay time before continuing.
		yield return new WaitForSeconds(0.1f);

		//Do the action after the delay time has finished.
		cursorTweenPosition.PlayForward();
	}

	IEnumerator ResetDelay()
	{
		//Wait for the specified delay time before continuing.
		yield return new WaitForSeconds(2f);

		//Do the action after the delay time has finished.
		playingFoward = true;
		// Snaps the cursor back to the slide's start. The 1.2 s delay lets rotation and scale
		// begin after the fade-in is underway.
		cursorTweenAlpha.gameObject.transform.localPosition = cursorTweenPosition.from;
		cursorTweenRotation.delay = 1.2f;
		cursorTweenScale.delay = 1.2f;

		cursorTweenAlpha.PlayForward();
		cursorTweenRotation.PlayForward();
		cursorTweenScale.PlayForward();
	}
}
