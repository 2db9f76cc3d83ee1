using UnityEngine;

public class eCropItem : MonoBehaviour {
	
	private rCropItem itemRef;
	// Use this for initialization
	void Start () {
		// This reads the crop reference on the same object, so rCropItem must be attached
		// alongside.
		itemRef = gameObject.GetComponent <rCropItem> ();
	}
	
	/// <summary>
	/// Raises the click event when user clicks on any of the crops displayed in the market.
	/// </summary>
	public void OnClick () {		 
		
		
		// The lookup uses the item id as a string key. A missing entry, or one that is not an
		// mIsoObjectExt, gives null.
		mIsoObjectExt cropData = GenericHelper.GetValue <string ,object>(Singleton<cData>.Instance.GameData.CropItems, itemRef.itemID.ToString ()) as mIsoObjectExt; 
		
		if(cropData == null)
		{
			// An unknown crop is ignored, and the popup stays open.
			return;
		}
								
		Singleton<cCropDialog>.Instance.SelectedCropItem (cropData);
		
		// The crop is selected before the popup is destroyed. Destroy is deferred to the end of
		// the frame.
		Destroy(Singleton<cCropDialog>.Instance.cropRef.cropDialog);
	}
}
