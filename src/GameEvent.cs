/// <summary>
/// Gameplay events: coin flow, distance, score, run end and player actions such as jumps, attacks
/// and lane switches.
/// </summary>
public enum GameEvent
{
	CoinPick,
	CoinSpend,
	DistanceTravelled,
	RunEnd,
	RunInputBegin,
	ScoreReached,
	PlayerAttackBegin,
	PlayerAttackEnd,
	PlayerCombo,
	PlayerDying,
	PlayerFall,
	PlayerJump,
	PlayerSurfaceLand,
	PlayerReachdLane,
	PlayerRollBegin,
	PlayerRollEnd,
	PlayerShootingBegin,
	PlayerShootingEnd,
	PlayerSwitchedLane
}
