/*
 * Button handlers for the clean-crop dialog. ThisCropTapped passes false and AllCropsTapped passes
 * true to CleanCropExecute for the stored plot, then each closes the dialog through
 * cCleanCropView.
 */
using UnityEngine;

public class eCleanCropTaps : MonoBehaviour
{
    public mIsoObjectExt selectedFarmPlot;

    public void ThisCropTapped()
    {
        Singleton<cFarming>.Instance.CleanCropExecute(selectedFarmPlot, false);
        Singleton<cCleanCropView>.Instance.CloseCleanCropDialog();
    }

    public void AllCropsTapped()
    {
        Singleton<cFarming>.Instance.CleanCropExecute(selectedFarmPlot, true);
        Singleton<cCleanCropView>.Instance.CloseCleanCropDialog();
    }

    public void CloseTapped()
    {
        Singleton<cCleanCropView>.Instance.CloseCleanCropDialog();
    }
}
