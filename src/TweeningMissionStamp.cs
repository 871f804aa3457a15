/*
 * Shrinks a stamp to zero scale over 0.3 seconds with TweenScale, and ResetPosition brings it back
 * to full scale.
 */
using UnityEngine;

	public class TweeningMissionStamp : MonoBehaviour
	{
		const float STAMP_TWEEN_DURATION = 0.3f;

		void Awake()
		{

		}

		public void ResetPosition()
		{
			transform.localScale = new Vector3(1, 1, 1);
		}

		public void TweenToRankStamp(GameObject rankStamp)
		{
			TweenScale tweenScale = TweenScale.Begin(gameObject, STAMP_TWEEN_DURATION, Vector3.zero);
			EventDelegate onFinishedDelegate = new EventDelegate();
			// The finish handler is bound by the method name, so renaming Hide breaks the
			// callback.
			onFinishedDelegate.Set(this, "Hide");
			tweenScale.onFinished.Add(onFinishedDelegate);
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
		}

	}
