/*
 * Turns the first touch into at most one gesture per Read call. ReadInput records where the touch
 * began, where it is now and where it ended. Read then sends a tap or one of four swipe directions
 * to the delegate. A swipe fires early once the finger passes the upper threshold while still
 * pressed; overRange then swallows the later touch end so that the same swipe is not reported
 * twice. Both thresholds scale with the screen diagonal.
 */
using UnityEngine;

public class GameInput
{
	private Vector2 startSlidePosition;
	private Vector2 endSlidePosition;
	private Vector2 currentSlidePosition;
	private float minSwipeDistancePixels;
	private float maxSwipeDistancePixels = 5f;
	private bool buttonPressed;
	private bool overRange;

	private ProcessGestureDelegate m_GestureDelegate;

	public GameInput(ProcessGestureDelegate gestureDelegate)
	{
		this.m_GestureDelegate = gestureDelegate;

		// Both thresholds are percentages of the diagonal: 2 percent for a swipe and 5 percent,
		// the field's initial value, for an early swipe. On a 1920 by 1080 screen the diagonal is
		// about 2203, which gives about 44 and 110 pixels.
		float distance = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);

		this.minSwipeDistancePixels = (distance / 100f) * 2f;
		this.maxSwipeDistancePixels = (distance / 100f) * maxSwipeDistancePixels;
	}

	public void Read()
	{
		GestureType type = GestureType.none;

		ReadInput();

		float dragDistance = Vector2.Distance(currentSlidePosition, startSlidePosition);
		bool forceEndHoldingSlide = false;

		if (endSlidePosition != Vector2.zero)
		{
			if (overRange)
			{
				overRange = false;
			}
			else
			{
				forceEndHoldingSlide = true;
			}
		}

		bool isGesture = forceEndHoldingSlide || (dragDistance >= maxSwipeDistancePixels && buttonPressed);

		if (isGesture)
		{
			if (buttonPressed)
			{
				endSlidePosition = currentSlidePosition;
				buttonPressed = false;
				overRange = true;
			}

			float distance = Vector2.Distance(endSlidePosition, startSlidePosition);
			if (distance < minSwipeDistancePixels)
			{
				type = GestureType.Tap;
			}
			else
			{
				float angle = CalculateSwipeAngle();
				if (angle < 90)
				{
					type = GestureType.SwipeRight;
				}
				else if (angle < 180)
				{
					type = GestureType.SwipeDown;
				}
				else if (angle < 270)
				{
					type = GestureType.SwipeLeft;
				}
				else
				{
					type = GestureType.SwipeUp;
				}
			}
		}

		// Clearing these on every call means each touch end is seen by only one Read.
		endSlidePosition = Vector2.zero;
		currentSlidePosition = Vector2.zero;

		if (type != GestureType.none)
		{
			m_GestureDelegate(type);
		}
	}

	public void ResetValues()
	{
		buttonPressed = false;
		overRange = false;
	}

	#region private functions

	private void ReadInput()
	{
		ReadInputForDevices();
	}

	private void ReadInputForDevices()
	{
		if (Input.touchCount < 1)
		{
			return;
		}

		Touch t = Input.touches[0];

		if (t.phase == TouchPhase.Began)
		{
			startSlidePosition = t.position;
			buttonPressed = true;
		}

		if (buttonPressed)
		{
			currentSlidePosition = t.position;
		}

		if (t.phase == TouchPhase.Ended)
		{
			endSlidePosition = t.position;
			buttonPressed = false;
		}
	}

	private float CalculateSwipeAngle()
	{
		float angle;

		float deltaY = endSlidePosition.y - startSlidePosition.y;
		float deltaX = endSlidePosition.x - startSlidePosition.x;
		// Atan2(x, y) measures clockwise from straight up. Subtracting 45 and wrapping puts each
		// direction in its own 90 degree band. A swipe right gives 90, shifted to 45, so
		// SwipeRight. Straight down gives 180, shifted to 135, so SwipeDown. Straight up gives 0,
		// which wraps to 315, so SwipeUp.
		angle = Mathf.Rad2Deg * Mathf.Atan2(deltaX, deltaY);

		angle = 360 + angle - 45;
		angle = angle % 360;

		return angle;
	}

	#endregion
}
