/// <summary>
/// Player-dying event whose handling plays the death-by-impact sound.
/// </summary>
public class PlayerDyingEvent : BreakLooseEvent
{
    public PlayerDyingEvent() : base() {}

    public override void UpdateSound()
    {
        Sound.PlayDeathByImpact();
    }
}
