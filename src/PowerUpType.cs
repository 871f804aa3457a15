/// <summary>
/// Power-up kinds handled by PickPowerup, with none as the last value.
/// </summary>
public enum PowerUpType
{
    double_pistols,
    magnetic_backpack,
    jet_boots,
    instant_rage,
    none
}
