// Replacement for NGUI's tweens and event delegates, written from the game's calls. A play runs
// from the current factor to 1 (forward) or 0 (reverse), starts after `delay` and takes
// `duration` seconds of game time for the whole way; when it reaches its end the tween stops and
// every callback added with AddOnFinished runs.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback ();
	Callback callback;
	MonoBehaviour target;
	string methodName;

	public EventDelegate () { }
	public EventDelegate (Callback call) { callback = call; }

	// Calls the named method, private ones too, on the target.
	public void Set (MonoBehaviour target, string methodName) {
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute () {
		if (callback != null) callback();
		else if (target != null) Engine.Call(target, methodName);
	}
}

public abstract class UITweener : MonoBehaviour {
	public float delay;
	public float duration = 1f;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float direction = 1f;
	float startTime;

	protected UITweener () { enabled = false; }

	public void PlayForward () { Play(1f); }
	public void PlayReverse () { Play(-1f); }

	void Play (float direction) {
		this.direction = direction;
		startTime = Time.time + delay;
		enabled = true;
	}

	public void ResetToBeginning () {
		tweenFactor = direction < 0 ? 1f : 0f;
		Sample(tweenFactor);
	}

	public void AddOnFinished (EventDelegate del) { onFinished.Add(del); }

	void Update () {
		if (Time.time + 1e-4f < startTime) return;
		tweenFactor = duration <= 0f ? (direction > 0 ? 1f : 0f) : Mathf.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample(tweenFactor);
		if ((direction > 0 && tweenFactor >= 1f) || (direction < 0 && tweenFactor <= 0f)) {
			enabled = false;
			foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
		}
	}

	protected abstract void Sample (float factor);

	public override string ToString () { return GetType().Name + " factor=" + tweenFactor.ToString("0.00") + " playing=" + enabled; }
}

// Applied to the UIWidget or the UIPanel on its object.
public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;
	protected override void Sample (float factor) {
		float value = from + (to - from) * factor;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = value;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.alpha = value;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample (float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	protected override void Sample (float factor) { transform.localEulerAngles = from + (to - from) * factor; }
}
