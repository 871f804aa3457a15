/// <summary>
/// Consumable shop entry with a fixed price of 300 coins. Its owned count is the inventory's
/// instant rage total, and ShopItemConsumable credits one per purchase.
/// </summary>
public class ShopEnergyDrink : ShopItemConsumable
{
    public override string GetTitle()
    {
         return "ShopEnergyDrink";
    }

    public override string GetDescription()
    {
         return "ShopEnergyDrink_desc";
    }

    public override string GetImageName()
    {
        return "shop_icon_drink";
    }

    public override int GetCost()
    {
         return 300;
    }

    public override int GetCount()
    {
        return BaseData.inventory.GetInstantRages();
    }
}
