/// <summary>
/// Signals the end of a run; it carries no data.
/// </summary>
public class RunEndEvent : BreakLooseEvent
{
    public RunEndEvent () : base () {}
}
