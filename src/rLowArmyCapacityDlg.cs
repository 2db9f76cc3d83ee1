/*
 * Label references for the low army capacity dialog.
 */
using UnityEngine;

public class rLowArmyCapacityDlg : MonoBehaviour {
    public UILabel titleLbl;
    public UILabel descriptionLbl;
    public UILabel countLbl;
    public UILabel okBtnLbl;
}
