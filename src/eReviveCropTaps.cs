/*
 * Button handlers for the revive-crop dialog. ThisCropTapped passes false and AllCropsTapped
 * passes true to ReviveCropExecute for the plot set by cReviveCropView, then each closes the
 * dialog.
 */
using UnityEngine;

public class eReviveCropTaps : MonoBehaviour
{
    public mIsoObjectExt selectedFarmPlot;

    public void ThisCropTapped()
    {
        Singleton<cFarming>.Instance.ReviveCropExecute(selectedFarmPlot, false);
        Singleton<cReviveCropView>.Instance.CloseReviveCropDialog();
    }

    public void AllCropsTapped()
    {
        Singleton<cFarming>.Instance.ReviveCropExecute(selectedFarmPlot, true);
        Singleton<cReviveCropView>.Instance.CloseReviveCropDialog();
    }

    public void CloseTapped()
    {
        Singleton<cReviveCropView>.Instance.CloseReviveCropDialog();
    }
}
