// Stand-in for the Soomla store SDK. Its catalogue holds one good, the one that removes ads. It answers
// unpaid: it prints each request, completes no purchase and restores nothing.
using UnityEngine;

namespace Soomla
{
	public static class SoomlaCore
	{
		public static readonly Store.VirtualGood[] goods = { new Store.VirtualGood("remove_ads") };
	}
}

namespace Soomla.Store
{
	public class VirtualGood
	{
		public readonly string ItemId;

		public VirtualGood(string itemId)
		{
			ItemId = itemId;
		}
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId) => Debug.Log("Store.BuyItem " + itemId + ": not paid");
	}

	public static class SoomlaStore
	{
		public static void RestoreTransactions() => Debug.Log("Store.RestoreTransactions: nothing restored");
	}
}
