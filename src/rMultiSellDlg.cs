/*
 * References on the MultiSellDlg prefab that cMultiSellDlg fetches in Init; its diamond group is
 * kept hidden because sales are shown in coins.
 */
using UnityEngine;

public class rMultiSellDlg : MonoBehaviour {
    public UISlider slider;
    public UILabel itemName;    
    public UILabel itemCount;    
    public UILabel ownedLbl;    
    public GameObject attackDefenceGrp;
    public UILabel attackCount;
    public UILabel defenceCount;    
    public GameObject coinsGrp;
    public UILabel coinsCost;
    public GameObject diamondsGrp;
    public UILabel diamondsCost;
    /// <summary>
    /// Shows the currently selected sell count.
    /// </summary>
    public UILabel itemQuantity;
    public UITexture itemImage;
    public UILabel attackLbl;
    public UILabel defenceLbl;
    public UILabel gemsLbl;
    public UILabel goldLbl;
    public UILabel quantityLbl;    
    public UILabel sellLbl;    
}
