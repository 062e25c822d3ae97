/*
 * Restarts, stops and rewinds the credits using an NGUI label position tween and a scroll view
 * found by scene name in Awake.
 */
using UnityEngine;

public class CreditsConfiguration : MonoBehaviour {
	private TweenPosition creditsLabelTween;
	private UIScrollView creditsScrollView;

	void Awake() {
		creditsLabelTween = GameObject.Find("Label - Credit Label").GetComponent<TweenPosition>();
		creditsScrollView = GameObject.Find("Scroll View - Credits Label").GetComponent<UIScrollView>();
	}

	public void ActiveCreditsTween() {
		creditsLabelTween.ResetToBeginning();
		creditsLabelTween.PlayForward();
	}

	public void DisableCreditsTween() {
		creditsLabelTween.enabled = false;
	}
	
	public void ResetScrollView() {
		// Zeroes only the vertical clip offset and keeps the horizontal one.
		creditsScrollView.panel.clipOffset = new Vector2(creditsScrollView.panel.clipOffset.x, 0);
		creditsScrollView.transform.position = Vector3.zero;
	}
}
