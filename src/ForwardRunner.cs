/*
 * Drives the player's forward speed. StartRunning sets the start speed and starts a timer. Each
 * time the timer stops, IncreaseSpeed adds one step and restarts the timer until the cap is
 * reached. Update advances the timer and writes the speed to the player every frame, multiplied by
 * the fury boost while fury is active. currentVzWithoutFury keeps the unboosted base so that the
 * boost is not compounded.
 */
using Core;

public class ForwardRunner
{
	private BreakLoosePlayer player;
	private PowerUpEffects powerups;
	private Timer speedIncreaseTimer;
	private float startSpeed;
	private float speedUpRate;
	private float maxSpeed;
	private float currentVzWithoutFury;

	public ForwardRunner(BreakLoosePlayer player, PowerUpEffects powerups, float startSpeed, float duration, float speedUpRate, float maxSpeed)
	{
		this.player = player;
		this.powerups = powerups;

		speedIncreaseTimer = new Timer(duration);
		speedIncreaseTimer.SetOnStop(IncreaseSpeed);

		Reset(startSpeed, duration, speedUpRate, maxSpeed);
	}

	public void Reset(float startSpeed, float duration, float speedUpRate, float maxSpeed)
	{
		speedIncreaseTimer.SetDuration(duration);
		this.startSpeed = startSpeed;
		this.speedUpRate = speedUpRate;
		this.maxSpeed = maxSpeed;
	}

	public void StartRunning()
	{
		player.SetVz(startSpeed);
		currentVzWithoutFury = startSpeed;

		speedIncreaseTimer.Start();
	}

	/// <summary>
	/// Restarts only the timer, so a resumed run keeps its current base speed.
	/// </summary>
	public void ResumeRunning()
	{
		speedIncreaseTimer.Start();
	}

	public void StopRunning()
	{
		player.SetVz(0);
		currentVzWithoutFury = 0;
	}

	public void Update(float deltaTime)
	{
		speedIncreaseTimer.Update(deltaTime);

		SetVz();
	}

	private void SetVz()
	{
		float furyBonus = powerups.WithFuryAttack() ? Constants.GetRelativeFurySpeedBoost() : 1;
		player.SetVz(currentVzWithoutFury * furyBonus);
	}

	public float GetVzWithoutFury()
	{
		return currentVzWithoutFury;
	}

	/// <summary>
	/// With the initializer's values, 14 rising by 0.2 every 5 seconds reaches the cap of 22 after
	/// about 40 steps, roughly 200 seconds. At the cap the timer is not restarted, so growth stops,
	/// and any overshoot is clamped to 22.
	/// </summary>
	private void IncreaseSpeed()
	{
		currentVzWithoutFury += speedUpRate;
		if (currentVzWithoutFury < maxSpeed)
		{
			speedIncreaseTimer.Start();
		}
		else if (currentVzWithoutFury > maxSpeed)
		{
			currentVzWithoutFury = maxSpeed;
		}
	}
}
