/// <summary>
/// Consumable purchase flow: Buy debits the cost and, on success, credits one instant rage for a
/// ShopEnergyDrink and logs the spend; if the debit fails, it offers coins.
/// </summary>
public abstract class ShopItemConsumable : ShopItem
{
    public override void Buy()
    {
        if( BaseData.inventory.DebitCoins( GetCost(), Util.MissionCompleteContinueCallback.Shop ) )
            Add();
        else
            BuyCoins();
    }

	public abstract int GetCount();

    private void Add()
    {
        if (this is ShopEnergyDrink)
        {
            BaseData.inventory.CreditInstantRage(1);
			GA.API.Design.NewEvent("CoinSpend:Buy:"+GetTitle(), GetCost());
			GA.API.Design.NewEvent("Player:PickUp:"+GetTitle(), 1f);
        }
    }
}
