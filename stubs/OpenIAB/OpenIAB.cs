// Plain stand-in of the OpenIAB in-app billing plug-in (namespace OnePF). It answers as a store for an
// unpaid player: a purchase fails and the inventory is empty. Only a test's own call to
// OpenIAB.MarkBought(sku) makes a SKU bought. The answers come on a later frame, as from the store.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }

	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
		public OptionsVerifyMode verifyMode;
	}

	public class Purchase
	{
		public string Sku { get; internal set; }
	}

	public class Inventory
	{
		readonly List<Purchase> purchases;
		internal Inventory(IEnumerable<string> skus) { purchases = skus.Select(s => new Purchase { Sku = s }).ToList(); }
		public List<Purchase> GetAllPurchases() { return purchases; }
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIABEventManager
	{
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void PurchaseSucceeded(Purchase p) { purchaseSucceededEvent?.Invoke(p); }
		internal static void PurchaseFailed(int code, string error) { purchaseFailedEvent?.Invoke(code, error); }
		internal static void InventorySucceeded(Inventory i) { queryInventorySucceededEvent?.Invoke(i); }
		internal static void InventoryFailed(string error) { queryInventoryFailedEvent?.Invoke(error); }
	}

	public static class OpenIAB
	{
		static readonly HashSet<string> mapped = new HashSet<string>();
		internal static readonly HashSet<string> bought = new HashSet<string>();
		static bool ready;

		// For tests only: the player has paid for this SKU.
		public static void MarkBought(string sku) { bought.Add(sku); }

		public static void mapSku(string sku, string storeName, string storeSku) { mapped.Add(sku); }

		public static void init(Options options) { ready = options.storeKeys.Count > 0; }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Host.Later(() =>
			{
				if (ready && mapped.Contains(sku) && bought.Contains(sku)) OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku });
				else OpenIABEventManager.PurchaseFailed(7, "Purchase of " + sku + " was not paid");
			});
		}

		public static void queryInventory()
		{
			Host.Later(() =>
			{
				if (ready) OpenIABEventManager.InventorySucceeded(new Inventory(bought.Where(mapped.Contains)));
				else OpenIABEventManager.InventoryFailed("Billing is not set up");
			});
		}
	}
}
