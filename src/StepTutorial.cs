/*
 * Road trigger that, when a collider enters it, sets the next tutorial action and marks it
 * readable, or ends the tutorial when its action is Finished. Drop removes it only once the
 * player's z has passed it, unless forced.
 */
using UnityEngine;
using Subsystems.Roads;
using Core;

[RequireComponent (typeof(BoxCollider))]
public class StepTutorial : RoadObject {

	public TutorialAction tutorialAction;

	public void Init( int track, float y, float zPos, TutorialAction action )
	{
        Init("tutorial", track, y, zPos);
        tutorialAction = action;
	}

	public override bool Drop( bool force = false )
	{
		if ( force || transform.position.z < Game.GetGame().player.GetZ() ) {
			base.Drop(false);
			return true;
		}
		return false;
	}

	void OnTriggerEnter( Collider other )
	{
		if ( tutorialAction == TutorialAction.Finished ) {
			Game.GetGame().guiController.ShowAnimationByTutorialAction(tutorialAction);
			Tutorial.Finished();
		} else {
			Tutorial.SetTutorialAction(tutorialAction);
			Tutorial.SetCanRead(true);	
		}
	}
}
