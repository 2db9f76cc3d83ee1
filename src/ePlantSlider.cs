/*
 * Slider change handler that makes cPlantView recompute the plot count and cost.
 */
using UnityEngine;

public class ePlantSlider : MonoBehaviour
{
    public void SliderValueChanged()
    {
        Singleton<cPlantView>.Instance.UpdateNumberOfPlots();
    }
}
