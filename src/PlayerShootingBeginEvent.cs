/// <summary>
/// Start of shooting: handling it plays the shot sound and the animator's shooting effect.
/// </summary>
public class PlayerShootingBeginEvent : BreakLooseEvent
{
    public PlayerShootingBeginEvent () : base () {}

    public override void UpdateSound()
    {
        Sound.PlayShot();
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnShootingBegin();
    }
}
