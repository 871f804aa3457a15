/// <summary>
/// Player fall event: handling it hides the player's shadow and plays the fall sound.
/// </summary>
public class PlayerFallEvent : BreakLooseEvent
{
	public PlayerFallEvent () : base () {}

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.shadow.SetActive(false);
    }

    public override void UpdateSound()
    {
        Sound.OnPlayerFall();
    }
}
