// Stand-in for Unibill's PurchasableItem: one store item as read from Resources/unibill_items.txt.
public class PurchasableItem
{
	public string Id;
	public PurchaseType PurchaseType;
	public string localizedTitle;
	public string localizedPriceString;
	public decimal priceInLocalCurrency;
	public string isoCurrencySymbol;
}
