/*
 * Defines one BreakLooseAnimation subclass per player clip. Each pairs a clip name and playback
 * speed with a condition read from BreakLoosePlayer and a way to start the clip. PlayerAnimator
 * checks them in priority order and plays the first whose SatisfiesCondition is true. Classes
 * reporting IsRelative take their speed from GetRelativeSpeed. A GetCount above zero means the
 * clip exists as numbered variants such as "Jump 1" and "Jump 2", and one is chosen at random when
 * played. Classes that do not override DoPlay rely on the base class to start them.
 */
using Core;
using UnityEngine;
using System;
using Subsystems.Roads;
using Core.LocalizationSubsystem;

/// <summary>
/// Plays the running attack while the player is attacking, with a short 0.175 second fade so the
/// strike shows almost at once.
/// </summary>
public class AttackAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.65f;
	}

	public override string GetName()
	{
		return "Running Attack";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsAttacking();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName(), 0.175f);
	}
}

/// <summary>
/// Generic death with two numbered variants. It needs both a recorded collision and a running dying
/// timer.
/// </summary>
public class DeathAnimation : BreakLooseAnimation
{
	public override int GetCount()
	{
		return 2;
	}

	public override float GetSpeed()
	{
		return 0.75f;
	}

	public override string GetName()
	{
		return "Death";
	}

	public override void DoPlay(Animation animationAPI)
	{
		string animationName = GetName();
		if (GetCount() > 0)
		{
			// Integer Random.Range excludes its upper bound. With a count of 2 the index is
			// therefore 1 or 2, and the clip is "Death 1" or "Death 2".
			string animationIndex = UnityEngine.Random.Range(1, GetCount() + 1).ToString();
			animationName = GetName() + " " + animationIndex;
		}
		animationAPI.CrossFade(animationName);
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		CollisionType lastColl = player.GetLastCollision();
		// With no recorded collision this returns false, even while the dying timer runs.
		if (lastColl == CollisionType.None)
		{
			return false;
		}

		return player.IsDying();
	}
}

/// <summary>
/// Left-side death, matching only while dying after a collision recorded as Left.
/// </summary>
public class DeathLSideAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.75f;
	}

	public override string GetName()
	{
		return "Death L Side";
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		CollisionType lastColl = player.GetLastCollision();
		if (lastColl == CollisionType.None)
		{
			return false;
		}

		return player.IsDying() && lastColl == CollisionType.Left;
	}
}

/// <summary>
/// Right-side death, matching only while dying after a collision recorded as Right.
/// </summary>
public class DeathRSideAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.75f;
	}

	public override string GetName()
	{
		return "Death R Side";
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		CollisionType lastColl = player.GetLastCollision();
		if (lastColl == CollisionType.None)
		{
			return false;
		}

		return player.IsDying() && lastColl == CollisionType.Right;
	}
}

public class DeathZombieAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.75f;
	}

	public override string GetName()
	{
		return "Death Zombie";
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return false;
	}
}

/// <summary>
/// Falling clip at 0.3 speed. It has no DoPlay override, so the base class starts it.
/// </summary>
public class FallAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.3f;
	}

	public override string GetName()
	{
		return "Fall";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsFalling();
	}
}

/// <summary>
/// Rage attack whose speed comes from GetRelativeSpeed with bounds 0.8 and 1.
/// </summary>
public class FuryAttackAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.8f, 1);
	}

	public override string GetName()
	{
		return "Rage Attack";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		// Fury combined with pistols does not match here, so selection falls through to later
		// entries such as PistolsAnimation.
		return player.WithFuryAttack() && !player.WithPistols();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}
}

/// <summary>
/// Reuses the Fall clip during a jet-boot or super jump once vertical speed is at or below 1.
/// </summary>
public class GoingDownWithBootsAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.3f;
	}

	public override string GetName()
	{
		return "Fall";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		// GoingUpWithBootsAnimation tests the opposite side of the same threshold of 1. During
		// such jumps exactly one of the two matches: for example, Vy 3 gives the going-up clip and
		// Vy 0.5 gives Fall.
		return (player.IsJumpingWithJetboots() || player.IsSuperJumping()) && player.GetVy() <= 1;
	}
}

public class GoingUpWithBootsAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 1;
	}

	public override string GetName()
	{
		return "Jump 3";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return (player.IsJumpingWithJetboots() || player.IsSuperJumping()) && player.GetVy() > 1;
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}
}

/// <summary>
/// Damage run cycle that matches while the recovery timer runs, with speed bounds 0.7 and 1.
/// </summary>
public class InjuredAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.7f, 1);
	}

	public override string GetName()
	{
		return "Damage Run Cycle";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsInjured();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}
}

/// <summary>
/// Two numbered jump clips, one picked at random per play, with a 0.2 second fade and speed bounds
/// 1.1 and 1.2.
/// </summary>
public class JumpAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(1.1f, 1.2f);
	}

	public override int GetCount()
	{
		return 2;
	}

	public override string GetName()
	{
		return "Jump";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsJumping();
	}

	public override void DoPlay(Animation animationAPI)
	{
		string animationName = GetName();
		if (GetCount() > 0)
		{
			string animationIndex = UnityEngine.Random.Range(1, GetCount() + 1).ToString();
			animationName = GetName() + " " + animationIndex;
		}
		animationAPI.CrossFade(animationName, 0.2f);
	}
}

/// <summary>
/// Side jump with a quick 0.075 second fade. IsMovingToLeftVoid selects the separate void clip
/// instead.
/// </summary>
public class MovingLeftAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.5f, 1);
	}

	public override string GetName()
	{
		return "L Side Jump";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsMovingLeft();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName(), 0.075f);
	}
}

/// <summary>
/// Plays at a fixed 0.75 speed and uses the base DoPlay.
/// </summary>
public class MovingLeftVoidAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.75f;
	}

	public override string GetName()
	{
		return "L Side Jump into void";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsMovingToLeftVoid();
	}
}

public class MovingRightAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.5f, 1);
	}

	public override string GetName()
	{
		return "R Side Jump";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsMovingRight();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName(), 0.075f);
	}
}

public class MovingRightVoidAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 0.75f;
	}

	public override string GetName()
	{
		return "R Side Jump into void";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsMovingToRightVoid();
	}
}

/// <summary>
/// Run cycle while pistols are equipped, with speed bounds 0.9 and 1.1.
/// </summary>
public class PistolsAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.9f, 1.1f);
	}

	public override string GetName()
	{
		return "Dual Pistol Run Cycle";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.WithPistols();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName());
	}
}

/// <summary>
/// Two numbered bash clips chosen at random, with a 0.3 second fade and speed bounds 0.5 and 0.8.
/// </summary>
public class RageBashAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.5f, 0.8f);
	}

	public override int GetCount()
	{
		return 2;
	}

	public override string GetName()
	{
		return "Rage bash";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsRageBashing();
	}

	public override void DoPlay(Animation animationAPI)
	{
		string animationName = GetName();
		if (GetCount() > 0)
		{
			string animationIndex = UnityEngine.Random.Range(1, GetCount() + 1).ToString();
			animationName = GetName() + " " + animationIndex;
		}
		animationAPI.CrossFade(animationName, 0.3f);
	}
}

public class RollAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 1;
	}

	public override string GetName()
	{
		return "Dive roll";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsRolling();
	}
}


/// <summary>
/// Its condition is always true, so at the end of the priority list it catches every state no
/// earlier entry matched. The 0.75 second fade makes the return to running gradual.
/// </summary>
public class RunAnimation : BreakLooseAnimation
{
	public override bool IsRelative { get { return true; } }

	public override float GetSpeed()
	{
		return GetRelativeSpeed(0.9f, 1.1f);
	}

	public override string GetName()
	{
		return "Run Cycle";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return true;
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName(), 0.75f);
	}
}

/// <summary>
/// Uses the same clip name as PistolsAnimation. PlayerAnimator compares entries by name, so while
/// the clip is playing, moving between the two neither restarts it nor changes the current entry.
/// </summary>
public class ShootingAnimation : BreakLooseAnimation
{
	public override float GetSpeed()
	{
		return 1f;
	}

	public override string GetName()
	{
		return "Dual Pistol Run Cycle";
	}

	public override bool SatisfiesCondition(BreakLoosePlayer player)
	{
		return player.IsShooting();
	}

	public override void DoPlay(Animation animationAPI)
	{
		animationAPI.CrossFade(GetName(), 0.3f);
	}
}
