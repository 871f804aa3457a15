// Stand-in for NGUI's UIPlayTween: plays the tweens on a target object (on click, or when Play is called) and acts when they have all finished.
using System;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

	[NonSerialized] int mActive = 0;
	[NonSerialized] bool mForward = true;

	public void OnClick()
	{
		if (enabled) Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			go.SetActive(true);
		}
		mForward = forward;
		UITweener[] tweens = go.GetComponents<UITweener>();
		mActive = 0;
		foreach (UITweener tw in tweens)
		{
			++mActive;
			EventDelegate finished = new EventDelegate(OnFinished);
			if (!tw.onFinished.Contains(finished)) tw.onFinished.Add(finished);
			tw.Play(forward);
		}
	}

	// Runs once per finished tween; after the last one it may hide the target.
	void OnFinished()
	{
		UITweener.current.RemoveOnFinished(new EventDelegate(OnFinished));
		if (--mActive != 0) return;
		if ((disableWhenFinished == DisableCondition.DisableAfterForward && mForward) ||
			(disableWhenFinished == DisableCondition.DisableAfterReverse && !mForward))
		{
			(tweenTarget == null ? gameObject : tweenTarget).SetActive(false);
		}
	}
}
