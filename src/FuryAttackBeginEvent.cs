/// <summary>
/// Marks the start of a fury attack and keeps the reason given to Setup. Handling it starts both
/// fury sounds and the animator's fury-begin effect; FuryAttackEndEvent stops both sounds.
/// </summary>
public class FuryAttackBeginEvent : BreakLooseEvent
{
    private FuryAttackReason reason;

    public FuryAttackBeginEvent() : base() { }

    public FuryAttackBeginEvent Setup(FuryAttackReason reason)
    {
        this.reason = reason;
        return this;
    }

    public FuryAttackReason GetReason()
    {
        return this.reason;
    }

    public override void UpdateSound()
    {
        Sound.PlayFuryAttack();
        Sound.PlayFuryAttackBar();
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnFuryAttackBegin();
    }
}
