/*
 * Builds the player's rolling, running, damage and zombie-kill helpers around one shared
 * PowerUpEffects and hands them to player.Init. ResetWithConfig restores the same tuning values on
 * the existing helpers, so the two sets of numbers must be kept equal.
 */
using UnityEngine;

public class BreakLoosePlayerInitializer
{
	public static void Init(Core.BreakLoosePlayer player)
	{
		PowerUpEffects powerups = new PowerUpEffects();
		Roller roller = new Roller(player, 0.5f, 11f);
		// Arguments are a start speed of 14, a 5 second interval, a step of 0.2 per interval and a
		// cap of 22.
		ForwardRunner runner = new ForwardRunner(player, powerups,
			14f,
			5f,
			0.2f,
			22f);

		DamageTaker hp = new DamageTaker(powerups);
		ZombieKiller zk = new ZombieKiller(player, powerups);

		player.Init(powerups, roller, hp, zk, runner);
	}

	public static void ResetWithConfig(Roller roller, DamageTaker damageTaker, ZombieKiller zombieKiller, ForwardRunner forwardRunner)
	{
		roller.Reset(0.5f, 11f);
		damageTaker.Reset();
		zombieKiller.Reset();
		forwardRunner.Reset(14f,
			5f,
			0.2f,
			22f);
	}
}
