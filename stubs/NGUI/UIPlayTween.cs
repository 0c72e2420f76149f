// Stand-in for NGUI 3.x: UIPlayTween (plays the tweens of a target object and reports when all finished).
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	// The object whose tweens play; this object when null.
	public GameObject tweenTarget;
	public bool includeChildren = false;
	public bool resetOnPlay = false;
	public bool resetIfDisabled = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	readonly List<UITweener> mPlaying = new List<UITweener>();
	GameObject mTarget;
	bool mForward = true;

	// Plays every tween on the target (and its children when includeChildren). An inactive target
	// is activated first for EnableThenPlay, else nothing plays. When every tween has finished,
	// the target is deactivated if disableWhenFinished matches the direction, then onFinished runs.
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			go.SetActive(true);
			if (!go.activeInHierarchy) return;
		}

		foreach (UITweener old in mPlaying)
			if (old != null) EventDelegate.Remove(old.onFinished, OnTweenFinished);
		mPlaying.Clear();
		mTarget = go;
		mForward = forward;

		UITweener[] tweens = includeChildren
			? go.GetComponentsInChildren<UITweener>(true)
			: go.GetComponents<UITweener>();

		foreach (UITweener tw in tweens)
		{
			if (!tw.gameObject.activeInHierarchy)
			{
				if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) continue;
				tw.gameObject.SetActive(true);
				if (!tw.gameObject.activeInHierarchy) continue;
			}
			bool wasEnabled = tw.enabled;
			tw.Play(forward);
			if (resetOnPlay || (resetIfDisabled && !wasEnabled)) tw.ResetToBeginning();
			mPlaying.Add(tw);
			EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
		}

		if (mPlaying.Count == 0) Finish();
	}

	void OnTweenFinished()
	{
		mPlaying.RemoveAll(tw => tw == null || !tw.enabled); // a finished tween has turned itself off
		if (mPlaying.Count == 0) Finish();
	}

	void Finish()
	{
		int dir = mForward ? 1 : -1;
		if (mTarget != null && disableWhenFinished != DisableCondition.DoNotDisable && (int)disableWhenFinished == dir)
			mTarget.SetActive(false);
		EventDelegate.Execute(onFinished);
	}
}
