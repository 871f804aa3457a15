/// <summary>
/// Three body regions: head, chest and legs, numbered 0 to 2.
/// </summary>
public enum MeType
{
    Head = 0,
    Chest = 1,
    Legs = 2
}
