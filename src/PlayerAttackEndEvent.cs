/// <summary>
/// Marks the end of a player attack; it carries no data.
/// </summary>
public class PlayerAttackEndEvent : BreakLooseEvent
{
	public PlayerAttackEndEvent () : base () {}
}
