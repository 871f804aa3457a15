// Stand-in for Unibill's Unibiller: a store that lists the items of Resources/unibill_items.txt and answers unpaid.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Unibiller
{
	public static event Action<PurchasableItem> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<bool> onTransactionsRestored;

	private static PurchasableItem[] m_Items;

	public static PurchasableItem[] AllPurchasableItems
	{
		get { Initialise(); return m_Items; }
	}

	/// <summary>
	/// Reads the item list once. Each line: id;type;price;currency;price string;title.
	/// Lines starting with # are comments.
	/// </summary>
	public static void Initialise()
	{
		if (m_Items != null)
		{
			return;
		}
		List<PurchasableItem> items = new List<PurchasableItem>();
		TextAsset list = Resources.Load("unibill_items") as TextAsset;
		foreach (string line in list.text.Split('\n'))
		{
			string trimmed = line.Trim();
			if (trimmed.Length == 0 || trimmed.StartsWith("#"))
			{
				continue;
			}
			string[] f = trimmed.Split(';');
			PurchasableItem item = new PurchasableItem();
			item.Id = f[0];
			item.PurchaseType = (PurchaseType)Enum.Parse(typeof(PurchaseType), f[1]);
			item.priceInLocalCurrency = decimal.Parse(f[2], CultureInfo.InvariantCulture);
			item.isoCurrencySymbol = f[3];
			item.localizedPriceString = f[4];
			item.localizedTitle = f[5];
			items.Add(item);
		}
		m_Items = items.ToArray();
	}

	public static PurchasableItem GetPurchasableItemById(string id)
	{
		return Array.Find(AllPurchasableItems, item => item.Id == id);
	}

	/// <summary>
	/// Nothing is ever paid here: every purchase ends in onPurchaseFailed.
	/// </summary>
	public static void initiatePurchase(PurchasableItem item)
	{
		if (onPurchaseFailed != null)
		{
			onPurchaseFailed(item);
		}
	}

	/// <summary>
	/// The restore completes with nothing restored.
	/// </summary>
	public static void restoreTransactions()
	{
		if (onTransactionsRestored != null)
		{
			onTransactionsRestored(true);
		}
	}

	/// <summary>
	/// Nothing is ever bought here.
	/// </summary>
	public static int GetPurchaseCount(PurchasableItem item)
	{
		return 0;
	}
}
