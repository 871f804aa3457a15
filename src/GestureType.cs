/// <summary>
/// Input gestures: none, a tap, or a swipe in one of four directions.
/// </summary>
public enum GestureType
{
    none = 0,
    Tap = 1,
    SwipeRight = 2,
    SwipeUp = 3,
    SwipeLeft = 4,
    SwipeDown = 5
}
