/*
 * Builds and fills the base market dialog, which has four tabs: buildings, defence, decor and
 * floors. OpenBaseDlg shows the dialog and starts the buildings list. Each Load method saves the
 * player's gems and gold, then starts a coroutine that creates one cell per visible, non-VIP
 * catalog item and spreads the work over frames. The handle for that coroutine is stored in a
 * static field so CloseTab can stop a list that is only partly built. CloseTab destroys the cells,
 * and CloseBaseDlg runs CloseTab before hiding the dialog. RefreshLabels updates the currency and
 * score labels and recolors prices that the player can no longer afford.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The protected constructor lets only this class and subclasses create instances, so callers reach
/// the view through Singleton&lt;cBaseView&gt;.Instance.
/// </summary>
public class cBaseView : Singleton<cBaseView> {

    /// <summary>
    /// Set to null in CloseBaseDlg along with the two cell references.
    /// </summary>
    public GameObject scroll;
    /// <summary>
    /// Holds the building or defence cell that the running coroutine is filling. It is cleared when
    /// that coroutine ends and when the dialog closes.
    /// </summary>
    GameObject baseCell;
    /// <summary>
    /// Does the same job as baseCell, but for the decor and floor cells that sit in the two-row
    /// grids.
    /// </summary>
    GameObject decoreCell;

    /// <summary>
    /// The handles are static and set by the matching Load method. CloseTab uses them to stop a
    /// list that is still being built, then sets them back to null.
    /// </summary>
    static Coroutine loadBuildingCoroutine = null;
    static Coroutine loadDecoreCoroutine = null;
    static Coroutine loadDefenceCoroutine = null;
    static Coroutine loadFloorCoroutine = null;

    /// <summary>
    /// This is the box that building and defence images are fitted into by
    /// GenericHelper.GetImageScale.
    /// </summary>
    float boxX = 200;
    float boxY = 190;

    /// <summary>
    /// Decor images use this smaller fitting box. Floors use neither box and get a fixed scale
    /// instead.
    /// </summary>
    float smallBoxX = 110;
    float smallBoxY = 110;


    /// <summary>
    /// These hold the gold and gems seen at the last list load or the last cost refresh.
    /// RefreshItemsCosts compares against them so it can skip rescanning when neither value has
    /// changed.
    /// </summary>
    int previousCoins;
    int previousGems;

    protected cBaseView () {}


    /// <summary>
    /// Sets the four tab captions through localization keys. OpenBaseDlg calls it each time the
    /// dialog opens, so a language change made while the dialog was closed shows up on the next
    /// open.
    /// </summary>
    void Initialize () 
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_BUILDINGS", Singleton<cBase>.Instance.baseMarketRef.baseBuildingTabLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE", Singleton<cBase>.Instance.baseMarketRef.baseDefenceTabLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_DECORE", Singleton<cBase>.Instance.baseMarketRef.baseDecoreTabLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_FLOORS", Singleton<cBase>.Instance.baseMarketRef.baseFloorsTabLabel);
    }


    /// <summary>
    /// Turns on the HUD menu blocker and the base menu, selects the tab in cBase, and sets the
    /// captions and labels before the buildings list starts to load.
    /// </summary>
    public void OpenBaseDlg() 
    {
        NGUITools.SetActive(Singleton<cHUD>.Instance.hudRefs.menuBlocker, true);
        NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.baseMenu, true);

        // cBase must record the open tab before the list loads, because CloseTab later uses that
        // record to decide which coroutine to stop.
        Singleton<cBase>.Instance.SelectTab();

        Initialize();
        RefreshLabels();
        // This saves gold and gems again after RefreshLabels has run, then starts building cells
        // over several frames, so the method returns before the list is complete.
        LoadBaseBuildings();

    }

    /// <summary>
    /// CloseTab runs first because it reads cBase.currentTab, stops the matching coroutine and
    /// destroys the cells. Only after that are the references cleared and the dialog closed.
    /// </summary>
    public void CloseBaseDlg() {

        CloseTab();
        scroll = null;
        baseCell = null;
        decoreCell = null;

        // The blocker is turned off one frame later instead of right away, so it stays up while
        // the market dialog is closing.
        Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
        Singleton<cMarket>.Instance.CloseMarketMainDialog();
        
    }

    /// <summary>
    /// Stops only the coroutine for the tab that cBase.currentTab names. That value must still
    /// point to the open tab when this runs, and it is reset to None at the end.
    /// </summary>
    public void CloseTab() {

        if (Singleton<cBase>.Instance.currentTab == cBase.CurrentTab.baseBuildings)
        {
            if (loadBuildingCoroutine != null)
            {
                StopCoroutine(loadBuildingCoroutine);
                loadBuildingCoroutine = null;
            }
        }
        else if (Singleton<cBase>.Instance.currentTab == cBase.CurrentTab.defence)
        {
            if (loadDefenceCoroutine != null)
            {
                StopCoroutine(loadDefenceCoroutine);
                loadDefenceCoroutine = null;
            }
        }
        else if (Singleton<cBase>.Instance.currentTab == cBase.CurrentTab.decores)
        {
            if (loadDecoreCoroutine != null)
            {
                StopCoroutine(loadDecoreCoroutine);
                loadDecoreCoroutine = null;
            }
        }
        else if (Singleton<cBase>.Instance.currentTab == cBase.CurrentTab.floors)
        {
            if (loadFloorCoroutine != null)
            {
                StopCoroutine(loadFloorCoroutine);
                loadFloorCoroutine = null;
            }
        }

        // This clears the cells of all three grids whatever the tab was, so a tab switch always
        // starts from empty grids.
        DestroyCells();
        Singleton<cBase>.Instance.currentTab = cBase.CurrentTab.None;
    }

    /// <summary>
    /// Every Load method saves gems and gold before it starts, so RefreshItemsCosts only recolors
    /// after the balance changes from that point.
    /// </summary>
    public void LoadBaseBuildings() {

        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;

        // The handle is stored so CloseTab can stop this coroutine in the middle of the list.
        loadBuildingCoroutine = StartCoroutine(LoadBaseBuildingsCoroutine());
    }

    public void LoadDefenceBuildings() {

        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;


        loadDefenceCoroutine = StartCoroutine(LoadDefenceBuildingsCoroutine());
    }

    public void LoadDecors() {

        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;

        loadDecoreCoroutine = StartCoroutine(LoadDecorsCoroutine());
    }

    public void LoadFloors() {

        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;

        loadFloorCoroutine = StartCoroutine(LoadFloorsCoroutine());
    }

    /// <summary>
    /// Lays building cells in one row, each 260 units to the right of the last. For each item it
    /// creates the cell, places it, sets and fits the image, and then SetBaseItemData fills the
    /// labels. After the first four indices, the loop waits a frame twice per index to spread the
    /// work.
    /// </summary>
    public IEnumerator LoadBaseBuildingsCoroutine() {

        // Puts the item scroll back at a fixed start. The panel's position and its clip offset are
        // set to opposite amounts together, so the list opens at its first cell.
        Singleton<cBase>.Instance.baseMarketRef.itemsListScroll.transform.localPosition = new Vector3(-264, -20, 0);
        Singleton<cBase>.Instance.baseMarketRef.itemsListScroll.GetComponent<UIPanel>().clipOffset = new Vector2(264, 0);

        // The list order comes from GenericHelper.SortOnLevelsDiamondsCoins, so cells appear in
        // that sorted order and not in catalog order.
        List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsDiamondsCoins(Singleton<cData>.Instance.GameData.RealEstateItems);

        float posX = 0;
        for (int i = 0; i < myList.Count; i++) {

			// Indices 0 to 3 are built in the first frame. From index 4 on, the loop waits one
			// frame here and one frame before filling the data. This wait happens before the
			// visibility check, so a skipped item still costs a frame.
			if(i >= 4) yield return null;

            mIsoObjectExt item = myList[i];
            rMarketItem itemRefs = null;

			// A hidden or VIP item is skipped without moving posX forward, so the visible cells
			// stay packed together. For example, if item 1 is skipped, item 2 sits at x = 260.
			if (item.IsVip || item.IsVisible == 0) // don't diplay the VIP items
				continue;

			baseCell = GameObject.Instantiate(Singleton<cMarket>.Instance.marketRef.marketBaseItem) as GameObject;
            baseCell.name = "item";
            itemRefs = baseCell.GetComponent<rMarketItem>();
			
			// The cell is attached to the grid first, so the scale and position set next are
			// measured in the grid's space.
			baseCell.transform.parent = Singleton<cBase>.Instance.baseMarketRef.grid.transform;
			baseCell.transform.localScale = Vector3.one;
			baseCell.transform.localPosition = new Vector3(posX, 0, 0);

            itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
            // Multiplies the prefab's image scale by the factor that fits the texture into the 200
            // by 190 box.
            itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRefs.image.width, itemRefs.image.height, true);

            // In tutorial mode, an unlocked item that costs coins has its cell passed to the
            // tutorial. This happens for every item in the list that meets the test, not just the
            // first one.
            if( Singleton<cTutorialNew>.Instance.IsTutorialMode() && item.UnlockLevel <= Singleton<cData>.Instance.PlayerData.Level && item.Coins > 0 )
            {
                Singleton<cTutorialNew>.Instance.SelectInfantryTent(baseCell.transform);
                // Clearing baseCell does not affect the rest of this pass, because the data is
                // still written through itemRefs.
                baseCell = null;
            }
            
			if(i >= 4) yield return null;

            SetBaseItemData(itemRefs, item);
            // The step is added only for items that were placed, so cell n sits at x = 260·n. For
            // example, the third visible cell is at x = 520.
            posX += 260;

        }

        // Clears the reference after the last cell so no finished cell is still held here.
        baseCell = null;
    }

    /// <summary>
    /// Uses the same scroll reset, sorting, skipping, four-item frame pacing and 260-unit step as
    /// the buildings list. It takes the defense catalog, has no tutorial step, and fills cells with
    /// AddDefenceItem.
    /// </summary>
    public IEnumerator LoadDefenceBuildingsCoroutine() {

        Singleton<cBase>.Instance.baseMarketRef.itemsListScroll.transform.localPosition = new Vector3(-264, -20, 0);
        Singleton<cBase>.Instance.baseMarketRef.itemsListScroll.GetComponent<UIPanel>().clipOffset = new Vector2(264, 0);

        List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsDiamondsCoins(Singleton<cData>.Instance.GameData.DefenseItems);

        float posX = 0;

        for (int i = 0; i < myList.Count; i++) {

			if(i >= 4) yield return null;


            mIsoObjectExt item = myList[i];
            rMarketItem itemRefs = null;

			if (item.IsVip || item.IsVisible == 0) // don't diplay the VIP items
				continue;

			baseCell = GameObject.Instantiate(Singleton<cMarket>.Instance.marketRef.marketBaseItem) as GameObject;
            baseCell.name = "item";
            itemRefs = baseCell.GetComponent<rMarketItem>();
			
			baseCell.transform.parent = Singleton<cBase>.Instance.baseMarketRef.grid.transform;
			baseCell.transform.localPosition = new Vector3(posX, 0, 0);
			baseCell.transform.localScale = Vector3.one;

            itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
            itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRefs.image.width, itemRefs.image.height, true);
            
			if(i >= 4) yield return null;
	
			AddDefenceItem(itemRefs, item);

			posX += 260;

        }

        baseCell = null;
    }

    /// <summary>
    /// Places decor cells in two rows. Cells go to grid1 and grid2 in turn, and each pair shares
    /// one x position. The list waits frames only from index 8 on, because these cells are smaller.
    /// </summary>
    public IEnumerator LoadDecorsCoroutine() {

        float posX = 0;

        // Resets the decor/floor scroll the same way the item scroll is reset, since decor and
        // floors use that separate panel.
        Singleton<cBase>.Instance.baseMarketRef.decoreFloorScroll.transform.localPosition = new Vector3(-264, -20, 0);
        Singleton<cBase>.Instance.baseMarketRef.decoreFloorScroll.GetComponent<UIPanel>().clipOffset = new Vector2(264, 0);

        bool isUperGridItem = true;


        List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsDiamondsCoins(Singleton<cData>.Instance.GameData.DecorItems);

        for (int i = 0; i < myList.Count; i++) {

			// Indices 0 to 7 are built in the first frame. From index 8 on, the loop waits two
			// frames per index, and a skipped item still costs one of those frames.
			if(i >= 8) yield return null;


            mIsoObjectExt item = myList[i];
            rMarketItem itemRefs = null;

			if (item.IsVip || item.IsVisible == 0) // don't diplay the VIP items
				continue;

			decoreCell = GameObject.Instantiate(Singleton<cMarket>.Instance.marketRef.marketDecoreFloorItem) as GameObject;
			decoreCell.name = "item";
			itemRefs = decoreCell.GetComponent<rMarketItem>();

            // These three widgets are moved to fixed spots on the decor cell before the data is
            // filled in.
            itemRefs.reputation.transform.localPosition = new Vector2(-107, 109);
            itemRefs.coins.transform.localPosition = new Vector2(-88.5f, 98);
            itemRefs.image.transform.localPosition = new Vector2(50, -19);

            // Each cell alternates between the two rows. posX grows only after a cell goes into
            // the lower row. For example, visible cells 0 and 1 are at x = 0 and cells 2 and 3 are
            // at x = 250. A skipped item does not flip the row.
            if (isUperGridItem)
            {

                decoreCell.transform.parent = Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid1.transform;
                decoreCell.transform.localPosition = new Vector3(posX, 0, 0);
                decoreCell.transform.localScale = Vector3.one;
                isUperGridItem  = false;

            }
            else {

                decoreCell.transform.parent = Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid2.transform;
                decoreCell.transform.localScale = Vector3.one;
                decoreCell.transform.localPosition = new Vector3(posX, 0, 0);
                posX += 250;
                isUperGridItem = true;
            }


            itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
            // Decor images are fitted into the 110 by 110 box and not the larger building box.
            itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(smallBoxX, smallBoxY, itemRefs.image.width, itemRefs.image.height, true);
            
			if(i >= 8) yield return null;

            AddDecoreItem(itemRefs, item); 
        }

        decoreCell = null;
    }

    /// <summary>
    /// Uses the same two-row layout and scroll reset as decor, but it reads the ground catalog,
    /// scales images by a fixed amount and fills cells with AddFloorItem.
    /// </summary>
    public IEnumerator LoadFloorsCoroutine() {

        Singleton<cBase>.Instance.baseMarketRef.decoreFloorScroll.transform.localPosition = new Vector3(-264, -20, 0);
        Singleton<cBase>.Instance.baseMarketRef.decoreFloorScroll.GetComponent<UIPanel>().clipOffset = new Vector2(264, 0);

        bool isUperGridItem = true;


        List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsDiamondsCoins(Singleton<cData>.Instance.GameData.GroundsItems);

        float posX = 0;

        for (int i = 0; i < myList.Count; i++) {

			// This wait starts at index 8, while the wait before the data starts at index 4. So
			// indices 4 to 7 each wait one frame, and later indices wait two.
			if(i >= 8) yield return null;

            mIsoObjectExt item = myList[i];
            rMarketItem itemRefs = null;

			if (item.IsVip || item.IsVisible == 0) // don't diplay the VIP items
				continue;

			decoreCell = GameObject.Instantiate(Singleton<cMarket>.Instance.marketRef.marketDecoreFloorItem) as GameObject;
			decoreCell.name = "item";
			itemRefs = decoreCell.GetComponent<rMarketItem>();


            if (isUperGridItem)
            {
                decoreCell.transform.parent = Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid1.transform;
                decoreCell.transform.localPosition = new Vector3(posX, 0, 0);
                decoreCell.transform.localScale = Vector3.one;
                isUperGridItem  = false;
            }
            else {
                decoreCell.transform.parent = Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid2.transform;
                decoreCell.transform.localScale = Vector3.one;
                decoreCell.transform.localPosition = new Vector3(posX, 0, 0);
                posX += 250;
                isUperGridItem = true;
            }


            itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
            // The prefab scale is multiplied by a fixed 1.6 and not fitted to a box, so the
            // displayed size depends on the texture's own size.
            itemRefs.image.transform.localScale *= 1.6f;
            
			if(i >= 4) yield return null;


			AddFloorItem(itemRefs, item);
		}

        decoreCell = null;
    }



    /// <summary>
    /// Fills a building cell. Farm plots are locked by a plot limit and not by player level. Other
    /// items are locked by level, and when unlocked they show one main stat plus defense,
    /// reputation, price, sold-out and owned markers.
    /// </summary>
    private void SetBaseItemData(rMarketItem itemRefs, mIsoObjectExt item)
    {
        itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
        itemRefs.ItemId = item.ItemID;
        itemRefs.ItemType = item.ItemType;

        // The sold banner starts hidden, and only the sold-out test further down can show it.
        NGUITools.SetActive(itemRefs.sold, false);

        // Farm plots ignore UnlockLevel. They lock once the player owns FarmPlotLimit or more. For
        // example, with a limit of 6 and 6 owned, the card locks and shows FarmPlotNextLevel as
        // the required level.
        if (item.ItemType == (int)kServer.TYPE_FARM_PLOTS) // farm
        {

            if (Singleton<cData>.Instance.GameData.FarmPlotLimit <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID))
            {
                itemRefs.isLocked = true;

                NGUITools.SetActive(itemRefs.unlockedState, false);
                NGUITools.SetActive(itemRefs.lockedState, true);
                Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
                Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
                itemRefs.unlockLevelCount.text = Singleton<cData>.Instance.GameData.FarmPlotNextLevel.ToString();
                itemRefs.image.alpha = 0.6f;
            }
            else {

                // An unlocked farm plot shows its description and owned count but never a price in
                // this branch.
                itemRefs.image.alpha = 1f;

                NGUITools.SetActive(itemRefs.unlockedState, true);

                NGUITools.SetActive(itemRefs.description.gameObject, true);

                NGUITools.SetActive(itemRefs.lockedState, false);

                if (Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
                {
                    NGUITools.SetActive(itemRefs.ownedItems, true);
                    itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
                }
                else
                {
                    NGUITools.SetActive(itemRefs.ownedItems, false);
                }


                Singleton<cLocale>.Instance.SetLabelString("KEY_FARM_PLOT_DESC", itemRefs.description);
            }

        }
        else  {

            // The item is locked while the player's level is below UnlockLevel. For example, at
            // level 4 an item that unlocks at 5 is locked, and at level 5 it is unlocked.
            if (Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel) // Player doesn't meet level requirements, show locked state
            {
                // Diamonds take priority over themed when picking the frame. A themed item and a
                // regular item get the same gray frame while locked.
                if (item.Diamonds > 0)
                {
                    // Diamond item, show locked state for vip
                    itemRefs.itemBgLockedFrame.spriteName = "marketCardDarkGray";
                }
                else if (item.IsThemed)
                {
                    // Themed item, show locked state for theme
                    itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
                }
                else
                {
                    // Regular item
					itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
                }

                NGUITools.SetActive(itemRefs.unlockedState, false);
                NGUITools.SetActive(itemRefs.lockedState, true);
                Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
                Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
                itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
                itemRefs.isLocked = true;
                // A locked card is dimmed to 0.6 alpha, and an unlocked card is set back to full
                // alpha.
                itemRefs.image.alpha = 0.6f;
               
            }
            else { // Player meets level requirements, show unlocked state

                // The unlocked frame also checks diamonds first, then themed, then falls back to
                // regular. Each of the three cases has its own color here.
                if (item.Diamonds > 0)
                {
                    // Diamond item, show unlocked state for vip
					itemRefs.itemBgUnlockedFrame.spriteName = "marketCardPurple";
                }
                else if (item.IsThemed)
                {
                    // Themed item, show unlocked state for theme
					itemRefs.itemBgUnlockedFrame.spriteName = "marketCardOrange";
                }
                else
                {
                    // Regular item
					itemRefs.itemBgUnlockedFrame.spriteName = "marketCardGreen";
                }


                itemRefs.image.alpha = 1f;

                NGUITools.SetActive(itemRefs.unlockedState, true);


                NGUITools.SetActive(itemRefs.lockedState, false);

                // Every stat, price and description widget is hidden first, so only the ones
                // chosen below show, whatever the prefab has active by default.
                NGUITools.SetActive(itemRefs.army, false);
                NGUITools.SetActive(itemRefs.energy, false);
                NGUITools.SetActive(itemRefs.income, false);
                NGUITools.SetActive(itemRefs.reputation, false);
                NGUITools.SetActive(itemRefs.stamina, false);
                NGUITools.SetActive(itemRefs.defence, false);
                NGUITools.SetActive(itemRefs.coins, false);
                NGUITools.SetActive(itemRefs.diamonds, false);
                NGUITools.SetActive(itemRefs.description.gameObject, false);

                itemRefs.isLocked = false;
                Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
                // The owned count is written here even when it is zero. The owned group itself is
                // only shown at the end when the count is above zero.
                itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();

                // Only one main stat is shown, checked in this order: income, army, energy,
                // stamina. For example, an item with both income and army capacity shows only
                // income.
                if( item.Income > 0 ) {

                    NGUITools.SetActive(itemRefs.income, true);
                    itemRefs.incomeCount.text = item.Income.ToString();
                    itemRefs.incomeTime.text = GenericHelper.GetTimeFormat(item.MaturityTime);

                }
                else if (item.ArmyCapacity > 0) {

                    NGUITools.SetActive(itemRefs.army, true);
                    // The text is made from the localized "max" word, the localized stat name and
                    // a plus sign with the value. For example, it reads as MAX ARMY +10.
                    itemRefs.armyCount.text = Singleton<cLocale>.Instance.GetString("KEY_MAX") + " " + Singleton<cLocale>.Instance.GetString("KEY_ARMY") + " +" + item.ArmyCapacity.ToString();               
                }
                else if (item.BuildingEnergy > 0) {

                    NGUITools.SetActive(itemRefs.energy, true);
                    itemRefs.energyCount.text = Singleton<cLocale>.Instance.GetString("KEY_MAX") + " " + Singleton<cLocale>.Instance.GetString("KEY_ENERGY") + " +" + item.BuildingEnergy.ToString();

                }
                else if (item.BuildingStamina > 0) {

                    NGUITools.SetActive(itemRefs.stamina, true);
                    itemRefs.staminaCount.text = Singleton<cLocale>.Instance.GetString("KEY_MAX") + " " + Singleton<cLocale>.Instance.GetString("KEY_STAMINA") + " +" + item.BuildingStamina.ToString();
                }

  
                // Defense and reputation are checked separately from the main stat, so they can
                // show alongside it.
                if (item.Defense > 0)
                {
                    NGUITools.SetActive(itemRefs.defence, true);
                    NGUITools.SetActive(itemRefs.armyDefence, false);
                    NGUITools.SetActive(itemRefs.buildingDefence, true);

                    itemRefs.defenceCount.text = item.Defense.ToString();
                }

                if (item.Reputation > 0) {

                    NGUITools.SetActive(itemRefs.reputation, true);
                    itemRefs.reputationCount.text = ((item.Reputation > 0 ? item.Reputation : 0)).ToString();
                }

                // When an item has income but no reputation and no defense, the price widget moves
                // to posA, the spot those widgets would otherwise take. Coins are moved in
                // preference to diamonds.
                if (item.Income > 0 && item.Reputation < 1 && item.Defense < 1) {

                    var posA = new Vector2(-44, -23.6f);

                    if (item.Coins > 0)
                    {
                        itemRefs.coins.transform.localPosition = posA;
                    }
                    else if (item.Diamonds > 0) {

                        itemRefs.diamonds.transform.localPosition = posA;
                    }
                }

                // The coin price wins when both prices are set. The price is tinted as
                // unaffordable only if it is more than both Gold and BankCoins. For example, a
                // cost of 500 with 300 gold and 600 in the bank stays white.
                if (item.Coins > 0)
                {
                    NGUITools.SetActive(itemRefs.coins, true);
                    itemRefs.coinsCount.text = item.Coins.ToString();

                    if (item.Coins > Singleton<cData>.Instance.PlayerData.Gold && item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins)
                    {
                        GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
                    }
                    else {
                        itemRefs.coinsCount.color = Color.white;
                    }

                }
                else if (item.Diamonds > 0)
                {
                    NGUITools.SetActive(itemRefs.diamonds, true);
                    itemRefs.diamondsCount.text = item.Diamonds.ToString();

                    // A diamond price is tinted when it is more than the player's Gems. Unlike
                    // coins, no bank balance is checked.
                    if (item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems)
                    {
                        GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
                    }
                    else {
                        itemRefs.diamondsCount.color = Color.white;
                    }
                }


                if (item.ItemType == (int)kServer.TYPE_FARM_PLOTS) { // farm has plots description

                    NGUITools.SetActive(itemRefs.reputation, false); 
                    NGUITools.SetActive(itemRefs.description.gameObject, true);
                    itemRefs.description.text = item.LongDesc;
                    Singleton<cLocale>.Instance.SetLabelString("KEY_FARM_PLOT_DESC", itemRefs.description);

                }
                else {

                    // A MaxCount of 0 means there is no cap. Otherwise the card shows sold out and
                    // is locked once the owned count reaches the cap. For example, with MaxCount 1
                    // and 1 owned, the card is sold out.
                    if (item.MaxCount > 0 && item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) && item.ItemType != (int)kServer.TYPE_FARM_PLOTS)
                    {
                        NGUITools.SetActive(itemRefs.sold, true);
                        Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
                        itemRefs.isLocked = true;

                    }

                }

                // The owned group is shown only when the player owns at least one of the item.
                if (Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
                {
                    NGUITools.SetActive(itemRefs.ownedItems, true);
                    itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
                }
                else
                {
                    NGUITools.SetActive(itemRefs.ownedItems, false);
                }
            }
        }
    }


	/// <summary>
	/// Fills a defence cell with the same locked/unlocked rules as buildings. The only stats it
	/// shows are defense and price, followed by the sold-out and owned markers.
	/// </summary>
	private void AddDefenceItem(rMarketItem itemRefs, mIsoObjectExt item)
    {

        itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);


        itemRefs.ItemId = item.ItemID;
        itemRefs.ItemType = item.ItemType;

        NGUITools.SetActive(itemRefs.sold, false);

        // Items of the defense type have their price and defence widgets moved to fixed spots
        // before the lock test. This happens whether or not the card ends up locked.
        if (item.ItemType == (int)kServer.TYPE_DEFENSE) {

            var pos =  new Vector2(-44, -25);

            if(item.Coins > 0) {

                itemRefs.coins.transform.localPosition = pos;
            }
            else if (item.Diamonds > 0) {

                itemRefs.diamonds.transform.localPosition = pos;
            }

            itemRefs.defence.transform.localPosition = new Vector2(-62, -22);
        }

		// The card is locked by player level against UnlockLevel, and the frame is chosen as
		// diamonds, then themed, then regular, just as for buildings.
		if (Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel) // Player doesn't meet level requirements, show locked state
        {
			if (item.Diamonds > 0)
			{
				// Diamond item, show locked state for vip
				itemRefs.itemBgLockedFrame.spriteName = "marketCardDarkGray";
			}
			else if (item.IsThemed)
			{
				// Themed item, show locked state for theme
				itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
			}
			else
			{
				// Regular item
				itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
			}

            NGUITools.SetActive(itemRefs.unlockedState, false);
            NGUITools.SetActive(itemRefs.lockedState, true);
            Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
            Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
            itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
            itemRefs.isLocked = true;
            itemRefs.image.alpha = 0.6f;
        }
        else { // Player meets level requirements, show unlocked state

			if (item.Diamonds > 0)
			{
				// Diamond item, show unlocked state for vip
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardPurple";
			}
			else if (item.IsThemed)
			{
				// Themed item, show unlocked state for theme
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardOrange";
			}
			else
			{
				// Regular item
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardGreen";
			}

            itemRefs.image.alpha = 1f;

            NGUITools.SetActive(itemRefs.unlockedState, true);
            NGUITools.SetActive(itemRefs.lockedState, false);

            // All stat and price widgets are hidden first, so only defense and the chosen price
            // show on an unlocked card.
            NGUITools.SetActive(itemRefs.army, false);
            NGUITools.SetActive(itemRefs.energy, false);
            NGUITools.SetActive(itemRefs.income, false);
            NGUITools.SetActive(itemRefs.reputation, false);
            NGUITools.SetActive(itemRefs.stamina, false);
            NGUITools.SetActive(itemRefs.defence, false);
            NGUITools.SetActive(itemRefs.coins, false);
            NGUITools.SetActive(itemRefs.diamonds, false);
            NGUITools.SetActive(itemRefs.description.gameObject, false);

            itemRefs.isLocked = false;
            Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
            itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();

            if (item.Defense > 0) {
                NGUITools.SetActive(itemRefs.defence, true);
                NGUITools.SetActive(itemRefs.armyDefence, false);
                NGUITools.SetActive(itemRefs.buildingDefence, true);

                itemRefs.defenceCount.text = item.Defense.ToString();
            }


            // Coins are preferred over diamonds. Coins are tinted when they exceed both Gold and
            // BankCoins, and diamonds when they exceed Gems.
            if (item.Coins > 0) {
                NGUITools.SetActive(itemRefs.coins, true);
                itemRefs.coinsCount.text = item.Coins.ToString();

                if (item.Coins > Singleton<cData>.Instance.PlayerData.Gold && item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins)
                {
                    GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
                }
                else {
                    itemRefs.coinsCount.color = Color.white;
                }
            }
            else if (item.Diamonds > 0) {
                NGUITools.SetActive(itemRefs.diamonds, true);
                itemRefs.diamondsCount.text = item.Diamonds.ToString();

                if (item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems)
                {
                    GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
                }
                else {
                    itemRefs.diamondsCount.color = Color.white;
                }
            }

            // A nonzero MaxCount that the owned count has reached shows the sold-out banner and
            // locks the card.
            if (item.MaxCount > 0 && item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID))
            {
                NGUITools.SetActive(itemRefs.sold, true);
                Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
                itemRefs.isLocked = true;

            }

            if (Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
            {
                NGUITools.SetActive(itemRefs.ownedItems, true);
                itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
            }
            else
            {
                NGUITools.SetActive(itemRefs.ownedItems, false);
            }
        }
    }

    /// <summary>
    /// Fills a decor cell. Its level lock and frame sprites match buildings. An unlocked card shows
    /// reputation, one price, the owned count and a sold-out marker.
    /// </summary>
    private void AddDecoreItem(rMarketItem itemRefs, mIsoObjectExt item)
    {
        itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);

        itemRefs.ItemId = item.ItemID;
        itemRefs.ItemType = item.ItemType;

        // The locked branch does not touch the sold or owned widgets, so a locked card keeps
        // whatever state the prefab gave them.
        if (Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel) // Player doesn't meet level requirements, show locked state
        {
            if (item.Diamonds > 0)
            {
                // Diamond item, show locked state for vip
                itemRefs.itemBgLockedFrame.spriteName = "marketCardDarkGray";
            }
            else if (item.IsThemed)
            {
                // Themed item, show locked state for theme
                itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
            }
            else
            {
                // Regular item
				itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
            }

            NGUITools.SetActive(itemRefs.unlockedState, false);
            NGUITools.SetActive(itemRefs.lockedState, true);
            Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
            Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
            itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
            itemRefs.isLocked = true;
            itemRefs.image.alpha = 0.6f;
        }
        else { // Player meets level requirements, show unlocked state

            if (item.Diamonds > 0)
            {
                // Diamond item, show unlocked state for vip
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardPurple";
            }
            else if (item.IsThemed)
            {
                // Themed item, show unlocked state for theme
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardOrange";
            }
            else
            {
                // Regular item
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardGreen";
            }


            itemRefs.image.alpha = 1f;

            NGUITools.SetActive(itemRefs.unlockedState, true);
            NGUITools.SetActive(itemRefs.lockedState, false);

            // Reputation, both prices, the owned group and the sold banner are hidden first. Each
            // is shown again below only if its own test passes.
            NGUITools.SetActive(itemRefs.reputation, false);
            NGUITools.SetActive(itemRefs.coins, false);
            NGUITools.SetActive(itemRefs.diamonds, false);
            NGUITools.SetActive(itemRefs.ownedItems, false);
            NGUITools.SetActive(itemRefs.sold, false);

            itemRefs.isLocked = false;

            Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);

            // The owned count is written only when it is above zero. Otherwise it stays hidden
            // with no text set.
            if (Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
            {
                NGUITools.SetActive(itemRefs.ownedItems, true);
                itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
            }

            if (item.Reputation > 0) {
                NGUITools.SetActive(itemRefs.reputation, true);
                itemRefs.reputationCount.text = item.Reputation.ToString();
            }

            // The coin price wins when both are set. Coins are tinted when they exceed both Gold
            // and BankCoins, and diamonds when they exceed Gems.
            if (item.Coins > 0)
            {
                NGUITools.SetActive(itemRefs.coins, true);
                itemRefs.coinsCount.text = item.Coins.ToString();

                if (item.Coins > Singleton<cData>.Instance.PlayerData.Gold && item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins)
                {
                    GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
                }
                else {
                    itemRefs.coinsCount.color = Color.white;
                }
            }
            else if (item.Diamonds > 0) {

                NGUITools.SetActive(itemRefs.diamonds, true);
                itemRefs.diamondsCount.text = item.Diamonds.ToString();

                if (item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems)
                {
                    GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
                }
                else {
                    itemRefs.diamondsCount.color = Color.white;
                }
            }

            // A nonzero cap that the owned count has reached marks the card sold out and locks it,
            // even though it passed the level check.
            if (item.MaxCount > 0 && item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID))
            {
                NGUITools.SetActive(itemRefs.sold, true);
                Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
                itemRefs.isLocked = true;
            }
        }
    }

    /// <summary>
    /// Fills a floor cell with the same rules as decor, but without reputation. The frame is shown
    /// by tinting its color, not by swapping its sprite.
    /// </summary>
    private void AddFloorItem(rMarketItem itemRefs, mIsoObjectExt item)
    {
        itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
        itemRefs.ItemId = item.ItemID;
        itemRefs.ItemType = item.ItemType;

        if (Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel) // Player doesn't meet level requirements, show locked state
        {
            // The frame is tinted with fixed colors, checking diamonds first, then themed, then
            // regular (white). The unlocked branch below uses the same three colors.
            if (item.Diamonds > 0)
            {
                // Diamond item, show locked state for vip
                itemRefs.itemBgLockedFrame.color = new Color(0.33333334f, 0.16078432f, 0.9843137f);
            }
            else if (item.IsThemed)
            {
                // Themed item, show locked state for theme
                itemRefs.itemBgLockedFrame.color = new Color(0.003921569f, 0.6117647f, 0.6627451f);
            }
            else
            {
                // Regular item
                itemRefs.itemBgLockedFrame.color = new Color(1f, 1f, 1f);
            }

            NGUITools.SetActive(itemRefs.unlockedState, false);
            NGUITools.SetActive(itemRefs.lockedState, true);
            Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
            Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
            itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
            itemRefs.isLocked = true;
            itemRefs.image.alpha = 0.6f;


        }
        else { // Player meets level requirements, show unlocked state

            if (item.Diamonds > 0)
            {
                // Diamond item, show unlocked state for vip

                itemRefs.itemBgUnlockedFrame.color = new Color(0.33333334f, 0.16078432f, 0.9843137f);
            }
            else if (item.IsThemed)
            {
                // Themed item, show unlocked state for theme
                itemRefs.itemBgUnlockedFrame.color = new Color(0.003921569f, 0.6117647f, 0.6627451f);
            }
            else
            {
                // Regular item

                itemRefs.itemBgUnlockedFrame.color = new Color(1f, 1f, 1f);
            }


            itemRefs.image.alpha = 1f;

            NGUITools.SetActive(itemRefs.unlockedState, true);
            NGUITools.SetActive(itemRefs.lockedState, false);
            // Reputation is hidden here and never turned back on, so floor cards show no
            // reputation.
            NGUITools.SetActive(itemRefs.reputation, false);
            NGUITools.SetActive(itemRefs.coins, false);
            NGUITools.SetActive(itemRefs.diamonds, false);
            NGUITools.SetActive(itemRefs.ownedItems, false);
            NGUITools.SetActive(itemRefs.sold, false);

            itemRefs.isLocked = false;

            Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);

            if (Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
            {
                NGUITools.SetActive(itemRefs.ownedItems, true);
                itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
            }

            // Coins are preferred over diamonds, and the affordability tints follow the same
            // Gold/BankCoins and Gems rules as the other cell types.
            if (item.Coins > 0)
            {
                NGUITools.SetActive(itemRefs.coins, true);
                itemRefs.coinsCount.text = item.Coins.ToString();

                if (item.Coins > Singleton<cData>.Instance.PlayerData.Gold && item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins)
                {
                    GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
                }
                else {
                    itemRefs.coinsCount.color = Color.white;
                }
            }
            else if (item.Diamonds > 0) {

                NGUITools.SetActive(itemRefs.diamonds, true);
                itemRefs.diamondsCount.text = item.Diamonds.ToString();

                if (item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems)
                {
                    GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
                }
                else {
                    itemRefs.diamondsCount.color = Color.white;
                }
            }


            // A nonzero MaxCount that the owned count has reached shows sold out and locks the
            // card.
            if (item.MaxCount > 0 && item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID))
            {
                NGUITools.SetActive(itemRefs.sold, true);
                Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
                itemRefs.isLocked = true;
            }
        }
    }


    // Update labels (gold/gems)
    public void RefreshLabels()
    {

        // Writes the gold, gems, army, attack and defense totals into the header labels, then lets
        // RefreshItemsCosts recolor the prices.
        Singleton<cBase>.Instance.baseMarketRef.coinsLabel.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
        Singleton<cBase>.Instance.baseMarketRef.diamondsLabel.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();

        Singleton<cBase>.Instance.baseMarketRef.armyLabel.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();
        Singleton<cBase>.Instance.baseMarketRef.attackLabel.text = Singleton<cData>.Instance.PlayerData.AttackScore.ToString();
        Singleton<cBase>.Instance.baseMarketRef.defenseLabel.text = Singleton<cData>.Instance.PlayerData.DefenseScore.ToString();


        // This runs after the labels are set. It only rescans the cells if gold or gems differ
        // from the saved values.
        RefreshItemsCosts();
    }

    // Destroy all active buildings representations on scroll
    void DestroyCells() {

        // Each grid is cleared by destroying every child cell. Unity's Destroy takes effect at the
        // end of the frame, so the children being looped over stay in place during this loop.
        if (Singleton<cBase>.Instance.baseMarketRef.grid.transform.childCount > 0)
        {
            foreach (Transform child in Singleton<cBase>.Instance.baseMarketRef.grid.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        if (Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid1.transform.childCount > 0)
        {
            foreach (Transform child in Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid1.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        if (Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid2.transform.childCount > 0)
        {
            foreach (Transform child in Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid2.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

    }

    /// <summary>
    /// Re-tints prices after gold or gems change. It reads each cell's price back from its label
    /// text and uses the same affordability rules as the fill methods.
    /// </summary>
    void RefreshItemsCosts() {

        // If gold and gems both match the saved values, nothing is rescanned. A change in
        // BankCoins alone does not trigger a rescan, because it is not part of the saved values.
        if (previousGems == Singleton<cData>.Instance.PlayerData.Gems && previousCoins == Singleton<cData>.Instance.PlayerData.Gold)
            return;

        int coins = 0;
        int gems = 0;

        // The new balance is saved before the scan, so the next call skips unless the balance
        // changes again.
        previousGems = Singleton<cData>.Instance.PlayerData.Gems;
        previousCoins = Singleton<cData>.Instance.PlayerData.Gold;

        // Only cells under the main grid are scanned, which are the building and defence cards.
        // Decor and floor cells in the two row grids keep their earlier tint.
        var items = Singleton<cBase>.Instance.baseMarketRef.grid.GetComponentsInChildren<rMarketItem>();
        foreach (var item in items)
        {
            // The price is read back from the label text. The later checks require a value above
            // zero, so a label that parses to 0 is always set back to white.
            coins = GenericHelper.IntValue(item.coinsCount.text);
            gems = GenericHelper.IntValue(item.diamondsCount.text);

            // For example, a label showing 800 with 500 gold and 900 in the bank stays white. With
            // 700 in the bank, it gets the less-currency color.
            if (coins > 0 && coins > Singleton<cData>.Instance.PlayerData.Gold && coins > Singleton<cData>.Instance.PlayerData.BankCoins)
            {
                GenericHelper.SetLessCurrencyTextColor(item.coinsCount);
            }
            else {
                item.coinsCount.color = Color.white;
            }

            // Gems use only the gem balance. For example, a price of 30 with 25 gems is tinted,
            // and with 30 gems it is white.
            if (gems > 0 && gems > Singleton<cData>.Instance.PlayerData.Gems)
            {
                GenericHelper.SetLessCurrencyTextColor(item.diamondsCount);
            }
            else {
                item.diamondsCount.color = Color.white;
            }
        }
	}
}
