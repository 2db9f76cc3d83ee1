using UnityEngine;

/// <summary>
/// The VIP dialog on screen: its prefab under the HUD camera, whose rVipMarket cVip keeps as
/// vipMarketRefs, the gold and gem labels, and the main tab it opens on.
/// </summary>
public class cVipView : Singleton<cVipView>
{
	/// <summary>
	/// The dialog as pushed on the view stack; cVip pops it on close.
	/// </summary>
	public GameObject vipDialog;

	protected cVipView()
	{
	}

	public void Open()
	{
		vipDialog = Object.Instantiate(Resources.Load("VipPrefab")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(vipDialog, Singleton<cVip>.Instance.CloseVipDlg, ViewScreen.FullScreenBlurr);
		vipDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		vipDialog.transform.localPosition = Vector3.zero;
		vipDialog.transform.localScale = Vector3.one;

		Singleton<cVip>.Instance.vipMarketRefs = vipDialog.GetComponent<rVipMarket>();
		rVipMarket refs = Singleton<cVip>.Instance.vipMarketRefs;
		NGUITools.SetActive(refs.mainView, false);
		NGUITools.SetActive(refs.marketView, false);
		NGUITools.SetActive(refs.detailView, false);

		RefreshLabels();
		// currentTab is None here, so the main tab opens.
		Singleton<cVip>.Instance.currentTab = cVip.CurrentTab.None;
		Singleton<cVip>.Instance.OpenVipMainView();
	}

	public void RefreshLabels()
	{
		rVipMarket refs = Singleton<cVip>.Instance.vipMarketRefs;
		if (refs == null)
			return;

		refs.coinsLabel.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		refs.diamondsLabel.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
	}

	/// <summary>
	/// Closes the open tab and the dialog, then goes back to the market's main menu (or closes the
	/// market when it was opened straight into VIP).
	/// </summary>
	public void CloseVipDlg()
	{
		Singleton<cVip>.Instance.CloseTab();
		if (vipDialog != null)
		{
			Destroy(vipDialog);
		}
		vipDialog = null;
		Singleton<cVip>.Instance.vipMarketRefs = null;

		if (Singleton<cMarket>.Instance.isOpen)
		{
			Singleton<cMarket>.Instance.EnableMarketMainDialog();
		}
	}
}
