/// <summary>
/// Kill-streak titles ordered from None and FirstKill up to Legend.
/// </summary>
public enum ZombieKillerTitle
{
    None,
    FirstKill,
    DoubleKill,
    TripleKill,
    MultiKill,
    UltraKill,
    Fantastic,
    Unbelievable,
    Legend
}
