/// <summary>
/// Signals that the player reached a lane; it carries no data and has no effects.
/// </summary>
public class PlayerReachedLaneEvent : BreakLooseEvent
{
    public PlayerReachedLaneEvent() : base() {}
}
