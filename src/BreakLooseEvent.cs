/// <summary>
/// Base of the events pushed through InstanceEvents: each plays its own sound and effect.
/// </summary>
public abstract class BreakLooseEvent
{
	protected BreakLooseEvent() {}

	public BreakLooseEvent Setup() { return this; }

	public virtual void UpdateSound() {}

	public virtual void UpdateParticleSystem(PlayerAnimator playerAnimator) {}
}
