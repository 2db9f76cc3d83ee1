/*
 * Holds the labels of the clean-crop dialog for its view to fill.
 */
using UnityEngine;

public class rCleanCropDlg : MonoBehaviour
{
    public UILabel cleanCropLbl;
    public UILabel thisCropLbl;
    public UILabel allCropsLbl;
}
