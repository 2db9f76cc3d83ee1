/*
 * Holds the widgets that cPlantView reads and writes when it opens and updates the plant dialog.
 */
using UnityEngine;

public class rPlantDlg : MonoBehaviour
{
    public UILabel lblCropName;
    public UILabel lblPlotsRemaining;
    public UILabel lblCostValue;
    public UILabel lblInstructions;
    public UILabel lblPlantBtn;

    public UISlider slider;
    public UITexture imgCrop;
    public UILabel seedsInStock;

    /// <summary>
    /// cPlantView turns it off when only one plot can be chosen, so the slider thumb cannot be
    /// dragged.
    /// </summary>
    public BoxCollider thumbCollider;
}
