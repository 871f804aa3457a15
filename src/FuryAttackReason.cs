/// <summary>
/// Records whether fury attack came from an energy drink or zombie kills.
/// </summary>
public enum FuryAttackReason
{
    DRINK = 0,
    ZOMBIE = 1
}
