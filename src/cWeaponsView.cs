/*
 * Builds and maintains the weapon cards in the army market grid. Open starts LoadWeapons as a
 * coroutine and keeps it in a static field so that Close can stop it before destroying the cards.
 * LoadWeapons sorts the catalogue's weapon items, creates one card per visible item across several
 * frames, and fills each card through SetWeaponData. Each card's rMarketItem is stored by item ID
 * for UpdateItemCount. Gold and gem totals are cached at load time, so RefreshItemsCosts recolours
 * prices only after the balance changes or when forced.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class cWeaponsView : Singleton<cWeaponsView> {

    /// <summary>
    /// Static, so it is shared by every instance. Close uses it to stop a load that is still
    /// running.
    /// </summary>
    private static Coroutine loadWeaponsCoroutine = null;
    /// <summary>
    /// Size of the box that each card image is scaled to fit, passed to GetImageScale.
    /// </summary>
    private float boxX = 200f, boxY = 190f;
    /// <summary>
    /// The card being built. It is cleared after the loop, in Close, and when the card is handed to
    /// the tutorial.
    /// </summary>
    private GameObject baseCell;
    /// <summary>
    /// Keys are item IDs as strings, and values are each card's rMarketItem. The dictionary is
    /// rebuilt on every load.
    /// </summary>
    private Dictionary<string, object> itemsRefDict;
    /// <summary>
    /// Balance snapshot that RefreshItemsCosts compares against to skip recolouring when nothing
    /// changed.
    /// </summary>
    private int previousCoins;
    private int previousGems;

    protected cWeaponsView() {
    }

    public void Open() {
        loadWeaponsCoroutine = StartCoroutine(LoadWeapons());
    }

    private IEnumerator LoadWeapons() {
        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
        // Position and clip offset are set together with opposite x values, which resets the
        // scroll position before any cards are added.
        Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.transform.localPosition = new Vector3(-273f, -20f, 0f);
        Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.GetComponent<UIPanel>().clipOffset = new Vector2(273f, 0f);
        // Cards appear in the order returned by SortOnLevelsDiamondsCoins.
        List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsDiamondsCoins(Singleton<cData>.Instance.GameData.WeaponItems);

        // A new dictionary is created on each load, so IDs from a previous load are dropped.
        itemsRefDict = new Dictionary<string, object>();
        float posX = 0;

        for (int i = 0; i < myList.Count; i++) {
            mIsoObjectExt entry = myList[i];
            // From the fifth list entry on (i = 4), the loop yields a frame before each entry,
            // including entries skipped below, and yields again after the tutorial check. The
            // first four entries are built in the same frame.
            if (i >= 4) {
                yield return null;
            }
            mIsoObjectExt item = entry;
            rMarketItem itemRefs = null;

            // VIP items and items with IsVisible 0 get no card and do not advance posX.
            if (item.IsVip || item.IsVisible == 0) {
                continue;
            }

            baseCell = UnityEngine.Object.Instantiate<GameObject>(Singleton<cMarket>.Instance.marketRef.marketBaseItem);
            baseCell.name = "item";
            itemRefs = baseCell.GetComponent<rMarketItem>();
            baseCell.transform.parent = Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform;
            baseCell.transform.localScale = Vector3.one;
            // Cards are laid out left to right, 260 units apart: the first shown item sits at x 0,
            // the second at 260 and the third at 520, however many entries were skipped between
            // them.
            baseCell.transform.localPosition = new Vector3(posX, 0f, 0f);

            itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
            // Scales the image to fit the 200 by 190 box.
            itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRefs.image.width, itemRefs.image.height, true);

            // Dictionary.Add throws on a repeated key, so two items with the same ItemID would end
            // the load at the second one.
            itemsRefDict.Add(item.ItemID.ToString(), itemRefs);

            // In tutorial mode, every unlocked coin-priced item is passed to SelectWeapon and
            // overwrites weaponItemId, so the last such item in list order is the one left set.
            // The card is still filled in afterwards through itemRefs.
            if (Singleton<cTutorialNew>.Instance.IsTutorialMode() && item.UnlockLevel <= Singleton<cData>.Instance.PlayerData.Level && item.Coins > 0) {
                Singleton<cTutorialNew>.Instance.weaponItemId = item.ItemID;
                Singleton<cTutorialNew>.Instance.SelectWeapon(baseCell.transform);
                baseCell = null;
            }

            if (i >= 4) {
                yield return null;
            }

            // The price icon for the item's currency moves to (-44, -23.6). Coins take precedence
            // when an item has both prices.
            Vector2 newPos = new Vector2(-44f, -23.6f);
            if (item.Coins > 0) {
                itemRefs.coins.transform.localPosition = newPos;
            } else if (item.Diamonds > 0) {
                itemRefs.diamonds.transform.localPosition = newPos;
            }

            SetWeaponData(itemRefs, item);
            posX += 260f;
        }
        baseCell = null;
    }

    /// <summary>
    /// Fills one card. A locked item shows its required level and a dimmed image, then returns
    /// early. An unlocked item shows attack, defence, owned count, price and sold-out state.
    /// </summary>
    private void SetWeaponData(rMarketItem itemRefs, mIsoObjectExt item) {
        itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
        itemRefs.ItemId = item.ItemID;
        itemRefs.ItemType = item.ItemType;
        NGUITools.SetActive(itemRefs.sold, false);

        // Example: a level 5 player viewing an item with UnlockLevel 7 gets a locked card that
        // reads 7, with image alpha 0.6 and isLocked true.
        if (Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel) {
            if (item.Diamonds > 0) {
                itemRefs.itemBgLockedFrame.spriteName = "marketCardDarkGray";
            } else if (item.IsThemed) {
                itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
            } else {
                itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
            }
            
            NGUITools.SetActive(itemRefs.unlockedState, false);
            NGUITools.SetActive(itemRefs.lockedState, true);
            Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
            Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
            itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
            itemRefs.isLocked = true;
            itemRefs.image.alpha = 0.6f;
            return;
        } else {
            // The frame colour follows the price type: purple for diamonds, orange for themed
            // items and green otherwise. Diamonds win when an item is both.
            if (item.Diamonds > 0) {
                itemRefs.itemBgUnlockedFrame.spriteName = "marketCardPurple";
            } else if (item.IsThemed) {
                itemRefs.itemBgUnlockedFrame.spriteName = "marketCardOrange";
            } else {
                itemRefs.itemBgUnlockedFrame.spriteName = "marketCardGreen";
            }
            
            itemRefs.image.alpha = 1f;
        }

        NGUITools.SetActive(itemRefs.unlockedState, true);
        NGUITools.SetActive(itemRefs.lockedState, false);
        NGUITools.SetActive(itemRefs.army, false);
        NGUITools.SetActive(itemRefs.energy, false);
        NGUITools.SetActive(itemRefs.income, false);
        NGUITools.SetActive(itemRefs.reputation, false);
        NGUITools.SetActive(itemRefs.stamina, false);
        NGUITools.SetActive(itemRefs.reputation, false);
        // All stat and price widgets are hidden first. Then only attack, defence and the one price
        // the item uses are turned back on.
        NGUITools.SetActive(itemRefs.coins, false);
        NGUITools.SetActive(itemRefs.diamonds, false);
        NGUITools.SetActive(itemRefs.description.gameObject, false);
        NGUITools.SetActive(itemRefs.attack.gameObject, true);
        itemRefs.isLocked = false;
        itemRefs.attack.transform.localPosition = new Vector3(-122.9f, -21.54f, 0f);
        itemRefs.defence.transform.localPosition = new Vector3(2.86f, -21.54f, 0f);

        Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
        itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();

        NGUITools.SetActive(itemRefs.defence, true);
        itemRefs.defenceCount.text = item.Defense.ToString();
        NGUITools.SetActive(itemRefs.armyDefence, true);
        NGUITools.SetActive(itemRefs.buildingDefence, false);

        itemRefs.attackCount.text = item.Attack.ToString();

        if (item.Coins > 0) {
            NGUITools.SetActive(itemRefs.coins, true);
            itemRefs.coinsCount.text = item.Coins.ToString();
            // The label turns red only when the price is above both Gold and BankCoins. With Gold
            // 100, BankCoins 500 and a price of 300, it stays white.
            if (item.Coins > Singleton<cData>.Instance.PlayerData.Gold && item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins) {
                GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
            } else {
                itemRefs.coinsCount.color = Color.white;
            }
        } else if (item.Diamonds > 0) {
            NGUITools.SetActive(itemRefs.diamonds, true);
            itemRefs.diamondsCount.text = item.Diamonds.ToString();
            if (item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems) {
                GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
            } else {
                itemRefs.diamondsCount.color = Color.white;
            }
        }

        // The owned badge shows only when the count is above zero.
        if (Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0) {
            NGUITools.SetActive(itemRefs.ownedItems, true);
            itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
        } else {
            NGUITools.SetActive(itemRefs.ownedItems, false);
        }

        // A MaxCount of 0 means no cap. Otherwise the card shows sold out and locks once the owned
        // count reaches the cap, for example MaxCount 3 with 3 owned.
        if (item.MaxCount > 0 && item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID)) {
            NGUITools.SetActive(itemRefs.sold, true);
            Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
            itemRefs.isLocked = true;
        }
    }

    /// <summary>
    /// Updates one card after its owned count changes, finding it by ID among the cards from the
    /// last load. The sold-out check reads the count from PlayerData rather than the count
    /// argument, and this method only ever turns sold out on.
    /// </summary>
    public void UpdateItemCount(int itemId, int count, int MaxCount) {
        rMarketItem itemRef = (rMarketItem)GenericHelper.GetObject(itemId.ToString(), itemsRefDict);
        itemRef.ownedCount.text = count.ToString();

        if (MaxCount > 0 && MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(itemId)) {
            NGUITools.SetActive(itemRef.sold, true);
            Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRef.soldLbl);
            itemRef.isLocked = true;
        }

        if (count > 0) {
            NGUITools.SetActive(itemRef.ownedItems, true);
        } else {
            NGUITools.SetActive(itemRef.ownedItems, false);
        }
    }

    public void Close() {
        // Stopping the load first keeps it from adding cards after the grid has been cleared.
        if (loadWeaponsCoroutine != null) {
            StopCoroutine(loadWeaponsCoroutine);
            loadWeaponsCoroutine = null;
        }

        // Destroying items from list
        if (Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform.childCount > 0) {
            foreach (Transform child in Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform) {
                // Unity destroys objects at the end of the frame, so removing children while
                // iterating over the transform does not disturb the loop.
                GameObject.Destroy(child.gameObject);
            }
        }
        baseCell = null;
    }

    public void RefreshLabels() {
        RefreshItemsCosts();
    }

    /// <summary>
    /// Returns at once when gold and gems match the snapshot, unless forceUpdate is true.
    /// </summary>
    public void RefreshItemsCosts(bool forceUpdate = false) {
        if (previousGems == Singleton<cData>.Instance.PlayerData.Gems
            && previousCoins == Singleton<cData>.Instance.PlayerData.Gold && !forceUpdate) {
                return;
        }

        int coins = 0;
        int diamonds = 0;

        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
        // Works from the cards currently in the grid rather than from itemsRefDict, reading each
        // price back from its label text.
        rMarketItem[] refList = Singleton<cArmyMarket>.Instance.armyMarketRef.grid.GetComponentsInChildren<rMarketItem>();

        foreach (rMarketItem itm in refList) {
            coins = GenericHelper.IntValue(itm.coinsCount.text);
            diamonds = GenericHelper.IntValue(itm.diamondsCount.text);

            // Follows the same rule as SetWeaponData: red only when the price is above both Gold
            // and BankCoins. A price that parses to zero stays white.
            if (coins > 0 && coins > Singleton<cData>.Instance.PlayerData.Gold
                && coins > Singleton<cData>.Instance.PlayerData.BankCoins) {
                GenericHelper.SetLessCurrencyTextColor(itm.coinsCount);
            } else {
                itm.coinsCount.color = Color.white;
            }

            if (diamonds > 0 && diamonds > Singleton<cData>.Instance.PlayerData.Gems) {
                GenericHelper.SetLessCurrencyTextColor(itm.diamondsCount);
            } else {
                itm.diamondsCount.color = Color.white;
            }
        }
    }
}
