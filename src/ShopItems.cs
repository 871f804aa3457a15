/*
 * Builds a new list of the five shop items on each call, with the consumable first and the four
 * upgrades after it.
 */
using System.Collections.Generic;

public class ShopItems
{
    public static List<ShopItem> GetShopItems()
    {
        return new List<ShopItem>
        {
            new ShopEnergyDrink(),
            new ShopPistols(),
            new ShopDrink(),
            new ShopMagnet(),
            new ShopSkyrunner(),
        };
    }
}
