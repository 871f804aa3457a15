/// <summary>
/// Ends a fury attack: stops the two fury sounds that FuryAttackBeginEvent started and triggers the
/// animator's fury-end effect.
/// </summary>
public class FuryAttackEndEvent : BreakLooseEvent
{
    public FuryAttackEndEvent() : base() {}

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnFuryAttackEnd();
    }

	public override void UpdateSound()
	{
	    Sound.StopFuryAttack();
	    Sound.StopFuryAttackBar();
	}
}
