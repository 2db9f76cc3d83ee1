/*
 * Button handlers for the main market menu: each opens one market section through cMarket, opens
 * the altar panel, handles the item pack or closes the dialog.
 */
using UnityEngine;

public class eMarketClick : MonoBehaviour
{
	public void AltarOfHerosClicked()
	{
		// Hides the market blocker before opening the altar panel.
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.blocker, false);
		Singleton<cAltarMainPanel>.Instance.OpenAltarOfHeroes(true, cAltarMainPanel.CurrentTab.None);
	}

	public void ArmyClicked()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.armyMarket);
	}

	public void BaseClicked()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.baseMarket);
	}

	public void DiamondsClicked()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.premiumMarket);
	}
	
	/// <summary>
	/// The boosts button opens the expansion market type.
	/// </summary>
	public void BoostsClicked()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.expansionMarket);
	}

	public void VipClicked()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.vipMarket);
	}
	
	public void ItemPackTapped()
	{
		Singleton<cMarket>.Instance.ItemPackTapped();
	}

	public void Close()
	{
		Singleton<cMarket>.Instance.CloseMarketMainDialog();
	}
}
