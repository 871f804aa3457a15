/// <summary>
/// Upgrade shop entry for powerup id 0. Cost, level reads and level writes all use that id, so at
/// level 1 the price is the cost table entry in row 0, column 0.
/// </summary>
public class ShopPistols : ShopItemUpgrade
{
    public override string GetTitle()
    {
         return "Ammunition";
    }

    public override string GetDescription()
    {
         return "Blow out zombies";
    }

    public override string GetImageName()
    {
        return "shop_icon_ammo";
    }

    public override int GetCost()
    {
         return BaseData.GetNextPowerupUpgradeCost(0);
    }

    public override int GetLevel()
    {
        return BaseData.powerupLevel.GetLevel(0);
    }

    public override void SetLevel(int level)
    {
        BaseData.powerupLevel.SetLevel(0, level);
    }
}
