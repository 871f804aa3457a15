using System;

/// <summary>
/// The game's store, over the billing kit. Each purchase and each restore calls its callback
/// exactly once; what a pack holds is credited only when the billing reports the purchase
/// complete.
/// </summary>
public class InAppPurchases
{
    private const string COINS_PACK_PREFIX = "com.breakloose.coinspack";
    private Util.SuccessResultCallback m_PurchaseCallback;
    private Util.SuccessResultCallback m_RestoreCallback;

    public InAppPurchases()
    {
        Unibiller.onPurchaseCompleteEvent += OnPurchaseComplete;
        Unibiller.onPurchaseFailed += OnPurchaseFailed;
        Unibiller.onTransactionsRestored += OnTransactionsRestored;
        Unibiller.Initialise();
    }

    public PurchasableItem[] AllPurchasableItems()
    {
        return Unibiller.AllPurchasableItems;
    }

    public PurchasableItem GetPurchasableItemById(string id)
    {
        return Unibiller.GetPurchasableItemById(id);
    }

    /// <summary>
    /// The smallest coin pack that covers the missing coins, or the largest pack when none does.
    /// </summary>
    public PurchasableItem GetMinPackageToBuyItem(int missingCoins)
    {
        PurchasableItem best = null;
        PurchasableItem largest = null;
        foreach (PurchasableItem item in Unibiller.AllPurchasableItems)
        {
            if (!item.Id.StartsWith(COINS_PACK_PREFIX))
            {
                continue;
            }
            int count = GetRewardCount(item.Id, COINS_PACK_PREFIX);
            if (count >= missingCoins && (best == null || count < GetRewardCount(best.Id, COINS_PACK_PREFIX)))
            {
                best = item;
            }
            if (largest == null || count > GetRewardCount(largest.Id, COINS_PACK_PREFIX))
            {
                largest = item;
            }
        }
        return best != null ? best : largest;
    }

    /// <summary>
    /// The number after the prefix, e.g. "com.breakloose.coinspack10000" gives 10000.
    /// </summary>
    public int GetRewardCount(string itemId, string prefix)
    {
        return int.Parse(itemId.Substring(prefix.Length));
    }

    public void PurchaseItem(PurchasableItem item, Util.SuccessResultCallback callback)
    {
        if (item == null)
        {
            callback(false);
            return;
        }
        m_PurchaseCallback = callback;
        Unibiller.initiatePurchase(item);
    }

    public void RestoreTransactions(Util.SuccessResultCallback callback)
    {
        m_RestoreCallback = callback;
        Unibiller.restoreTransactions();
    }

    /// <summary>
    /// Credits only a purchase this store started; the double coins are owned through the
    /// billing's purchase count, so nothing is credited for them.
    /// </summary>
    private void OnPurchaseComplete(PurchasableItem item)
    {
        if (m_PurchaseCallback == null)
        {
            return;
        }
        if (item.Id.StartsWith(COINS_PACK_PREFIX))
        {
            BaseData.inventory.CreditCoins(GetRewardCount(item.Id, COINS_PACK_PREFIX));
        }
        else if (item.Id == "com.breakloose.starterpack")
        {
            // The same contents as the free starter pack in the shop.
            BaseData.inventory.CreditCoins(6000);
            BaseData.inventory.CreditInstantRage(30);
        }
        EndPurchase(true);
    }

    private void OnPurchaseFailed(PurchasableItem item)
    {
        EndPurchase(false);
    }

    private void EndPurchase(bool success)
    {
        Util.SuccessResultCallback callback = m_PurchaseCallback;
        m_PurchaseCallback = null;
        if (callback != null)
        {
            callback(success);
        }
    }

    private void OnTransactionsRestored(bool success)
    {
        Util.SuccessResultCallback callback = m_RestoreCallback;
        m_RestoreCallback = null;
        if (callback != null)
        {
            callback(success);
        }
    }
}
