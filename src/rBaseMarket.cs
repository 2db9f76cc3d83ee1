/*
 * Holds inspector-set references for the base market screen: tab buttons and labels, currency and
 * stat labels, and the scroll areas with their grids.
 */
using UnityEngine;

public class rBaseMarket : MonoBehaviour
{
	public UIButton baseBuildingTab;
	public UIButton baseDefenceTab;
	public UIButton baseDecoreTab;
	public UIButton baseFloorsTab;
	public UILabel baseBuildingTabLabel;
	public UILabel baseDefenceTabLabel;
	public UILabel baseDecoreTabLabel;
	public UILabel baseFloorsTabLabel;

	public UILabel coinsLabel;
	public UILabel diamondsLabel;
	public UILabel armyLabel;
	public UILabel defenseLabel;
	public UILabel attackLabel;

	public GameObject itemsListScroll;
	public Transform grid;

	/// <summary>
	/// A second scroll area with two grids of its own, separate from the main item list.
	/// </summary>
	public GameObject decoreFloorScroll;
	public Transform decoreFloorGrid1;
	public Transform decoreFloorGrid2;

	public UIDragScrollView scrollCollider;
}
