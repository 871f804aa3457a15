// Stand-in for Unibill's PurchaseType: how a store item is sold.
public enum PurchaseType
{
	Consumable,
	NonConsumable
}
