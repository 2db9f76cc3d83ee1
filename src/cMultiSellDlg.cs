/*
 * Runs a quantity-picker dialog for selling an owned item. ShowInventorySellDialog loads the
 * MultiSellDlg prefab and resolves weapons and armor to their catalog entries while keeping the
 * passed instance id. It then fills the labels through Init and sizes the slider to the owned
 * count. SliderValueUpdate turns the slider into a count and a coin total, and SellItem passes
 * them to the stored callback before Close clears everything.
 */
using UnityEngine;
public class cMultiSellDlg : Singleton<cMultiSellDlg> {

	public delegate void SellCallback(mIsoObjectExt item, int count);
	public SellCallback sellCallback;
	mIsoObjectExt selectedItem;

	rMultiSellDlg refs;

	GameObject dialog;
	int[] sliderValues = { 1, 2, 3, 4, 5, 10, 25, 50, 100, 150, 200 };
	int sliderLimit = 1;
	int selectedCount = 1;

	float boxX = 170f;
	float boxY = 170f;

	protected cMultiSellDlg() {
	}

	public void ShowInventorySellDialog(mIsoObjectExt item, SellCallback callback)
	{
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker, true);
		
		dialog = Instantiate(Resources.Load("MultiSellDlg")) as GameObject;
		// Registers Close as this dialog's close action on the view stack; Close also clears the
		// stored item and callback.
		Singleton<cViewStack>.Instance.PushView( dialog, Close, ViewScreen.Dialog);
		selectedItem = new mIsoObjectExt();
		selectedItem = item;

		// Weapons and armor are swapped for their catalog entry, found by id in the game data, so
		// prices come from there; the instance id is copied back afterwards so the callback still
		// names the owned copy.
		if(item.ItemType == kServer.TYPE_WEAPONS)
		{
			selectedItem = (mIsoObjectExt)GenericHelper.GetObject(item.ItemID.ToString(),Singleton<cData>.Instance.GameData.WeaponItems);
		}
		else if(item.ItemType == kServer.TYPE_ARMOR)
		{
			selectedItem = (mIsoObjectExt)GenericHelper.GetObject(item.ItemID.ToString(),Singleton<cData>.Instance.GameData.ArmorItems);
		}

		selectedItem.InstanceId = item.InstanceId;


		sellCallback = callback;
		
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;
		Init(dialog);

		refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName) ;
		refs.slider.value = 0f;
		refs.defenceCount.text = item.Defense.ToString();
		refs.attackCount.text = item.Attack.ToString();
		// Sales are always shown in coins, so only the coin group is visible whatever currency the
		// item costs.
		NGUITools.SetActive(refs.diamondsGrp, false);
		NGUITools.SetActive(refs.coinsGrp, true);
		selectedCount = 1;

		if(selectedItem.Coins > 0)
		{
			// The sell price is the buy price scaled by SellBuyRatio percent and truncated: 250
			// coins at ratio 40 gives 100. Diamond items also multiply by DiamondToCoinRatio: 3
			// diamonds with 40 and 50 give 60.
			int selectedItemCost = (int)((float)selectedItem.Coins * Singleton<cData>.Instance.GameData.SellBuyRatio / 100d);
			refs.coinsCost.text = (selectedCount * selectedItemCost).ToString();
		}
		else if(selectedItem.Diamonds > 0)
		{
			int selectedItemCost = (int)((float)selectedItem.Diamonds * Singleton<cData>.Instance.GameData.SellBuyRatio * Singleton<cData>.Instance.GameData.DiamondToCoinRatio / 100d);
			refs.coinsCost.text = (selectedCount * selectedItemCost).ToString();
		}

		int itemCount = 0;
		// Vehicles use OwnedCount; other items use the inventory count for this instance.
		if (item.ItemType == kServer.TYPE_VEHICLE) {
			itemCount = item.OwnedCount;
		} else {
			itemCount = Singleton<cInventory>.Instance.GetInventorytemCount(item.ItemID, item.ItemType, item.InstanceId);
		}

		refs.itemCount.text = itemCount.ToString();

		// The owned count is the cap; above 200 the ladder stops at 200.
		int maxAllowed = itemCount;
		SetSliderStepsAndLimit (maxAllowed);

		// With one or none owned, the slider is disabled and dimmed so the count stays 1.
		if (itemCount <= 1) {
			refs.slider.enabled = false;
			refs.slider.alpha = 0.3f;
		}

		refs.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, refs.itemImage);
		refs.itemImage.transform.localScale *= GenericHelper.GetImageScale (boxX, boxY, refs.itemImage.width, refs.itemImage.height);
	}

	void Init(GameObject dialog)
	{
		refs = dialog.GetComponent<rMultiSellDlg>();
		Singleton<cLocale>.Instance.SetLabelString("KEY_GOLD",refs.goldLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GEMS",refs.gemsLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK",refs.attackLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE",refs.defenceLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_QUANTITY",refs.quantityLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SELL",refs.sellLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", refs.ownedLbl);

		refs.goldLbl.text += ":";
		refs.gemsLbl.text += ":";
		refs.defenceLbl.text += ":";
		refs.attackLbl.text += ":";
		refs.quantityLbl.text += ":";
	}

	/// <summary>
	/// Besides popping and destroying the dialog, this drops the callback and item, so it must come
	/// after any use of them.
	/// </summary>
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(dialog);
		Destroy(refs.gameObject);
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker, false);
		sellCallback = null;
		selectedItem = null;
		GenericHelper.FreeMemory ();
	}

	/// <summary>
	/// The callback runs before Close because Close nulls both the callback and selectedItem.
	/// </summary>
	public void SellItem()
	{
		sellCallback(selectedItem, selectedCount);
		Close();
	}

	/// <summary>
	/// Uses the same step-to-ladder mapping as the purchase dialog, clamped by the owned count, and
	/// the same sell formula as the opening price.
	/// </summary>
	public void SliderValueUpdate()
	{
		selectedCount = (int)(refs.slider.value * refs.slider.numberOfSteps) + 1;
		if (refs.slider.value == 1f)
			selectedCount--;

		selectedCount = Mathf.Min (sliderLimit, sliderValues[selectedCount - 1]);
		if(selectedItem.Coins > 0)
		{
			int selectedItemCost = (int)((float)selectedItem.Coins * Singleton<cData>.Instance.GameData.SellBuyRatio / 100d);
			refs.coinsCost.text = (selectedCount * selectedItemCost).ToString();
		}
		else
		{
			int selectedItemCost = (int)((float)selectedItem.Diamonds * Singleton<cData>.Instance.GameData.SellBuyRatio * Singleton<cData>.Instance.GameData.DiamondToCoinRatio / 100d);
			refs.coinsCost.text = (selectedCount * selectedItemCost).ToString();
		}
		refs.itemQuantity.text = selectedCount.ToString();
	}

	/// <summary>
	/// The first ladder entry at or above limit sets the steps: 7 owned stops at 10, index 5,
	/// giving 6 steps with the top clamped to 7.
	/// </summary>
	void SetSliderStepsAndLimit(int limit)
	{
		int tempIndex = 0;
		for (tempIndex = 0; tempIndex < sliderValues.Length; tempIndex++) {
			if (limit <= sliderValues [tempIndex]) {
				sliderLimit = limit;
				refs.slider.numberOfSteps = tempIndex + 1;
				return;
			}
		}
		sliderLimit = 200;
		refs.slider.numberOfSteps = tempIndex;
	}
}
