/*
 * Tracks player health with two timers. A first hit starts a 4 second recovery window, during
 * which the player counts as injured. A second hit inside that window, or any deadly hit, starts a
 * 3 second dying timer, and its stop callback marks the player dead. While fury is active, hits
 * are absorbed, and a deadly one instead forces a jump and ends fury. Update must be called each
 * frame to advance both timers.
 */
using Subsystems.Roads;
using UnityEngine;

public class DamageTaker
{
	private const float SECONDS_TO_DIE_AFTER_DEADLY_HIT = 3f;

	private PowerUpEffects powerups;
	private Timer damageRecoveryTimer;
	private Timer deathAfterDeadlyHitTimer;
	private bool isAlive;
	private CollisionType lastCollision;

	public DamageTaker(PowerUpEffects powerups)
	{
		this.powerups = powerups;

		damageRecoveryTimer = new Timer(4f);
		deathAfterDeadlyHitTimer = new Timer(SECONDS_TO_DIE_AFTER_DEADLY_HIT);
		deathAfterDeadlyHitTimer.SetOnStop(Die);

		Reset();
	}

	public void Reset()
	{
		isAlive = true;
		lastCollision = CollisionType.None;
		damageRecoveryTimer.Reset();
		damageRecoveryTimer.SetDuration(4f);
		deathAfterDeadlyHitTimer.Reset();
	}

	public void Update(float deltaTime)
	{
		damageRecoveryTimer.Update(deltaTime);
		deathAfterDeadlyHitTimer.Update(deltaTime);
	}

	public bool IsInjured()
	{
		return damageRecoveryTimer.IsRunning();
	}

	public float GetInjuryPercentage()
	{
		return damageRecoveryTimer.GetTimeLeftInPercentage();
	}

	public void Hit(CollisionType collision)
	{
		// Under fury, a non-deadly hit is ignored completely and does not even update
		// lastCollision.
		if (powerups.WithFuryAttack())
		{
			if (collision == CollisionType.Deadly)
			{
				Game.GetGame().player.Jump(true);
				powerups.CancelFuryAttack();
			}
		}
		else
		{
			OnHit(collision);
		}
	}

	private void OnHit(CollisionType collision)
	{
		if (IsInjured() || collision == CollisionType.Deadly)
		{
			deathAfterDeadlyHitTimer.Start();
			InstanceEvents.PushEvent(InstanceEvents.playerDyingEvent.Setup());
		}
		else
		{
			damageRecoveryTimer.Start();
		}

		// Every hit that gets this far, whether injuring or lethal, resets the kill combo.
		Game.GetGame().player.zombieKiller.ResetCombo();
		lastCollision = collision;
	}

	public CollisionType GetLastCollision()
	{
		return lastCollision;
	}

	public void Die()
	{
		isAlive = false;
	}

	public bool IsDying()
	{
		return deathAfterDeadlyHitTimer.IsRunning();
	}

	public bool IsDead()
	{
		return !isAlive;
	}
}
