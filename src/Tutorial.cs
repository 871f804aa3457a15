/*
 * Holds the tutorial's global state: whether it is active, whether a prompt can be read, and the
 * current step. Activate and Deactivate swap the game's gesture handler between the tutorial and
 * normal ones and persist the player config. SetTutorialAction advances the step and shows its
 * prompt, and CorrectGesture tells whether an input completes the current step. Reaching the
 * Finished step marks the tutorial done and deactivates it.
 */
using UnityEngine;

public static class Tutorial{

	static bool isActive;

	static TutorialAction tutorialAction;

	static bool canRead;

	/// <summary>
	/// This only clears isActive; canRead and the current step keep their values until the next
	/// Activate or Deactivate.
	/// </summary>
	public static void Init(){
		isActive = false;
	}

	public static void Activate(){
		//Give an instant rage
		if(BaseData.inventory.GetInstantRages() == 0){
			BaseData.inventory.CreditInstantRage(1);
		}

		isActive = true;
		canRead = false;
		tutorialAction = TutorialAction.None;
		// From here on, gestures go to the tutorial handler instead of the normal one.
		Game.GetGame().gameInput = new GameInput(new ProcessGestureDelegate(Game.GetGame().OnGestureTutorial));
		BaseData.playerConfig.TutorialFinished = false;
		BaseData.playerConfig.InTutorial = true;
		BaseData.playerConfig.Save();
	}//Activate

	public static void Deactivate(){
		isActive = false;
		canRead = false;
		tutorialAction = TutorialAction.None;
		// The normal gesture handler is restored. Save persists InTutorial, and also any
		// TutorialFinished value set just before.
		Game.GetGame().gameInput = new GameInput(new ProcessGestureDelegate(Game.GetGame().OnGesture));

		BaseData.playerConfig.InTutorial = false;
		BaseData.playerConfig.Save();
	}//Deactivate

	public static bool IsActive(){
		return isActive;
	}//IsActive

	public static bool IsFinished(){
		return BaseData.playerConfig.TutorialFinished;
	}//IsFinished

	public static void Finished(){
		Game.GetGame().guiController.inGamePanel.pauseButton.SetActive(true);
		// The flag is set before Deactivate so that Deactivate's Save persists it.
		BaseData.playerConfig.TutorialFinished = true;
		Deactivate();
	}//Finished

	public static void SetCanRead(bool can){
		canRead = can;
	}//SetCanRead

	public static bool CanRead(){
		return canRead;
	}//CanRead

	public static void SetTutorialAction(TutorialAction ta){
		tutorialAction = ta;

		switch(ta){
		case TutorialAction.TutorialStart:
			// Only the start prompt has a 2.8 s duration. The other steps pass 0.0 together with a
			// second sound name.
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("StartingTutorial"), 2.8f, "mike_Hello", null);
			break;
		case TutorialAction.SwipeLeft:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("SwipeLeft"), 0.0f, "mike_Hey", "mike_Ok");
			break;
		case TutorialAction.SwipeRight:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("SwipeRight"), 0.0f, "mike_Hey", "mike_Cool");
			break;
		case TutorialAction.Down:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("SwipeDown"), 0.0f, "mike_Hello", "mike_Yes");
			break;
		case TutorialAction.Up:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("SwipeUp"), 0.0f, "mike_Hey", "mike_OhYeah");
			break;
		case TutorialAction.TapToAttack:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("TapToAttack"), 0.0f, "mike_Attack", "mike_Yeah");
			break;
		case TutorialAction.FirstTapToShoot:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("TapToShoot"), 0.0f, "mike_Fire", null);
			break;
		case TutorialAction.SecondTapToShoot:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("ShootAgain"), 0.0f, "mike_Fire", "mike_Yes");
			break;
		case TutorialAction.ActivateFuryAttack:
			Game.GetGame().notifications.Show("icon_Mike", Localization.Get("ActivateFuryAttack"), 0.0f, "mike_LetsMove", "mike_GOGOGO");
			break;
		case TutorialAction.Finished:
			Finished();
			break;
		}
	}//SetTutorialAction

	public static TutorialAction GetTutorialAction(){
		return tutorialAction;
	}

	public static bool CorrectGesture(GestureType gesture, Core.BreakLoosePlayer player){
		bool ret = false;
		switch(tutorialAction){
		// The start step accepts any gesture. All three tap steps accept only a tap.
		case TutorialAction.TutorialStart:
			ret = true;
			break;
		case TutorialAction.SwipeLeft:
			if(gesture == GestureType.SwipeLeft)
				ret = true;
			break;
		case TutorialAction.SwipeRight:
			if(gesture == GestureType.SwipeRight)
				ret = true;
			break;
		case TutorialAction.Down:
			if(gesture == GestureType.SwipeDown)
				ret = true;
			break;
		case TutorialAction.Up:
			if(gesture == GestureType.SwipeUp)
				ret = true;
			break;
		case TutorialAction.TapToAttack:
		case TutorialAction.FirstTapToShoot:
		case TutorialAction.SecondTapToShoot:
			if(gesture == GestureType.Tap)
				ret = true;
			break;
		case TutorialAction.ActivateFuryAttack:
			// The fury step ignores the gesture and succeeds once the player's fury attack is
			// active. None, Finished and any unlisted step return false.
			if(player.GetPowerups().WithFuryAttack())
				ret = true;
			break;
		}

		return ret;
	}
}
