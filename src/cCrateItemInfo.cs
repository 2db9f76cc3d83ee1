/*
 * Shows one item's name, image, attack and defence in a dialog built from the crateItemInfoDlg
 * prefab, either as a general dialog or inside the battle army info panel. Both open calls push
 * the new dialog on the view stack with Close as its callback, and this singleton keeps the dialog
 * until Close pops and destroys it.
 */
using UnityEngine;

public class cCrateItemInfo : Singleton<cCrateItemInfo>
{
	public rCrateItemInfo refs;
	GameObject instance;

	protected cCrateItemInfo()
	{
	}

	public void Open(mIsoObjectExt item)
	{ 
		instance = Object.Instantiate(Resources.Load("crateItemInfoDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(instance, Close, ViewScreen.Dialog);
		instance.transform.parent = Singleton<rDialogs>.Instance.transform;
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localScale = Vector3.one;

		refs = instance.GetComponent<rCrateItemInfo>();
		refs.attackCount.text = item.Attack.ToString();
		refs.defenceCount.text = item.Defense.ToString();
		// The owned label is "x" followed by the player's counter for the item id, so a count of 3
		// shows "x3".
		refs.ownedCount.text = "x" + Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID);
		refs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, refs.image);
        // The texture's current scale is multiplied by the factor GenericHelper.GetImageScale
        // returns for a 170 by 170 box and the texture's own width and height.
        refs.image.transform.localScale *= GenericHelper.GetImageScale(170.0f, 170.0f, refs.image.width, refs.image.height);

		refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", refs.ownedLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK", refs.attackLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE", refs.defenceLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", refs.okLbl);
        // The colon is appended only after the localized text has been set, so it follows the
        // translated word.
        refs.attackLbl.text += ":";
        refs.defenceLbl.text += ":";
	}

	/// <summary>
	/// Unlike Open, this places the dialog under the battle army info panel, sets the panel depth
	/// to 28, uses a 125 by 125 image box and blanks both owned labels.
	/// </summary>
	public void OpenForArmyInfo(mIsoObjectExt item)
	{
		instance = Object.Instantiate(Resources.Load("crateItemInfoDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(instance, Close, ViewScreen.Dialog);
		instance.transform.parent = Singleton<cBattleView>.Instance.rBattle.armyInfo.gameObject.transform;
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localScale = Vector3.one;
		instance.GetComponent<UIPanel>().depth = 28;

		refs = instance.GetComponent<rCrateItemInfo>();
		refs.attackCount.text = item.Attack.ToString();
		refs.defenceCount.text = item.Defense.ToString();
		refs.ownedCount.text = "";
		refs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, refs.image);
        refs.image.transform.localScale *= GenericHelper.GetImageScale(125.0f, 125.0f, refs.image.width, refs.image.height); ;

		refs.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		refs.ownedLbl.text = "";
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK", refs.attackLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE", refs.defenceLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", refs.okLbl);
        refs.attackLbl.text += ":";
        refs.defenceLbl.text += ":";
	}

	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(instance);
		Object.Destroy(refs.gameObject);
		refs = null;
	}
}
