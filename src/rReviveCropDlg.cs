/*
 * Holds the labels of the revive-crop dialog filled by cReviveCropView.
 */
using UnityEngine;

public class rReviveCropDlg : MonoBehaviour
{
    public UILabel reviveCropLbl;
    public UILabel thisCropLbl;
    public UILabel allCropsLbl;
}
