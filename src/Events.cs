/// <summary>
/// Holds no state, and its constructor does nothing.
/// </summary>
public class Events
{
    public Events()
    {
    }
}
