// Stands in for Unibill (the in-app billing plugin): Unibiller, its events and the types they carry.
// A billing service is not rebuilt: this stand-in answers unpaid. initiatePurchase ends in
// onPurchaseFailed (no item of that id) or onPurchaseCancelled (no one pays); only a test's own call
// to Unibiller.CompletePurchase makes a purchase complete. A product takes the price its seller listed
// in the store (ListProduct: the game-server stand-in lists what it sells, at the price it sends).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Unibill
{
	public enum PurchaseType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum UnibillState
	{
		SUCCESS,
		SUCCESS_WITH_ERRORS,
		CRITICAL_ERROR
	}

	public class ProductDefinition
	{
		public string PlatformSpecificId { get; private set; }
		public PurchaseType Type { get; private set; }

		public ProductDefinition(string id, PurchaseType type)
		{
			PlatformSpecificId = id;
			Type = type;
		}
	}

	public class PurchasableItem
	{
		public string Id { get; private set; }
		public PurchaseType PurchaseType { get; private set; }

		// The store's price text: the listed price, empty for a product that is not listed.
		public string localizedPriceString { get; set; }

		public PurchasableItem(string id, PurchaseType purchaseType)
		{
			Id = id;
			PurchaseType = purchaseType;
			localizedPriceString = string.Empty;
		}
	}

	public class PurchaseEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }
		public string Receipt { get; private set; }
		public string TransactionId { get; private set; }

		public PurchaseEvent(PurchasableItem purchasedItem, string receipt, string transactionId)
		{
			PurchasedItem = purchasedItem;
			Receipt = receipt;
			TransactionId = transactionId;
		}
	}

	public static class Unibiller
	{
		public static event Action<UnibillState> onBillerReady;
		public static event Action<bool> onTransactionsRestored;
		public static event Action<PurchasableItem> onPurchaseCancelled;
		public static event Action<PurchasableItem> onPurchaseFailed;
		public static event Action<PurchasableItem> onPurchaseDeferred;
		public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

		private static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();

		// The store's listing: each product's price text, as its seller listed it.
		private static readonly Dictionary<string, string> listing = new Dictionary<string, string>();

		// The seller lists a product at a price in US dollars (e.g. 0.99 shows "$0.99").
		public static void ListProduct(string id, float price)
		{
			lock (listing)
			{
				listing[id] = price.ToString("C", CultureInfo.GetCultureInfo("en-US"));
			}
		}

		public static void Initialise(List<ProductDefinition> products)
		{
			foreach (ProductDefinition product in products)
			{
				if (!items.ContainsKey(product.PlatformSpecificId))
				{
					items[product.PlatformSpecificId] = new PurchasableItem(product.PlatformSpecificId, product.Type);
				}
				lock (listing)
				{
					string price;
					if (listing.TryGetValue(product.PlatformSpecificId, out price))
					{
						items[product.PlatformSpecificId].localizedPriceString = price;
					}
				}
			}

			if (onBillerReady != null)
			{
				onBillerReady(UnibillState.SUCCESS);
			}
		}

		public static PurchasableItem GetPurchasableItemById(string id)
		{
			PurchasableItem item;
			if (id != null && items.TryGetValue(id, out item))
			{
				return item;
			}
			return null;
		}

		// Unpaid: an unknown item fails, a known one is cancelled, since no one pays here.
		public static void initiatePurchase(string id)
		{
			PurchasableItem item = GetPurchasableItemById(id);
			if (item == null)
			{
				if (onPurchaseFailed != null)
				{
					onPurchaseFailed(new PurchasableItem(id, PurchaseType.Consumable));
				}
				return;
			}

			if (onPurchaseCancelled != null)
			{
				onPurchaseCancelled(item);
			}
		}

		// For tests only: nothing in the project calls this. Completes a purchase of a known item.
		public static void CompletePurchase(string id, string receipt, string transactionId)
		{
			PurchasableItem item = GetPurchasableItemById(id);
			if (item == null)
			{
				throw new ArgumentException("No purchasable item with id " + id);
			}

			if (onPurchaseCompleteEvent != null)
			{
				onPurchaseCompleteEvent(new PurchaseEvent(item, receipt, transactionId));
			}
		}
	}
}
