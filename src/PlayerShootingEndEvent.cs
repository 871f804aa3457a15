/// <summary>
/// Marks the end of shooting; it carries no data.
/// </summary>
public class PlayerShootingEndEvent : BreakLooseEvent
{
	public PlayerShootingEndEvent () : base () {}
}
