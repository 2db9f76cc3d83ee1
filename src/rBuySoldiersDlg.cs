/*
 * Widget references for the buy soldiers dialog, including the quantity slider and the cost
 * labels.
 */
using UnityEngine;

public class rBuySoldiersDlg : MonoBehaviour {
    public UISlider slider;
    public UILabel title;
    public UILabel itemCount;
    public UILabel coinsCost;
    public UILabel itemQuantity;
    public UILabel goldLbl;
    public UILabel quantityLbl;
    public UILabel buyLbl;
}
