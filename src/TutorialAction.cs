/// <summary>
/// Tutorial steps numbered 0 through Finished at 9, plus None at 10.
/// </summary>
public enum TutorialAction
{
    TutorialStart = 0,
    SwipeLeft = 1,
    SwipeRight = 2,
    Down = 3,
    Up = 4,
    TapToAttack = 5,
	FirstTapToShoot = 6,
	SecondTapToShoot = 7,
	ActivateFuryAttack = 8,
	Finished = 9,
	None = 10
}
