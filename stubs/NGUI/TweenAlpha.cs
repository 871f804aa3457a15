// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget or panel on its object (or below it).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect target
	{
		get
		{
			UIRect rect = GetComponent<UIRect>();
			if (rect == null) rect = GetComponentInChildren<UIRect>();
			return rect;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIRect rect = target;
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		UIRect rect = comp.target;
		comp.from = rect != null ? rect.alpha : 1f;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
