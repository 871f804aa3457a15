/// <summary>
/// Signals that run input begins; it carries no data.
/// </summary>
public class RunInputBeginEvent : BreakLooseEvent
{
    public RunInputBeginEvent () : base () {}
}
