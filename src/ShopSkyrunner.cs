/// <summary>
/// Upgrade shop entry for powerup id 2. Cost, level reads and level writes all use that id, so at
/// level 3 the price is the cost table entry in row 2, column 2.
/// </summary>
public class ShopSkyrunner : ShopItemUpgrade
{
    public override string GetTitle()
    {
         return "Jet Boots";
    }

    public override string GetDescription()
    {
         return "I believe I can fly...";
    }

    public override string GetImageName()
    {
        return "shop_icon_boots";
    }

    public override int GetCost()
    {
         return BaseData.GetNextPowerupUpgradeCost(2);
    }

    public override int GetLevel()
    {
        return BaseData.powerupLevel.GetLevel(2);
    }

    public override void SetLevel(int level)
    {
        BaseData.powerupLevel.SetLevel(2, level);
    }
}
