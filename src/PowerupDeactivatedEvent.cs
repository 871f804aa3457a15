/// <summary>
/// Carries the type of powerup that ended, stored by Setup, and passes it to the animator's
/// powerup-deactivated handler.
/// </summary>
public class PowerupDeactivatedEvent : BreakLooseEvent
{
    private PowerUpType type;

    public PowerupDeactivatedEvent() : base() {}

    public PowerupDeactivatedEvent Setup(PowerUpType type)
    {
        this.type = type;
        return this;
    }

    public PowerUpType GetPowerUpType()
    {
        return this.type;
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnPowerupDeactivated(type);
    }
}
