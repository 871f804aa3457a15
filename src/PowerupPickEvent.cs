/// <summary>
/// Carries the type of powerup picked up; handling it passes the type to the animator's pick effect
/// and plays a pick sound that depends on the type.
/// </summary>
public class PowerupPickEvent : BreakLooseEvent
{
    private PowerUpType type;

    public PowerupPickEvent () : base () {}

    public PowerupPickEvent Setup(PowerUpType type)
    {
        this.type = type;
        return this;
    }

    public PowerUpType GetPowerUpType()
    {
        return this.type;
    }

    public override void UpdateSound()
    {
        // Only double pistols, magnetic backpack and jet boots have a pick sound; any other type
        // plays nothing.
        if (type == PowerUpType.double_pistols)
            Sound.PlayAmmoPick();
        else if (type == PowerUpType.magnetic_backpack)
            Sound.PlayMagnetPick();
        else if (type == PowerUpType.jet_boots)
            Sound.PlayJetBootsPick();
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnPowerupPick(type);
    }
}
