using UnityEngine;

/// <summary>
/// Tab and close buttons of the VIP dialog, each forwarding to cVip.
/// </summary>
public class eVip : MonoBehaviour
{
	public void VipMainTabClicked()
	{
		Singleton<cVip>.Instance.OpenVipMainView();
	}

	public void VipMarketTabClicked()
	{
		Singleton<cVip>.Instance.OpenVipMarket();
	}

	public void VipDetailTabClicked()
	{
		Singleton<cVip>.Instance.OpenVipDetailView();
	}

	public void Close()
	{
		Singleton<cVip>.Instance.CloseVipDlg();
	}
}
