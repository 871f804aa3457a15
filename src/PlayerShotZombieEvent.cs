/// <summary>
/// Signals that the player shot a zombie; it carries no data.
/// </summary>
public class PlayerShotZombieEvent : BreakLooseEvent
{
    public PlayerShotZombieEvent() : base() {}
}
