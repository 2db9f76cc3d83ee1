/*
 * Per-cell references for one market item: the frames and image, the locked and unlocked state
 * groups, and the stat and price labels. It also holds the id, type and lock flag that the click
 * handlers read.
 */
using UnityEngine;

public class rMarketItem : MonoBehaviour
{
	public UISprite itemBgLockedFrame ;
	public UISprite itemBgUnlockedFrame ;
	public UITexture image ;
	public UISprite heroCardBorder;

	public UILabel name ;

	/// <summary>
	/// Read by the click handlers and passed to cMarketPurchase.BeginPurchase.
	/// </summary>
	public int ItemId;
	public int ItemType;

	public GameObject lockedState;
	public UILabel unlockLevel ;
	public UILabel unlockLevelCount ;
	public UILabel unlockLevelRequiresLabel;
	/// <summary>
	/// When true, both click handlers return before any purchase starts.
	/// </summary>
	public bool isLocked;

	public GameObject unlockedState ;
	public UILabel ownedCount;
	public UILabel ownedText;
	public GameObject army;
	public UILabel armyCount;
	public GameObject energy;
	public UILabel energyCount;
	public GameObject income;
	public UILabel incomeCount;
	public UILabel incomeTime;
	public UILabel minTextLabel;
	public GameObject stamina;
	public UILabel staminaCount;
	public GameObject reputation;
	public UILabel reputationCount;
	public GameObject defence;
	public GameObject armyDefence;
	public GameObject buildingDefence;
	public UILabel defenceCount;
	public GameObject attack ;
	public UILabel attackCount ;
	public GameObject coins;
	public UILabel coinsCount;
	public GameObject diamonds;
	public UILabel diamondsCount;
	public UILabel description;
	public UILabel boostCount ;

	public GameObject ownedItems;
	public GameObject sold;
	public UILabel soldLbl;
}
