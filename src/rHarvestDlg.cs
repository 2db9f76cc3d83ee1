/*
 * Holds the labels of the harvest dialog for its view to fill.
 */
using UnityEngine;

public class rHarvestDlg : MonoBehaviour
{
    public UILabel harvestLbl;
    public UILabel thisCropLbl;
    public UILabel allCropsLbl;
}
