/*
 * Looks up a product's in-app price in the store data held by cData, and converts dollars to
 * rounded cents for analytics. While a sale item with time left exists, prices come from the sale
 * list; otherwise they come from the regular list.
 */
using UnityEngine;
using System.Collections.Generic;

public static class cAnalyticsUtils {
	/* === PRICE CONVERSION === */
	
	/* Convert dollars to cents */
	public static int DollarToCents(float dollars) {
		// Rounding absorbs float error, so 4.99 gives 499 cents.
		return Mathf.RoundToInt(dollars * 100);
	}
	
	/* Find price of product */
	public static float GetDollarPrice(string productId) {
		// A product missing from the chosen list is priced 0.
		float price = 0.0f;

		if (Singleton<cData>.Instance.GameData.SalesItem != null && Singleton<cData>.Instance.GameData.SalesItem.RemainingTime > 0) {
			List<mStoreItem> itemList = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.StoreItemDictionary, "SALES_INAPP_ITEM_LIST") as List<mStoreItem>;

			foreach (mStoreItem storeItem in itemList) {
				if (productId.Equals(storeItem.ProductID)) {
					price = storeItem.InAppPrice;
					break;
				}
			}
		} else {
			List<mStoreItem> itemList = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.StoreItemDictionary, "REGULAR_INAPP_ITEM_LIST") as List<mStoreItem>;

			foreach (mStoreItem storeItem in itemList) {
				if (productId.Equals(storeItem.ProductID)) {				
					price = storeItem.InAppPrice;
					break;
				}
			}
		}

		return price;
	}
}
