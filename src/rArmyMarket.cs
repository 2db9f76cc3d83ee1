/*
 * Holds inspector references to the army market's widgets: tab buttons and labels, currency and
 * stat labels, the grid and scroll view that cWeaponsView fills and resets, and the soldier view's
 * labels.
 */
using UnityEngine;

public class rArmyMarket : MonoBehaviour {

    public UIButton soldiersTab;
    public UIButton weaponsTab;
    public UIButton armoursTab;
    public UIButton vehiclesTab;

    public UILabel soldiersTabLabel;
    public UILabel weaponsTabLabel;
    public UILabel armoursTabLabel;
    public UILabel vehiclesTabLabel;

    public UILabel coinsLabel;
    public UILabel diamondsLabel;
    public UILabel armyLabel;
    public UILabel defenseLabel;
    public UILabel attackLabel;
    /// <summary>
    /// cWeaponsView parents its cards to this grid and destroys the grid's children on close.
    /// </summary>
    public UIGrid grid;
    public UIScrollView itemsList;

    public GameObject SoldiersView;
    public UILabel soldierLbl;
    public UILabel SoldiersPriceLbl;
    public UILabel ownedSoldiersTextLbl;
    public UILabel ownedSoldiersCountLbl;
    public UILabel descriptionLbl;
    public UILabel armySizeTextLbl;
    public UILabel armySizeCountLbl;
    public UILabel soldierRequiresLbl;
    public UILabel floatingArmyCount;

    protected rArmyMarket() {
    }
}
