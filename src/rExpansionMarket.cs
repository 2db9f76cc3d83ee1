/*
 * Inspector-set references for the expansion market: the boosts tab, the currency labels and the
 * item grid.
 */
using UnityEngine;

public class rExpansionMarket : MonoBehaviour
{

	public UIButton boostsTab ;
	public UILabel boostsTabLabel;

	public UILabel coinsLabel ;
	public UILabel diamondsLabel ;
	public UILabel armyLabel ;

	public UIGrid grid ;
	public UIPanel scroll ;
}
