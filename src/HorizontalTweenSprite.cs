/*
 * Moves the object left by its sprite's width and fades it in over half a second with an NGUI
 * TweenAlpha, then runs the caller's callback. The shift is instant and the tween animates only
 * alpha from 0 to 1, so the object stays at the shifted position. DidNotTweenYet reports the flag
 * that TweenRight sets and Reset clears.
 */
using UnityEngine;

public class HorizontalTweenSprite : MonoBehaviour
{
	private const float TWEEN_DURATION = 0.5f;

	/// <summary>
	/// One sprite width along x, measured once in Awake, so later width changes are not picked up.
	/// </summary>
	private Vector3 dx;

    public UITweener.Method method;
    
	private OnTweenFinished onTweenFinished;
    public delegate void OnTweenFinished();
	
	private bool appearedViaTween;

	private void Awake()
	{
		CalculateDxBasedOnSpriteWidth();
	}

	private void CalculateDxBasedOnSpriteWidth()
	{
		int dxInt = gameObject.GetComponent<UISprite>().width;
		dx = new Vector3(dxInt, 0, 0);
	}

	public void ShiftLeft()
	{
		// Each call moves the object one more width; calling it twice shifts two widths.
		gameObject.transform.localPosition -= dx;
	}
	
	public void Reset()
	{
		appearedViaTween = false;
	}

	public bool DidNotTweenYet()
	{
		return !appearedViaTween;
	}

	public void ShiftLeftAndTweenRight(OnTweenFinished onTweenFinished)
	{
		ShiftLeft();
		TweenRight(onTweenFinished);
	}

	public void TweenRight(OnTweenFinished onTweenFinished)
	{

		this.onTweenFinished = onTweenFinished;
		appearedViaTween = true;
		Tween();

	}

	private void Tween()
	{

        TweenAlpha twa = TweenAlpha.Begin (gameObject, TWEEN_DURATION, 1.0f);
        twa.from = 0.0f;
        twa.to = 1.0f;

		
		EventDelegate end = new EventDelegate();
        end.Set(this, "EndTween");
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
