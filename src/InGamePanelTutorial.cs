/*
 * Tutorial hints. ShowAnimationByTutorialAction only activates the sprite for the given action and
 * never hides the others, so the previous hint stays up until DeactivateTutorialAnimation runs.
 * That method hides all eight sprites; InGamePanelController calls it in Init, and the Finished
 * step schedules it itself after two seconds. MessageByTutorialAction maps an action to fixed
 * English text, with an empty string for TutorialStart, Finished and any action not listed.
 */
using UnityEngine;

public class InGamePanelTutorial : MonoBehaviour
{
	
	public UISprite tutoSwipeLeft;
	public UISprite tutoSwipeRight;
	public UISprite tutoDown;
	public UISprite tutoUp;
	public UISprite tutoTap;
	public UISprite tutoFuryAttackRight;
	public UISprite tutoFuryAttackLeft;
	public UISprite tutoFinished;
	
	public void ShowAnimationByTutorialAction (TutorialAction tutorialAction)
	{
		switch (tutorialAction) {
		// TutorialStart shows no sprite.
		case TutorialAction.TutorialStart:			
			break;
			
		case TutorialAction.SwipeLeft:
			tutoSwipeLeft.gameObject.SetActive (true);
			break;
		case TutorialAction.SwipeRight:
			tutoSwipeRight.gameObject.SetActive (true);
			break;
		case TutorialAction.Down:
			tutoDown.gameObject.SetActive (true);
			break;
		case TutorialAction.Up:
			tutoUp.gameObject.SetActive (true);
			break;
		// The three tap actions share one sprite.
		case TutorialAction.TapToAttack:
		case TutorialAction.FirstTapToShoot:
		case TutorialAction.SecondTapToShoot:
			tutoTap.gameObject.SetActive (true);
			break;
		case TutorialAction.ActivateFuryAttack:
			// Both fury sprites are set explicitly, so only the current hand side's hint is
			// visible.
			if (BaseData.playerConfig.IsRightHand)
            {
				tutoFuryAttackRight.gameObject.SetActive(true);
				tutoFuryAttackLeft.gameObject.SetActive(false);
			}
			else
            {
				tutoFuryAttackRight.gameObject.SetActive(false);
				tutoFuryAttackLeft.gameObject.SetActive(true);
			}
			break;
		case TutorialAction.Finished:
			tutoFinished.gameObject.SetActive(true);
			// Invoke by name hides every hint two seconds after the finish sprite appears.
			Invoke("DeactivateTutorialAnimation", 2.0f);
			break;
		}

	}

	public string MessageByTutorialAction (TutorialAction tutorialAction)
	{
		// Actions without a case return this empty string.
		string message = string.Empty;
		switch (tutorialAction) {
		case TutorialAction.SwipeLeft:
			message = "Swipe Left";
			break;
		case TutorialAction.SwipeRight:
			message = "Swipe Right";
			break;
		case TutorialAction.Down:
			message = "Swipe Down to roll";
			break;
		case TutorialAction.Up:
			message = "Swipe Up to jump";
			break;
		case TutorialAction.FirstTapToShoot:
			message = "Tap to Shoot";
			break;
		case TutorialAction.SecondTapToShoot:
			message = "SHOOT!";
			break;
		case TutorialAction.TapToAttack:
			message = "Tap to Attack";
			break;
		case TutorialAction.ActivateFuryAttack:
			message = "Activate fury attack";
			break;
		}

		return message;

	}
	
	public void DeactivateTutorialAnimation()
	{
		tutoSwipeLeft.gameObject.SetActive(false);
		tutoSwipeRight.gameObject.SetActive(false);
		tutoDown.gameObject.SetActive(false);
		tutoUp.gameObject.SetActive(false);
		tutoTap.gameObject.SetActive(false);
		tutoFinished.gameObject.SetActive(false);
		tutoFuryAttackRight.gameObject.SetActive(false);
		tutoFuryAttackLeft.gameObject.SetActive(false);
	}


}
