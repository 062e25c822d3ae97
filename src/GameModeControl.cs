/*
 * Animates the classic and survival mode buttons and their labels in and out with NGUI position
 * and alpha tweens. Awake finds the four objects by scene name and gives every tween the same
 * 0.5-second duration, so it must run before either show or hide call. DisplayGameOptions plays
 * all eight tweens forward, with the labels trailing the buttons. HideGameOptions plays them in
 * reverse with no delay.
 */
using UnityEngine;

public class GameModeControl : MonoBehaviour {
	private TweenPosition classic_TweenPos;
	private TweenPosition classicLabel_TweenPos;
	private TweenPosition survival_TweenPos;
	private TweenPosition survivalLabel_TweenPos;

	private TweenAlpha classic_TweenAlpha;
	private TweenAlpha classicLabel_TweenAlpha;
	private TweenAlpha survival_TweenAlpha;
	private TweenAlpha survivalLabel_TweenAlpha;

	/// <summary>
	/// Buttons start after this delay and labels wait 0.5 s more. For example, the labels start at
	/// 0.7 + 0.5 = 1.2 s, just as the 0.5 s button tweens that began at 0.7 s end.
	/// </summary>
	private float delay = 0.7f;
	private float duration = 0.5f;

	void Awake() {
		classic_TweenPos = GameObject.Find("Button - Classic Mode").GetComponent<TweenPosition>();
		classicLabel_TweenPos = GameObject.Find("Label - Classic Mode").GetComponent<TweenPosition>();
		// Alpha tweens come from the same objects as the position tweens, so each object needs
		// both components or the duration assignments below throw.
		classic_TweenAlpha = classic_TweenPos.gameObject.GetComponent<TweenAlpha>();
		classicLabel_TweenAlpha = classicLabel_TweenPos.gameObject.GetComponent<TweenAlpha>();
		survival_TweenPos = GameObject.Find("Button - Survival Mode").GetComponent<TweenPosition>();
		survivalLabel_TweenPos = GameObject.Find("Label - Survival Mode").GetComponent<TweenPosition>();
		survival_TweenAlpha = survival_TweenPos.gameObject.GetComponent<TweenAlpha>();
		survivalLabel_TweenAlpha = survivalLabel_TweenPos.gameObject.GetComponent<TweenAlpha>();

		classic_TweenPos.duration = duration;
		classicLabel_TweenPos.duration = duration;
		classic_TweenAlpha.duration = duration;
		classicLabel_TweenAlpha.duration = duration;

		survival_TweenPos.duration = duration;
		survivalLabel_TweenPos.duration = duration;
		survival_TweenAlpha.duration = duration;
		survivalLabel_TweenAlpha.duration = duration;
	}

	public void DisplayGameOptions() {
		classic_TweenPos.delay = delay;
		classicLabel_TweenPos.delay = delay+0.5f;
		classic_TweenAlpha.delay = delay;
		classicLabel_TweenAlpha.delay = delay+0.5f;
		classic_TweenPos.PlayForward();
		classicLabel_TweenPos.PlayForward();
		classic_TweenAlpha.PlayForward();
		classicLabel_TweenAlpha.PlayForward();

		survival_TweenPos.delay = delay;
		survivalLabel_TweenPos.delay = delay+0.5f;
		survival_TweenAlpha.delay = delay;
		survivalLabel_TweenAlpha.delay = delay+0.5f;
		survival_TweenPos.PlayForward();
		survivalLabel_TweenPos.PlayForward();
		survival_TweenAlpha.PlayForward();
		survivalLabel_TweenAlpha.PlayForward();
	}

	public void HideGameOptions() {
		// Delays are cleared first so hiding starts at once instead of reusing the delays set by
		// DisplayGameOptions.
		classic_TweenPos.delay = 0;
		classicLabel_TweenPos.delay = 0;
		classic_TweenAlpha.delay = 0;
		classicLabel_TweenAlpha.delay = 0;
		classic_TweenPos.PlayReverse();
		classicLabel_TweenPos.PlayReverse();
		classic_TweenAlpha.PlayReverse();
		classicLabel_TweenAlpha.PlayReverse();

		survival_TweenPos.delay = 0;
		survivalLabel_TweenPos.delay = 0;
		survival_TweenAlpha.delay = 0;
		survivalLabel_TweenAlpha.delay = 0;
		survival_TweenPos.PlayReverse();
		survivalLabel_TweenPos.PlayReverse();
		survival_TweenAlpha.PlayReverse();
		survivalLabel_TweenAlpha.PlayReverse();
	}

}
