public class FuryAttackEndEvent : BreakLooseEvent
{
    public FuryAttackEndEvent() : base() {}

    public FuryAttackEndEvent Setup() { return this; }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnFuryAttackEnd();
    }

	/// <summary>
	/// Stops both sounds started by FuryAttackBeginEvent.
	/// </summary>
	public override void UpdateSound()
	{
	    Sound.StopFuryAttack();
	    Sound.StopFuryAttackBar();
	}
}
