using UnityEngine;

/// <summary>
/// Button handlers for the region panel; each sets the target region before RegionBtnClicked reads
/// it.
/// </summary>
public class eDominionClick : MonoBehaviour
{
	// change dominion to 0
	public void Dominion0BtnClicked()
	{
		Singleton<cDominion>.Instance.region = 0;
		Singleton<cDominion>.Instance.RegionBtnClicked();
	}

	// change dominion to 1
	public void Dominion1BtnClicked()
	{
		Singleton<cDominion>.Instance.region = 1;
		Singleton<cDominion>.Instance.RegionBtnClicked();
	}

	// change dominion to 2
	public void Dominion2BtnClicked()
	{
		Singleton<cDominion>.Instance.region = 2;
		Singleton<cDominion>.Instance.RegionBtnClicked();
	}

	// change dominion to 3
	public void Dominion3BtnClicked()
	{
		Singleton<cDominion>.Instance.region = 3;
		Singleton<cDominion>.Instance.RegionBtnClicked();
	}

	// change dominion to 4
	public void Dominion4BtnClicked()
	{
		Singleton<cDominion>.Instance.region = 4;
		Singleton<cDominion>.Instance.RegionBtnClicked();
	}

	// close this panel
	public void CloseBtnClicked()
	{
		Singleton<cDominion>.Instance.Close();
	}

	// cancel dominion choice
	public void DominionCancelClicked()
	{
		Singleton<cDominion>.Instance.CancelDialogClicked();
	}

	// buy a new dominion
	public void DominionBuyClicked()
	{
		Singleton<cDominion>.Instance.BuyRegion();
	}
}
