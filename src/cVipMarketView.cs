using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The VIP market tab: one market card for each VIP item and VIP hero, open to players whose VIP
/// tier has reached the item's unlock level. A tap on a card buys it through cMarketPurchase
/// (eMarketBaseItemClick on the card).
/// </summary>
public class cVipMarketView : Singleton<cVipMarketView>
{
	/// <summary>
	/// Target box that a card image is fitted to.
	/// </summary>
	private float boxX = 200f, boxY = 190f;
	private float cellWidth = 260f;
	private List<rMarketItem> cells = new List<rMarketItem>();

	protected cVipMarketView()
	{
	}

	public void Open()
	{
		rVipMarket refs = Singleton<cVip>.Instance.vipMarketRefs;
		NGUITools.SetActive(refs.marketView, true);
		LoadItems();
		refs.marketGrid.Reposition();
		refs.marketScroll.ResetPosition();
	}

	private void LoadItems()
	{
		rVipMarket refs = Singleton<cVip>.Instance.vipMarketRefs;
		float posX = 0f;
		cells.Clear();

		foreach (KeyValuePair<string, object> kvp in Singleton<cData>.Instance.GameData.VipItems)
		{
			GameObject cell = Object.Instantiate<GameObject>(Singleton<cMarket>.Instance.marketRef.marketBaseItem);
			cell.name = "item";
			cell.transform.parent = refs.marketGrid.transform;
			cell.transform.localScale = Vector3.one;
			cell.transform.localPosition = new Vector3(posX, 0f, 0f);
			rMarketItem itemRefs = cell.GetComponent<rMarketItem>();

			mIsoObjectExt isoObject = kvp.Value as mIsoObjectExt;
			if (isoObject != null)
			{
				SetItemData(itemRefs, isoObject);
			}
			else
			{
				SetHeroData(itemRefs, kvp.Value as mHeroBase);
			}
			cells.Add(itemRefs);
			posX += cellWidth;
		}
		RefreshItemsCosts();
	}

	private void SetItemData(rMarketItem itemRefs, mIsoObjectExt item)
	{
		itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		itemRefs.ItemId = item.ItemID;
		itemRefs.ItemType = item.ItemType;
		itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
		itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRefs.image.width, itemRefs.image.height, true);

		NGUITools.SetActive(itemRefs.attack, item.Attack > 0);
		itemRefs.attackCount.text = item.Attack.ToString();
		NGUITools.SetActive(itemRefs.defence, item.Defense > 0);
		itemRefs.defenceCount.text = item.Defense.ToString();

		Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
		int owned = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID);
		itemRefs.ownedCount.text = owned.ToString();
		NGUITools.SetActive(itemRefs.ownedItems, owned > 0);

		SetPrice(itemRefs, item.Coins, item.Diamonds);
		SetLock(itemRefs, item.UnlockLevel, item.MaxCount > 0 && owned >= item.MaxCount);
	}

	private void SetHeroData(rMarketItem itemRefs, mHeroBase hero)
	{
		itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(hero.LocalizedHeroNameDictionary, hero.HeroName);
		itemRefs.ItemId = hero.HeroID;
		itemRefs.ItemType = kServer.TYPE_HERO;
		itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetHeroImage(hero.HeroImageStage1, hero.IsDownloadedImage);

		NGUITools.SetActive(itemRefs.attack, true);
		itemRefs.attackCount.text = hero.BaseAttack.ToString();
		NGUITools.SetActive(itemRefs.defence, true);
		itemRefs.defenceCount.text = hero.BaseDefense.ToString();

		int owned = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(hero.HeroID);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
		itemRefs.ownedCount.text = owned.ToString();
		NGUITools.SetActive(itemRefs.ownedItems, owned > 0);

		SetPrice(itemRefs, 0, hero.Gems);
		SetLock(itemRefs, hero.UnlockLevel, hero.MaxCount > 0 && owned >= hero.MaxCount);
	}

	/// <summary>
	/// Coins are the price whenever there are any, as in the other markets.
	/// </summary>
	private void SetPrice(rMarketItem itemRefs, int coins, int diamonds)
	{
		NGUITools.SetActive(itemRefs.coins, coins > 0);
		NGUITools.SetActive(itemRefs.diamonds, coins <= 0);
		itemRefs.coinsCount.text = coins.ToString();
		itemRefs.diamondsCount.text = diamonds.ToString();
	}

	/// <summary>
	/// For VIP items the unlock level is a VIP tier. A card that is locked or sold out ignores taps.
	/// </summary>
	private void SetLock(rMarketItem itemRefs, int unlockTier, bool soldOut)
	{
		bool locked = Singleton<cData>.Instance.PlayerData.VipTier < unlockTier;
		NGUITools.SetActive(itemRefs.lockedState, locked);
		NGUITools.SetActive(itemRefs.unlockedState, !locked);
		if (locked)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_TIER", itemRefs.unlockLevel);
			itemRefs.unlockLevelCount.text = unlockTier.ToString();
		}
		NGUITools.SetActive(itemRefs.sold, soldOut);
		if (soldOut)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
		}
		itemRefs.isLocked = locked || soldOut;
	}

	/// <summary>
	/// Marks the prices the player can't pay (coins beyond both gold and the vault, gems beyond
	/// the gems at hand).
	/// </summary>
	public void RefreshItemsCosts()
	{
		mPlayer player = Singleton<cData>.Instance.PlayerData;
		foreach (rMarketItem itemRefs in cells)
		{
			if (itemRefs == null)
				continue;

			int coins = GenericHelper.IntValue(itemRefs.coinsCount.text);
			int diamonds = GenericHelper.IntValue(itemRefs.diamondsCount.text);
			if (coins > player.Gold && coins > player.BankCoins)
				GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
			else
				itemRefs.coinsCount.color = Color.white;

			if (diamonds > player.Gems)
				GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
			else
				itemRefs.diamondsCount.color = Color.white;
		}
	}

	public void Close()
	{
		rVipMarket refs = Singleton<cVip>.Instance.vipMarketRefs;
		foreach (rMarketItem itemRefs in cells)
		{
			if (itemRefs != null)
				Destroy(itemRefs.gameObject);
		}
		cells.Clear();
		if (refs != null)
			NGUITools.SetActive(refs.marketView, false);
	}
}
