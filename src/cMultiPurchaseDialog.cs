/*
 * Runs one shared quantity-picker dialog for buying boosts, vehicles or weapons. Each Show method
 * loads the MultiPurchaseDlg prefab, pushes it on the view stack, stores the item and callback,
 * and fills the labels through Init. The slider snaps to a fixed ladder of counts, and the top of
 * that ladder is cut to how many more the player may own. SetSliderStepsAndLimit works out that
 * cut, and SliderValueUpdate reads the slider back into selectedCount and the total price. BuyItem
 * closes the dialog, hands the item and count to the stored callback, then clears the stored
 * state.
 */
using UnityEngine;

public class cMultiPurchaseDialog : Singleton<cMultiPurchaseDialog> {

	/// <summary>
	/// Receives the chosen item and the count picked on the slider when Buy is pressed.
	/// </summary>
	public delegate void PurchaseCallback(mIsoObjectExt item, int count);
	public PurchaseCallback purchaseCallback;
	mIsoObjectExt selectedItem;

	rMultiPurchaseDlg refs;
	GameObject dialog;
	/// <summary>
	/// Counts the slider can pick; slider step i maps to entry i, so only a prefix of the ladder is
	/// reachable once the step count is cut.
	/// </summary>
	int[] sliderValues = { 1, 2, 3, 4, 5, 10, 25, 50, 100, 150, 200 };
	/// <summary>
	/// Highest count allowed for the current item; the slider's top step is clamped to it.
	/// </summary>
	int sliderLimit = 200;
	int selectedCount = 1;

	/// <summary>
	/// Width and height of the image box, passed with the texture size to
	/// GenericHelper.GetImageScale.
	/// </summary>
	float boxX = 170f;
	float boxY = 170f;

	protected cMultiPurchaseDialog() {
	}

	public void ShowBoostPurchaseDialog(mIsoObjectExt item,PurchaseCallback callback)
	{
		// Turns on the shared blocker behind the dialog; Close turns it off again.
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker, true);
		
		dialog = Instantiate(Resources.Load("MultiPurchaseDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView( dialog, CloseAndFreeMemory, ViewScreen.Dialog);
		selectedItem = item;
		purchaseCallback = callback;
		
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;

		// Init must run before any refs access below, because it is what fetches refs from the new
		// instance.
		Init (dialog);
		
		NGUITools.SetActive(refs.attackDefenceGrp, false);
		refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		refs.slider.value = 0f;
		selectedCount = 1;

		NGUITools.SetActive(refs.diamondsGrp, true);
		NGUITools.SetActive(refs.coinsGrp, false);
		// Without a positive MaxCount the count tops out at 200; otherwise only the remaining room
		// is allowed, e.g. MaxCount 10 with 7 owned gives 3. A result of 0 or less still matches
		// the first ladder entry, giving one step.
		int maxAllowed = 200;
		if (item.MaxCount > 0) {
			maxAllowed = item.MaxCount - item.OwnedCount; 
		}
		int limit = Mathf.Min(maxAllowed, 200);
		SetSliderStepsAndLimit (limit);
		refs.diamondsCost.text = item.Diamonds.ToString();
		refs.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item ,refs.itemImage);
		refs.itemCount.text = item.OwnedCount.ToString();
	}

	/// <summary>
	/// Shows the purchase dialog.
	/// </summary>
	/// <param name="item">Item.</param>
	public void ShowVehiclePurchaseDialog(mIsoObjectExt item,PurchaseCallback callback)
	{
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker, true);
		
		dialog = Instantiate(Resources.Load("MultiPurchaseDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView( dialog, CloseAndFreeMemory, ViewScreen.Dialog);
		selectedItem = item;
		purchaseCallback = callback;
		
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;

		Init (dialog);

		NGUITools.SetActive(refs.attackDefenceGrp, true);
		refs.attackCount.text = item.Attack.ToString();
		refs.defenceCount.text = item.Defense.ToString();
		refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		refs.slider.value = 0f;
		selectedCount = 1;

		// Vehicles with a diamond price show the diamond group, and every other vehicle shows its
		// coin price; the label holds the single-unit price until the slider moves.
		if (item.Diamonds > 0) {
			NGUITools.SetActive(refs.diamondsGrp, true);
			NGUITools.SetActive(refs.coinsGrp, false);
			refs.diamondsCost.text = selectedItem.Diamonds.ToString();
		}
		else
		{
			NGUITools.SetActive(refs.diamondsGrp, false);
			NGUITools.SetActive(refs.coinsGrp, true);
			refs.coinsCost.text = selectedItem.Coins.ToString();
		}

		// The vehicle owned count comes from the player's item counter, not from OwnedCount.
		refs.itemCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue (item.ItemID).ToString();

		int maxAllowed = 200;
		if (item.MaxCount > 0) {
			maxAllowed = item.MaxCount - Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue (item.ItemID);
		}
		int limit = Mathf.Min(maxAllowed, 200);
		SetSliderStepsAndLimit (limit);

		// With one step only count 1 can be picked, so the slider is disabled and dimmed.
		if (refs.slider.numberOfSteps <= 1) {
			refs.slider.enabled = false;
			refs.slider.alpha = 0.3f; 
		}

		refs.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item ,refs.itemImage);
		// Multiplies the prefab's image scale by the factor GetImageScale returns for the 170 by
		// 170 box and the texture size.
		refs.itemImage.transform.localScale *= GenericHelper.GetImageScale (boxX, boxY, refs.itemImage.width, refs.itemImage.height);
	}

	/// <summary>
	/// Shows the weapon dialog.
	/// </summary>
	/// <param name="item">Item.</param>
	public void ShowWeaponPurchaseDialog(mIsoObjectExt item,PurchaseCallback purchaseCallback)
	{
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker, true);
		
		dialog = Instantiate(Resources.Load("MultiPurchaseDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView( dialog, CloseAndFreeMemory, ViewScreen.Dialog);
		selectedItem = item;
		// The parameter has the same name as the field, so this. is needed to store it.
		this.purchaseCallback = purchaseCallback;
		
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;

		Init (dialog);

		NGUITools.SetActive(refs.attackDefenceGrp, true);
		refs.attackCount.text = item.Attack.ToString();
		refs.defenceCount.text = item.Defense.ToString();
		refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		selectedCount = 1;
		refs.itemCount.text = Singleton<cInventory>.Instance.GetInventorytemCount(item.ItemID, item.ItemType, item.InstanceId).ToString();

		// Weapons test coins first, the reverse of the vehicle dialog, so any coin price wins over
		// diamonds.
		if(item.Coins > 0)
		{
			NGUITools.SetActive(refs.coinsGrp, true);
			NGUITools.SetActive(refs.diamondsGrp, false);
			refs.coinsCost.text = item.Coins.ToString();
		}
		else
		{
			NGUITools.SetActive(refs.coinsGrp, false);
			NGUITools.SetActive(refs.diamondsGrp, true);
			refs.diamondsCost.text = item.Diamonds.ToString();
		}

		int maxAllowed = 200;
		if (item.MaxCount > 0) {
			maxAllowed = item.MaxCount - Singleton<cInventory>.Instance.GetInventorytemCount(item.ItemID, item.ItemType, item.InstanceId);
		}
		int limit = Mathf.Min(maxAllowed, 200);
		SetSliderStepsAndLimit (limit);

		if (refs.slider.numberOfSteps <= 1) {
			refs.slider.enabled = false;
			refs.slider.alpha = 0.3f; 
		}

		refs.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item,refs.itemImage);
		refs.itemImage.transform.localScale *= GenericHelper.GetImageScale (boxX, boxY, refs.itemImage.width, refs.itemImage.height);
	}

	/// <summary>
	/// Caches the dialog's reference component in refs, localizes the static labels, and appends a
	/// colon to five of them.
	/// </summary>
	void Init(GameObject dialog)
	{
		refs = dialog.GetComponent<rMultiPurchaseDlg>();
		Singleton<cLocale>.Instance.SetLabelString("KEY_GOLD",refs.goldLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GEMS",refs.gemsLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK",refs.attackLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE",refs.defenceLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_QUANTITY",refs.quantityLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BUY",refs.buyLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", refs.ownedLbl);

		refs.goldLbl.text += ":";
		refs.gemsLbl.text += ":";
		refs.defenceLbl.text += ":";
		refs.attackLbl.text += ":";
		refs.quantityLbl.text += ":";
	}

	/// <summary>
	/// Pops the view, destroys the dialog and hides the blocker, but keeps the stored item and
	/// callback; FreeMemory clears those.
	/// </summary>
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(dialog);
		Destroy(refs.gameObject);
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker, false);
	}

	void FreeMemory()
	{
		purchaseCallback = null;
		selectedItem = null;
		GenericHelper.FreeMemory ();
	}

	/// <summary>
	/// Close runs first and FreeMemory runs last, so the callback still gets selectedItem; freeing
	/// before the call would pass null and drop the callback.
	/// </summary>
	public void BuyItem()
	{
		Close ();
		purchaseCallback(selectedItem, selectedCount);
		FreeMemory ();
	}

	public void CloseAndFreeMemory()
	{
		Close ();
		FreeMemory ();
	}

	/// <summary>
	/// Maps the slider position to a ladder index. With 6 steps, value 0.8 gives (int)4.8 + 1 = 5,
	/// so sliderValues[4] = 5. Value 1 gives 7, which the decrement makes 6, so sliderValues[5] =
	/// 10, then clamped by sliderLimit.
	/// </summary>
	public void SliderValueUpdate()
	{
		selectedCount = (int)(refs.slider.value * refs.slider.numberOfSteps) + 1;
		// Without the decrement the top position would read one entry past the steps, and past the
		// array end when all 11 steps are in use.
		if (refs.slider.value == 1f)
			selectedCount--;

		// Clamps the top step to the real limit: with a limit of 30 the last step uses the 50
		// entry, which becomes 30.
		selectedCount = Mathf.Min (sliderLimit, sliderValues[selectedCount - 1]);

		// The total is count times unit price, compared with the player's gold or gems to choose
		// the label color.
		if (selectedItem.Coins > 0) {
			refs.coinsCost.text = (selectedCount * selectedItem.Coins).ToString ();
			if (Singleton<cData>.Instance.PlayerData.Gold < selectedCount * selectedItem.Coins) {
				GenericHelper.SetLessCurrencyTextColor (refs.coinsCost);
			} else {
				refs.coinsCost.color = new Color (0.23921569f, 0.12156863f, 0.02352941f);
			}
		} else {
			refs.diamondsCost.text = (selectedCount * selectedItem.Diamonds).ToString ();
			if (Singleton<cData>.Instance.PlayerData.Gems < selectedCount * selectedItem.Diamonds) {
				GenericHelper.SetLessCurrencyTextColor (refs.diamondsCost);
			} else {
				refs.diamondsCost.color = new Color (0.23921569f, 0.12156863f, 0.02352941f);
			}
		}

		// Boosts show count times BoostCount as the quantity; other items show the count itself.
		if (selectedItem.ItemType == kServer.TYPE_BOOSTS) {
			refs.itemQuantity.text = (selectedCount * selectedItem.BoostCount).ToString ();
		} else {
			refs.itemQuantity.text = selectedCount.ToString ();
		}
	}

	/// <summary>
	/// Picks the first ladder entry at or above limit: limit 30 stops at 50, index 7, giving 8
	/// steps and sliderLimit 30. A limit above 200 passes every entry, giving 11 steps and limit
	/// 200.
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
