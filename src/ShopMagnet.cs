/// <summary>
/// Upgrade shop entry for powerup id 1. GetCost, GetLevel and SetLevel all use that id, so at level
/// 2 the price is the cost table entry in row 1, column 1.
/// </summary>
public class ShopMagnet : ShopItemUpgrade
{
    public override string GetTitle()
    {
         return "Magnetic Backpack";
    }

    public override string GetDescription()
    {
         return "Attract coins awesomely";
    }

    public override string GetImageName()
    {
        return "shop_icon_magnet";
    }

    public override int GetCost()
    {
         return BaseData.GetNextPowerupUpgradeCost(1);
    }

    public override int GetLevel()
    {
        return BaseData.powerupLevel.GetLevel(1);
    }

    public override void SetLevel(int level)
    {
        BaseData.powerupLevel.SetLevel(1, level);
    }
}
