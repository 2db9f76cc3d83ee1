/*
 * Drives the soldier panel inside the army market. Open shows the panel and fills the price, owned
 * count, army size and localized texts. RefreshLabels updates just the counts and the price color
 * after a change. PurchaseSoldiersAnimation plays a floating "+N" indicator. All state is read on
 * each call from the shared armyMarketRef component and from cData, so nothing is cached here
 * between calls.
 */
using UnityEngine;

public class cSoldiersView : Singleton<cSoldiersView>
{
	protected cSoldiersView() {}

	//--------------------
	// Public methods
	//--------------------
	
	public void Open()
	{	
		NGUITools.SetActive(Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersView, true);
		Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersPriceLbl.text = Singleton<cData>.Instance.GameData.SoldierPrice.ToString();
		Singleton<cArmyMarket>.Instance.armyMarketRef.ownedSoldiersCountLbl.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();
		Singleton<cArmyMarket>.Instance.armyMarketRef.armySizeCountLbl.text = Singleton<cData>.Instance.PlayerData.ArmyCount + "/" + Singleton<cData>.Instance.GameData.ArmyCapacity;
		Singleton<cLocale>.Instance.SetLabelString("KEY_SOLDIER", Singleton<cArmyMarket>.Instance.armyMarketRef.soldierLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SOLDIER_DESC", Singleton<cArmyMarket>.Instance.armyMarketRef.descriptionLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", Singleton<cArmyMarket>.Instance.armyMarketRef.ownedSoldiersTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_SIZE", Singleton<cArmyMarket>.Instance.armyMarketRef.armySizeTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SOLDIER_REQUIRES", Singleton<cArmyMarket>.Instance.armyMarketRef.soldierRequiresLbl);
		
		// The price is marked short only when it exceeds both Gold and BankCoins. For example, a
		// price of 100 with Gold 50 and BankCoins 80 is marked, while Gold 150 leaves it white.
		if(Singleton<cData>.Instance.GameData.SoldierPrice > Singleton<cData>.Instance.PlayerData.Gold &&
			Singleton<cData>.Instance.GameData.SoldierPrice > Singleton<cData>.Instance.PlayerData.BankCoins)
		{
			GenericHelper.SetLessCurrencyTextColor(Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersPriceLbl);
		}
		else
		{
			Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersPriceLbl.color = Color.white;
		}
	}

	public void Close()
	{
		NGUITools.SetActive(Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersView, false);
	}

	/// <summary>
	/// Unlike Open, this leaves the localized texts and the price text as they are and rewrites
	/// only the count labels and the price color.
	/// </summary>
	public void RefreshLabels()
	{
		Singleton<cArmyMarket>.Instance.armyMarketRef.ownedSoldiersCountLbl.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();
		Singleton<cArmyMarket>.Instance.armyMarketRef.armySizeCountLbl.text = Singleton<cData>.Instance.PlayerData.ArmyCount + "/" + Singleton<cData>.Instance.GameData.ArmyCapacity;
		
		if(Singleton<cData>.Instance.GameData.SoldierPrice > Singleton<cData>.Instance.PlayerData.Gold &&
			Singleton<cData>.Instance.GameData.SoldierPrice > Singleton<cData>.Instance.PlayerData.BankCoins)
		{
			GenericHelper.SetLessCurrencyTextColor(Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersPriceLbl);
		}
		else
		{
			Singleton<cArmyMarket>.Instance.armyMarketRef.SoldiersPriceLbl.color = Color.white;
		}
	}
	
	public void PurchaseSoldiersAnimation(int count)
	{
		NGUITools.SetActive(Singleton<cArmyMarket>.Instance.armyMarketRef.floatingArmyCount.gameObject, true);
		Singleton<cArmyMarket>.Instance.armyMarketRef.floatingArmyCount.text = "+" + count;
		
		TweenAlpha alpha = Singleton<cArmyMarket>.Instance.armyMarketRef.floatingArmyCount.GetComponent<TweenAlpha>();
		TweenPosition position = Singleton<cArmyMarket>.Instance.armyMarketRef.floatingArmyCount.GetComponent<TweenPosition>();
		
		// Both tweens are reset before playing, so a second purchase replays the rise and fade
		// from the start; for example, a count of 5 shows "+5".
		alpha.ResetToBeginning();
		alpha.PlayForward();
		
		position.ResetToBeginning();
		position.PlayForward();
	}
}
