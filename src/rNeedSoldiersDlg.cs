/*
 * Label references for the need soldiers dialog.
 */
using UnityEngine;

public class rNeedSoldiersDlg : MonoBehaviour {
    public UILabel titleLabel;
    public UILabel textLabel;
    public UILabel buttonTextLabel;
}
