/// <summary>
/// Upgrade shop entry bound to powerup id 3. Its level is read from and written to powerupLevel
/// slot 3, and its price is the cost table entry for the current level.
/// </summary>
public class ShopDrink : ShopItemUpgrade
{
    public override string GetTitle()
    {
         return "Instant Rage";
    }

    public override string GetDescription()
    {
         return "Let's get drunk";
    }

    public override string GetImageName()
    {
        return "shop_icon_energy";
    }

    public override int GetCost()
    {
         return BaseData.GetNextPowerupUpgradeCost(3);
    }

    public override int GetLevel()
    {
        return BaseData.powerupLevel.GetLevel(3);
    }

    public override void SetLevel(int level)
    {
        BaseData.powerupLevel.SetLevel(3, level);
    }
}
