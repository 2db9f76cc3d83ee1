/*
 * Builds item packs from a server response: reads a sale dictionary, turns its starter and regular
 * pack entries into mItemPack objects when their item id is found in the live catalog, and records
 * one consumable ProductDefinition per loaded pack. It then picks which pack the game shows as
 * enabled. Packs are appended to the game-data lists, which are not cleared here, while the
 * product list is rebuilt on every call.
 */
using System.Collections.Generic;
using Unibill;

public class cItemPackHelper : Singleton<cItemPackHelper>
{
	public List<ProductDefinition> itemPackProductDefinationList;

	public cItemPackHelper()
	{
	}

	public void LoadItemPackData(Dictionary<string, object> ecResponseDict)
	{
		// The product list is replaced on every call, even when the sale dictionary is missing, so
		// it ends up empty in that case.
		itemPackProductDefinationList = new List<ProductDefinition>();
		Dictionary<string, object> saleDict = GenericHelper.GetDictionary("i3419", ecResponseDict);

		if (saleDict != null)
		{
			List<object> starterPackDataList = GenericHelper.GetList(((int)kItemPackType.STARTER).ToString(), saleDict);
			LoadItemPacks(starterPackDataList, (int)kItemPackType.STARTER);

			List<object> itemPackDataList = GenericHelper.GetList(((int)kItemPackType.ITEM_PACK).ToString(), saleDict);
			LoadItemPacks(itemPackDataList, (int)kItemPackType.ITEM_PACK);
		}

		// Runs even without sale data, so the enabled pack reflects whatever the game-data lists
		// already hold.
		EnableSuitableItemPack();
	}

	void LoadItemPacks(List<object> itemPackDataList, int itemPackType)
	{
		if (itemPackDataList != null)
		{
			// The foreach casts each element to a dictionary, so an element of any other type
			// throws InvalidCastException.
			foreach(Dictionary<string, object> itemPack in itemPackDataList)
			{			
				string itemId = GenericHelper.GetString("i57", itemPack);			
				Dictionary<string, object> catalogItem = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, itemId) as Dictionary<string, object>;

				// Entries whose item id has no live catalog entry are skipped entirely: they get
				// no pack and no product definition.
				if (catalogItem != null)
				{
					mItemPack itemPackItem = new mItemPack(catalogItem, itemPack, itemPackType);

					string ipuId = GenericHelper.GetValue(itemPack, "i3412").ToString();
					ProductDefinition productDefinition = new ProductDefinition(ipuId, PurchaseType.Consumable);
					itemPackProductDefinationList.Add(productDefinition);

					// Any type other than STARTER, including unknown values, goes to ItemPackList.
					if (itemPackType == (int)kItemPackType.STARTER)
					{
						Singleton<cData>.Instance.GameData.StarterPackList.Add(itemPackItem);
					}
					else
					{
						Singleton<cData>.Instance.GameData.ItemPackList.Add(itemPackItem);
					}
				}
			}
		}
	}

	/// <summary>
	/// Starter packs take priority: the first starter pack wins, else the first regular pack, else
	/// the enabled pack is cleared to null.
	/// </summary>
	public void EnableSuitableItemPack()
	{
		if (Singleton<cData>.Instance.GameData.StarterPackList.Count > 0)
		{
			Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = Singleton<cData>.Instance.GameData.StarterPackList[0];
		}
		else if (Singleton<cData>.Instance.GameData.ItemPackList.Count > 0)
		{
			Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = Singleton<cData>.Instance.GameData.ItemPackList[0];
		}
		else
		{
			Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = null;
		}
	}
}
