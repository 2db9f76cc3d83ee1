/*
 * Widget references for the armory tab, set on the prefab. Its GameObject is the tab root that
 * cStats shows and hides through statsRef.armoryViewRef, and the rest are labels, sort buttons and
 * scroll lists.
 */
using UnityEngine;

public class rArmory : MonoBehaviour 
{
	public UILabel statsLbl;
	public UILabel attackLbl;
	public UILabel attackCountLbl;
	public UILabel defenceLbl;
	public UILabel defenceCountLbl;
	public UILabel armyLbl;
	public UILabel equipmentsUsedLbl;
	public UILabel reputationLbl;
	public UILabel reputationDescLbl;
	public UILabel baseLbl;
	public UILabel baseDescLbl;
	public UILabel sortByLbl;
	public UILabel attackBtnLbl;
	public UILabel defenceBtnLbl;
	public UILabel spareBtnLbl;
	
	public UIButton attackBtn;
	public UIButton defenceBtn;
	public UIButton spareBtn;

	public UILabel equipmentsTitleLbl;
	public UILabel weaponsLbl;
	public UILabel armorsLbl;
	public UILabel mountsLbl;

	public UILabel noWeaponsLbl;
	public UILabel noArmorsLbl;
	public UILabel noVehiclesLbl;

	public UIScrollView weaponsList;
	public UIScrollView armorsList;
	public UIScrollView vehiclesList;

	public UILabel bottomDescLbl;
}
