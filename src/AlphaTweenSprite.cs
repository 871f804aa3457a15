/*
 * Fades the object's alpha in or out over half a second with an NGUI TweenAlpha and then runs the
 * caller's callback. TweenIn and TweenOut store the callback and set the flag that DidNotTweenYet
 * reports until Reset clears it. EndTween is hooked to the tween's onFinished by method name and
 * fires the stored callback.
 */
using UnityEngine;

public class AlphaTweenSprite : MonoBehaviour
{
	private const float TWEEN_DURATION = 0.5f;

    public delegate void OnTweenFinished();
	private OnTweenFinished onTweenFinished;
    private bool appearedViaTween;
	
    public void Reset()
	{
		appearedViaTween = false;
	}

	public bool DidNotTweenYet()
	{
		return !appearedViaTween;
	}

	public void TweenIn(OnTweenFinished onTweenFinished)
	{
		this.onTweenFinished = onTweenFinished;
		appearedViaTween = true;
		// Fades in from 0 to 1 over the half second.
		Tween(0, 1);
	}


    public void TweenOut(OnTweenFinished onTweenFinished)
    {
        this.onTweenFinished = onTweenFinished;
        appearedViaTween = true;
        Tween(1, 0);
    }

    private void Tween(int from = 1, int to = 1)
	{
        TweenAlpha twa = TweenAlpha.Begin(gameObject, TWEEN_DURATION, 1.0f);
        twa.from = from;
        twa.to = to;
		
		EventDelegate end = new EventDelegate();
        end.Set(this, "EndTween");
        // Clearing first keeps a tweener that is reused on the same object from collecting one
        // more EndTween handler per call.
        twa.onFinished.Clear();
        twa.onFinished.Add(end);
	}

	public void EndTween()
	{
		if (onTweenFinished != null)
		{
			onTweenFinished();
		}
	}
	
}
