/// <summary>
/// Start of a player attack; handling it plays the attack sound and the animator's attack effect.
/// </summary>
public class PlayerAttackBeginEvent : BreakLooseEvent
{
    public PlayerAttackBeginEvent () : base () {}

    public override void UpdateSound()
    {
        Sound.PlayAttack();
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnAttack();
    }
}
