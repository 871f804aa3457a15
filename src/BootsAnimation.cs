/*
 * Jet-boots run cycle. It is chosen while the player has the skyrunner, crossfades to its named
 * clip, and plays at 1.0 to 1.2 speed depending on run speed.
 */
using Core;
using UnityEngine;

public class BootsAnimation : BreakLooseAnimation
{
	public override bool  IsRelative
    {
        get
        {
            return true;
        }
    }
	
	public override float GetSpeed()
	{
		return GetRelativeSpeed(1.0f, 1.2f);
	}

	public override string GetName()
	{
		return "Jetboots Run Cycle";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.WithSkyrunner();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}
}
