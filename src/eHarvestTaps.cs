/*
 * Button handlers for the harvest dialog. ThisCropTapped passes false and AllCropsTapped passes
 * true to HarvestExecute for the stored plot, then each closes the dialog through cHarvestView.
 */
using UnityEngine;

public class eHarvestTaps : MonoBehaviour
{
    public mIsoObjectExt selectedFarmPlot;

    public void ThisCropTapped()
    {
        Singleton<cFarming>.Instance.HarvestExecute(selectedFarmPlot, false);
        Singleton<cHarvestView>.Instance.CloseHarvestDialog();
    }

    public void AllCropsTapped()
    {
        Singleton<cFarming>.Instance.HarvestExecute(selectedFarmPlot, true);
        Singleton<cHarvestView>.Instance.CloseHarvestDialog();
    }

    public void CloseTapped()
    {
        Singleton<cHarvestView>.Instance.CloseHarvestDialog();
    }
}
