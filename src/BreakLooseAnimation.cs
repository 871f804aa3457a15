/*
 * Base class for player animation choices. Each subclass names a clip, says when it applies and
 * gives a play speed, and DoPlay and DoStop drive a Unity Animation with that clip name.
 * GetRelativeSpeed maps the player's forward speed without fury onto a speed range, for subclasses
 * whose speed follows the run.
 */
using Core;
using UnityEngine;

public abstract class BreakLooseAnimation
{
	public abstract float GetSpeed();

    public virtual bool IsRelative
    {
        get
        {
            return false;
        }
    }
	
	public virtual int GetCount()
	{
		return 0;
	}
	
	public abstract string GetName();
	
	public abstract bool SatisfiesCondition(BreakLoosePlayer player);

    public float GetRelativeSpeed(float startSpeed, float maxSpeed)
    {
        // With no game or no run in progress, the starting speed is returned unscaled.
        if(Game.GetGame() == null || Game.GetGame().GetRun() == null)
        {
            return startSpeed;
        }

        float vzWithoutFury = Game.GetGame().player.forwardRunner.GetVzWithoutFury();
        if (vzWithoutFury >= 22f)
        {
            return maxSpeed * (Game.GetGame().player.WithFuryAttack() ? Constants.FURY_SPEED_BOOST[1] : 1);
        }
        else
        {
            // Worked example for a 1.0 to 1.2 range at vz 18: relVel is 20, difference is 0.005,
            // and newSpeed is 1.1. Below 14, relVel goes negative and the speed drops under
            // startSpeed. With fury, the multiplier slides from FURY_SPEED_BOOST[0] at 14 toward
            // FURY_SPEED_BOOST[1] at 22, which matches the fast branch at the top.
            float relVel = (vzWithoutFury - 14) / 0.2f; //normalizando velocidade (14 => 0%, 22 => 100%)
            float diff_speed = 40; //diferença do aumento de velocidade
            float difference = (maxSpeed - startSpeed) / diff_speed; //diferença para somar na speed
            float newSpeed = startSpeed + (relVel * difference);
            if (Game.GetGame().player.WithFuryAttack())
            {
                float furyDifference = (Constants.FURY_SPEED_BOOST[0] - Constants.FURY_SPEED_BOOST[1]) / diff_speed;
                float furyCorrect = Constants.FURY_SPEED_BOOST[0] - (relVel * furyDifference);
                newSpeed = newSpeed * furyCorrect;
            }
            return (newSpeed);
        }
    }

	public virtual void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}

	public virtual void DoStop(Animation animationAPI)
	{
		animationAPI.Stop();
	}
}
