/// <summary>
/// Shop sections: boosts, the main shop, and earning coins.
/// </summary>
public enum ShopType
{
    Boosts = 0,
    Shop = 1,
    EarnCoins = 2
}
