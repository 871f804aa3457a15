/*
 * Keeps one reusable instance per event type in static fields, created by init, and passes each
 * pushed event to the main camera, the mission engine, particle effects on the player animator and
 * sound. Callers call Setup on the shared instance and hand the result to PushEvent. init must
 * therefore run before any push, and one object serves every occurrence of its event type.
 */
using UnityEngine;
using Core;

public static class InstanceEvents {

	/// <summary>
	/// These fields stay null until init runs, so a Setup call made earlier dereferences null.
	/// </summary>
	public static ScoreReachedEvent scoreReachedEvent			= null;
	public static PlayerCollisionEvent playerCollisionEvent		= null;
	public static PlayerOnSurfaceLandEvent playerOnSurfaceLandEvent	= null;
	public static PlayerJumpEvent playerJumpEvent				= null;
	public static PlayerRollBeginEvent playerRollBeginEvent		= null;
	public static PlayerRollEndEvent playerRollEndEvent			= null;
	public static CoinPickEvent coinPickEvent					= null;
	public static CoinSpentEvent coinSpentEvent					= null;
	public static PlayerShootingEndEvent playerShootingEndEvent	= null;
	public static PlayerShootingBeginEvent playerShootingBeginEvent	= null;
	public static PlayerDyingEvent playerDyingEvent				= null;
	public static PlayerComboEvent playerComboEvent				= null;
	public static PlayerAttackBeginEvent playerAttackBeginEvent	= null;
	public static PlayerAttackEndEvent playerAttackEndEvent		= null;
	public static RunInputBeginEvent runInputBeginEvent			= null;
	public static RunEndEvent runEndEvent						= null;
	public static DistanceTravelledEvent distanceTravelledEvent	= null;
	public static ZombieReactedOnPlayerApproach zombieReactedOnPlayerApproach	= null;
	public static ZombieKilledEvent zombieKilledEvent			= null;
	public static PlayerShotZombieEvent playerShotZombieEvent	= null;
	public static PowerupPickEvent powerupPickEvent				= null;
	public static FuryAttackBeginEvent furyAttackBeginEvent		= null;
	public static FuryAttackEndEvent furyAttackEndEvent			= null;
	public static PowerupDeactivatedEvent powerupDeactivatedEvent	= null;

	/// <summary>
	/// Each call allocates fresh instances; references taken earlier keep pointing at the old
	/// objects.
	/// </summary>
	public static void init() {
		scoreReachedEvent = new ScoreReachedEvent();
		playerCollisionEvent = new PlayerCollisionEvent();
		playerOnSurfaceLandEvent = new PlayerOnSurfaceLandEvent();
		playerJumpEvent = new PlayerJumpEvent();
		playerRollBeginEvent = new PlayerRollBeginEvent();
		playerRollEndEvent = new PlayerRollEndEvent();
		coinPickEvent = new CoinPickEvent();
		coinSpentEvent = new CoinSpentEvent();
		playerShootingEndEvent = new PlayerShootingEndEvent();
		playerShootingBeginEvent = new PlayerShootingBeginEvent();
		playerDyingEvent = new PlayerDyingEvent();
		playerComboEvent = new PlayerComboEvent();
		playerAttackBeginEvent = new PlayerAttackBeginEvent();
		playerAttackEndEvent = new PlayerAttackEndEvent();
		runInputBeginEvent = new RunInputBeginEvent();
		runEndEvent = new RunEndEvent();
		distanceTravelledEvent = new DistanceTravelledEvent();
		zombieReactedOnPlayerApproach = new ZombieReactedOnPlayerApproach();
		zombieKilledEvent = new ZombieKilledEvent();
		playerShotZombieEvent = new PlayerShotZombieEvent();
		powerupPickEvent = new PowerupPickEvent();
		furyAttackBeginEvent = new FuryAttackBeginEvent();
		furyAttackEndEvent = new FuryAttackEndEvent();
		powerupDeactivatedEvent = new PowerupDeactivatedEvent();
	}

	/// <summary>
	/// Receivers run in this order, synchronously inside the call: camera, mission engine, then
	/// particles and sound.
	/// </summary>
	public static void PushEvent( BreakLooseEvent e ) {
		BaseData.mainCamera.OnEvent(e);
		BaseData.missionEngine.OnEvent(e);
		e.UpdateParticleSystem(Game.GetGame().playerAnimator);
		e.UpdateSound();
	}
}
