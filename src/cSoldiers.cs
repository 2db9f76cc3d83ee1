using UnityEngine;

// Handles the soldiers in the "Military" shop.
public class cSoldiers : Singleton<cSoldiers>
{
	protected cSoldiers() {}
	

	//-----------------------------
	// Public methods
	//-----------------------------
	public void Open()
	{
		// Create soldiers view 
		Singleton<cSoldiersView>.Instance.Open();
	}
	
	/// <summary>
	/// Clears the current tab before hiding the view so the army market no longer treats soldiers
	/// as open.
	/// </summary>
	public void Close()
	{
		Singleton<cArmyMarket>.Instance.currentTab = cArmyMarket.CurrentTab.None;
		Singleton<cSoldiersView>.Instance.Close();
	}

	// Buy soldiers button pressed
	public void PurchaseSoldiers()
	{
		// A full army opens the low capacity dialog instead of starting a purchase; the check is
		// count at or above capacity.
		if(Singleton<cData>.Instance.PlayerData.ArmyCount >= Singleton<cData>.Instance.GameData.ArmyCapacity)
		{
			Singleton<cLowArmyCapacityDlg>.Instance.Open();
			return;
		}
		
		Singleton<cMarketPurchase>.Instance.BeginPurchase(
			Singleton<cData>.Instance.PlayerData.SoldierUnit.ItemType, // Item type
			21 ); //Item ID
	}

	/// <summary>
	/// Called with the number bought; labels refresh before the "+count" animation starts.
	/// </summary>
	public void PurchaseComplete(int purchasedSoldiersCount)
	{
		Singleton<cSoldiersView>.Instance.RefreshLabels();
		Singleton<cSoldiersView>.Instance.PurchaseSoldiersAnimation(purchasedSoldiersCount);
	}
}
