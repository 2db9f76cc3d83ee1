using UnityEngine;

public class eCropDialog : MonoBehaviour {
	
	// Destroy the created popup
	public void CloseBtnClicked () {
		// DestroyImmediate removes the popup at once rather than at the end of the frame.
		DestroyImmediate (this.gameObject);
	}
	
	// This functions is called when the user clicks ok in the harvest crop dialog 
	public void CropPlantOkClicked () {
		// Planting is handled by the shared crop dialog controller.
		Singleton<cCropDialog>.Instance.PlantCropRequest ();
	}
	
	// This function is called with the crop quantity is changed using the slider in the harvest dialog 
	public void CropPlantSliderValueChanged () {
		// The controller recomputes the quantity and cost whenever the slider moves.
		Singleton<cCropDialog>.Instance.CalculateCropsPlant ();
	}
}
