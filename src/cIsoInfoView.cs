/*
 * Shows the info dialog for one iso item. ShowInfoDialog creates the "IsoInfoDlg" prefab under the
 * HUD camera and pushes it on the view stack with cIsoUI's CloseInfoView as the close callback. It
 * then fills the name, picture, up to three stat slots, owned count, sell value and description
 * from mIsoUIItemData, and a crop-market item overrides several of these. A real-estate item with
 * income shows the collect box instead of stat slots. The refs and item fields set there are read
 * by UpdateIncomeUI and UpdateSlotInfo, so those helpers depend on ShowInfoDialog having run.
 * Close pops the view and, one frame later, destroys every object this instance created.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

public class cIsoInfoView {

    /// <summary>
    /// Name of the prefab loaded through Resources.Load.
    /// </summary>
    public const string PREFAB_INFO_DLG = "IsoInfoDlg";

    /// <summary>
    /// Sprite names passed to UpdateSlotInfo as the icon of a stat slot.
    /// </summary>
    public const string ICON_ARMY = "armyIcon";
    public const string ICON_ATTACK = "attackIcon";
    public const string ICON_DEFENSE = "defenseIcon";
    public const string ICON_BASE_DEFENSE = "baseDefenseIcon";
    public const string ICON_ENERGY = "energyIcon";
    public const string ICON_REPUTATION = "reputationIcon";
    public const string ICON_STAMINA = "staminaIcon";
    public const string ICON_COIN = "goldIcon";
    public const string ICON_XP = "xpIcon";
    public const string ICON_INCOME = "goldStack";
    public const string ICON_UPGRADE = "icon_upgrade";

    private const string VALUE_BAR_COINS = "sell_price_bg";
    private const string VALUE_BAR_INCOME = "income_bg";

    /// <summary>
    /// Stays null until ShowInfoDialog runs, and Close returns at once while it is null.
    /// </summary>
    private rIsoInfo refs;

    private mIsoUIItemData item;

	private GameObject infoDlg;

    /// <summary>
    /// Records every object made by CreateGameObjectFromPrefab, so CloseExecute can destroy them.
    /// </summary>
    private List<GameObject> instantiatedObjects = new List<GameObject>();

    /// <summary>
    /// In scout mode the bottom value bar is hidden, and everything else is filled as usual.
    /// </summary>
    public void ShowInfoDialog(mIsoUIItemData item, bool scoutMode = false)
    {
        this.item = item;
        infoDlg = CreateGameObjectFromPrefab(PREFAB_INFO_DLG, Singleton<cHUD>.Instance.hudRefs.camera.transform);

        Singleton<cViewStack>.Instance.PushView(infoDlg, Singleton<cIsoUI>.Instance.CloseInfoView, DIALOG_TYPES.ISO_INFO_VIEW);

        refs = infoDlg.GetComponent<rIsoInfo>();

        if (scoutMode)
        {
            refs.bottomValueBar.gameObject.SetActive(false);
        }

        if (item.cropMarketItem != null)
        {
			refs.itemName.text = item.cropMarketItem.cropName;
        }
        else
        {
            // The localized name is looked up from the iso object, with item.name passed as the
            // fallback.
            refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.isoObject.MultiLingualItemName, item.name);
        }


        if (item.itemType == (int)kServer.TYPE_VEHICLE)
        {
            // Vehicles show the owned count after the name, as in "name (x3)".
            refs.itemName.text += " (x" + item.ownedCount.ToString() + ")";
        }

        UITexture tex = refs.itemPic;
        // The widget size is captured before GetUIImage, which may change tex's width and height.
        // The fit box is 1.8 times that size, so a 100 x 80 widget gives a 180 x 144 box.
        int maxWidth = tex.width;
        int maxHeight = tex.height;

        if (item.cropMarketItem != null)
        {
            tex.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item.cropMarketItem.catalogItem, tex);
        }
        else
        {
            tex.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item.isoObject, tex);
        }

		refs.itemPic.transform.localScale *= GenericHelper.GetImageScale(maxWidth * 1.8f, maxHeight * 1.8f, tex.width, tex.height, true);

        // Only real estate with positive income takes this branch. It fills the collect box and
        // leaves every stat slot unset.
        if (item.itemType == (int)kServer.TYPE_REAL_ESTATE && item.income > 0)
        {
            UpdateIncomeUI();
        }
        else
        {
            // Each filled stat takes the current slot and then moves slotIndex on by one. Example:
            // a weapon with attack 5 and defense 3 puts attack in slot 1 and defense in slot 2,
            // and slotIndex ends at 3.
            int slotIndex = 1;
            if (item.attack > 0)
            {
                UpdateSlotInfo(slotIndex, ICON_ATTACK, Singleton<cLocale>.Instance.GetString("KEY_ATTACK"), item.attack.ToString());
                slotIndex += 1;
            }
            if (item.defense > 0)
            {
                if (item.itemType == (int)kServer.TYPE_VEHICLE || item.itemType == (int)kServer.TYPE_WEAPONS || item.itemType == (int)kServer.TYPE_ARMOR)
                {
                    UpdateSlotInfo(slotIndex, ICON_DEFENSE, Singleton<cLocale>.Instance.GetString("KEY_DEFENSE"), item.defense.ToString());
                }
                else if (item.itemType == (int)kServer.TYPE_DEFENSE)
                {
                    // Defense items show defense multiplied by the upgrade level, so 10 at level 3
                    // shows 30. The level then takes the next slot, so this branch uses two slots.
                    UpdateSlotInfo(slotIndex, ICON_BASE_DEFENSE, Singleton<cLocale>.Instance.GetString("KEY_BASE_DEFENSE"), (item.defense * item.currentUpgradeLevel).ToString());
                    slotIndex += 1;
                    UpdateSlotInfo(slotIndex, ICON_UPGRADE, Singleton<cLocale>.Instance.GetString("KEY_LEVEL"), item.currentUpgradeLevel.ToString());
                }
                else
                {
                    UpdateSlotInfo(slotIndex, ICON_BASE_DEFENSE, Singleton<cLocale>.Instance.GetString("KEY_BASE_DEFENSE"), item.defense.ToString());
                }
                // This shared step moves past the slot used by whichever defense branch ran.
                slotIndex += 1;
            }
            if (item.army > 0)
            {
                UpdateSlotInfo(slotIndex, ICON_ARMY, Singleton<cLocale>.Instance.GetString("KEY_MAX_ARMY"), item.army.ToString());
                slotIndex += 1;
            }
            if (item.energy > 0)
            {
                UpdateSlotInfo(slotIndex, ICON_ENERGY, Singleton<cLocale>.Instance.GetString("KEY_ENERGY"), item.energy.ToString());
                slotIndex += 1;
            }
            if (item.stamina > 0)
            {
                UpdateSlotInfo(slotIndex, ICON_STAMINA, Singleton<cLocale>.Instance.GetString("KEY_STAMINA"), item.stamina.ToString());
                slotIndex += 1;
            }
            if (item.reputation > 0)
            {
                UpdateSlotInfo(slotIndex, ICON_REPUTATION, Singleton<cLocale>.Instance.GetString("KEY_REPUTATION"), item.reputation.ToString());
                slotIndex += 1;
            }

            // Crop items add income and XP after any earlier stats. The fixed sizes and positions
            // below adjust the widgets of slots 1 and 2.
            if (item.cropMarketItem != null)
            {
                UpdateSlotInfo(slotIndex, ICON_INCOME, Singleton<cLocale>.Instance.GetString("KEY_INCOME"), item.cropMarketItem.saleValue);
                refs.attIcon1.GetComponent<UIWidget>().width = 35;
                refs.attIcon1.GetComponent<UIWidget>().height = 28;

                slotIndex += 1;
                UpdateSlotInfo(slotIndex, ICON_XP, Singleton<cLocale>.Instance.GetString("KEY_EXP"), item.cropMarketItem.expValue);
                refs.attIcon2.transform.localPosition = new Vector2(46, 61);
                refs.attIcon2.GetComponent<UIWidget>().width = 30;
                refs.attIcon2.GetComponent<UIWidget>().height = 31;
                // The XP slot's caption is hidden, and its value is moved left to take the
                // caption's place.
                refs.attCaption2.gameObject.SetActive(false);
                refs.attValue2.transform.localPosition = new Vector2(22, 0);
                slotIndex += 1;

                // The time box shows the crop's maturity time formatted by GetTimeFormat.
                refs.timeBox.SetActive(true);
                refs.timeCaption.text = Singleton<cLocale>.Instance.GetString("KEY_TIME") + ":";
                refs.timeValue.text = GenericHelper.GetTimeFormat(item.cropMarketItem.maturityTime);
            }

            // A value of 2 means exactly one slot was filled, so slot 1's icon is moved to where
            // slot 2's icon sits.
            if (slotIndex == 2)
            {
                refs.attIcon1.transform.localPosition = refs.attIcon2.transform.localPosition;
            }
        }

        refs.ownedCaption.text = Singleton<cLocale>.Instance.GetString("KEY_OWNED");
        if (item.cropMarketItem != null)
        {
            // For crops, the owned count comes from cFarming by crop id rather than from
            // item.count.
            refs.ownedCount.text = Singleton<cFarming>.Instance.GetOwnedCrops(item.isoObject.CropItemID).ToString();
        }
        else
        {
            refs.ownedCount.text = item.count.ToString();
        }

        if (item.cropMarketItem != null)
        {
            refs.sellCaption.text = Singleton<cLocale>.Instance.GetString("KEY_INCOME");
            refs.sellValue.text = item.cropMarketItem.saleValue;
        }
        else
        {
            refs.sellCaption.text = Singleton<cLocale>.Instance.GetString("KEY_SELL_PRICE");
            refs.sellValue.text = item.sellValue.ToString();
        }
        refs.sellLbl.text = Singleton<cLocale>.Instance.GetString("KEY_SELL");

        // The description is picked by item type. Other types, and real estate with no income,
        // army, energy or stamina, keep the prefab's text.
        if (item.itemType == (int)kServer.TYPE_VEHICLE)
        {
            refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_VEHICLE"); ;
        }
        else if (item.itemType == (int)kServer.TYPE_DEFENSE)
        {
            refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_GENERAL_DEFENSE");
        }
        else if (item.itemType == (int)kServer.TYPE_DECOR)
        {
            refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_DECOR");
        }
        else if (item.itemType == (int)kServer.TYPE_GROUNDS)
        {
            refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_FLOOR");
        }
        else if (item.itemType == (int)kServer.TYPE_REAL_ESTATE)
        {
            if (item.income > 0)
            {
                refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_INCOME");
            }
            else if (item.army > 0)
            {
                refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_ARMY_HOUSING");
            }
            else if (item.energy > 0)
            {
                refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_ENERGY");
            }
            else if (item.stamina > 0)
            {
                refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_STAMINA");
            }
            else
            {
            }
        }
        else if (item.itemType == (int)kServer.TYPE_FARM_PLOTS)
        {
            refs.description.text = Singleton<cLocale>.Instance.GetString("KEY_INFO_CROPS");
        }
        // Hides the defence upgrade level shown by cIsoUIView while this dialog is open.
        Singleton<cIsoUIView>.Instance.HideDefenceUpgradeLevel();
    }

    /// <summary>
    /// Fills the collect box for an income property.
    /// </summary>
    private void UpdateIncomeUI()
    {
        refs.collectTime.text = GenericHelper.GetTimeFormat(item.maturityTime);
        refs.collectGold.text = Singleton<cLocale>.Instance.GetString("KEY_GOLD") + " " + item.income;
        Dictionary<string, string> list = new Dictionary<string, string>();
        // The FMT_DAYS placeholder in the localized string is filled with Max_cash_property_days.
        list.Add("FMT_DAYS", Singleton<cData>.Instance.GameData.Max_cash_property_days.ToString());
        refs.collectCoinsForDays.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_COLLECT_COINS_FOR_DAYS", list);

        refs.collectBox.SetActive(true);
        refs.dailyIncomeCaption.text = Singleton<cLocale>.Instance.GetString("KEY_DAILY_INCOME");
        // Daily income is income times 86400 divided by maturityTime, rounded up. Income 50 with
        // maturityTime 3600 gives 50 * 86400 / 3600 = 1200.
        refs.dailyIncomeValue.text = ((int)Mathf.Ceil((float)(item.income * 24 * 60 * 60) / item.maturityTime)).ToString();
    }

    /// <summary>
    /// Slots 1 to 3 map to fixed widgets, and any other index is ignored. Only slots 1 and 2 add
    /// the vehicle's owned-count suffix to the value.
    /// </summary>
    private void UpdateSlotInfo(int slotIndex, string spriteName, string caption, string value)
    {
        if (slotIndex == 1)
        {
            refs.attIcon1.gameObject.SetActive(true);
            refs.attIcon1.spriteName = spriteName;
            refs.attCaption1.text = caption;
            refs.attValue1.text = value;
            if (item.itemType == (int)kServer.TYPE_VEHICLE)
            {
                refs.attValue1.text = value + " (x" + item.ownedCount.ToString() + ")";
            }
        }
        else if (slotIndex == 2)
        {
            refs.attIcon2.gameObject.SetActive(true);
            refs.attIcon2.spriteName = spriteName;
            refs.attCaption2.text = caption;
            refs.attValue2.text = value;
            if (item.itemType == (int)kServer.TYPE_VEHICLE)
            {
                refs.attValue2.text = value + " (x" + item.ownedCount.ToString() + ")";
            }
        }
        else if (slotIndex == 3)
        {
            refs.attIcon3.gameObject.SetActive(true);
            refs.attIcon3.spriteName = spriteName;
            refs.attCaption3.text = caption;
            refs.attValue3.text = value;
        }
        else
        {
        }
    }

    /// <summary>
    /// Every object made here is recorded in instantiatedObjects so that close can destroy it.
    /// </summary>
    private GameObject CreateGameObjectFromPrefab(string prefabName, Transform parentContainer)
    {
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(prefabName));
        AddToParent(go, parentContainer);
        instantiatedObjects.Add(go);
        return go;
    }

    private void AddToParent(GameObject go, Transform parentContainer)
    {
        // Local position and scale are reset after reparenting, so the object sits at the parent's
        // origin at unit size.
        go.transform.parent = parentContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    //! definitely closes it in the next frame despite depth
    public void Close()
    {
        if (refs == null)
        {
            return;
        }
        // Hiding the elements makes the dialog vanish at once while the objects are destroyed a
        // frame later. The coroutine runs on refs because cIsoInfoView is not a MonoBehaviour.
        refs.elementHolder.SetActive(false);
        Singleton<cIsoUI>.Instance.lastInfoView = null;
        refs.StartCoroutine(CloseNextFrameCoroutine(this));
        // The view is popped right away, while the coroutine started above is still waiting a
        // frame.
        Singleton<cViewStack>.Instance.PopView(infoDlg);
        
    }

    private IEnumerator CloseNextFrameCoroutine(cIsoInfoView infoView)
    {
        yield return null;
        CloseExecute(infoView);
    }

    /// <summary>
    /// Destroys every object recorded for the given instance, then calls GenericHelper.FreeMemory.
    /// </summary>
    public void CloseExecute(cIsoInfoView infoView)
    {
        foreach (GameObject go in infoView.instantiatedObjects)
        {
            GameObject.Destroy(go);
        }
        infoView = null;
        GenericHelper.FreeMemory();
    }
}
