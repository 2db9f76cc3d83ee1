/*
 * Opens the crop selection dialog under the UI camera and fills two grids with an entry for each
 * visible crop item, in the order the helper sorts them. Each entry shows prices and details if
 * the player's level is high enough, and otherwise a locked label. The plot that is selected when
 * the dialog loads is kept in a field. PlantCrops later destroys the plant dialog and copies the
 * chosen crop's offsets, timing, max count and ID onto that plot. PlantCropsInBulk makes the same
 * copy onto each plot in a list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cCropDialog : Singleton <cCropDialog>
{
	public rCropDialog cropRef;
	public rCropPlant cropPlantRef;
	public int plantedCropsvalue;
	mIsoObjectExt selectedFormPlot;
	GameObject newCropItem;

	protected cCropDialog ()
	{
	}

	public void LoadCropItems (mIsoObjectExt obj)
	{
		Singleton<SNSLoader>.Instance.Show (false);
		// This is the target plot for a later PlantCrops call.
		selectedFormPlot = ((mIsoObjectExt)(Singleton<cIso>.Instance.isoLib.getSelectedObject ()));
		GameObject prefabRef = Instantiate (Resources.Load ("CropsDialog")) as GameObject;
		prefabRef.transform.parent = UICamera.currentCamera.gameObject.transform;
		prefabRef.transform.localScale = Vector3.one;
		prefabRef.transform.localPosition = Vector3.zero;

		cropRef = prefabRef.GetComponent <rCropDialog> ();
		List <mIsoObjectExt> sortedFinalList = GenericHelper.SortOnLevelsCoins (Singleton<cData>.Instance.GameData.CropItems);
		// An entry goes to the top grid whenever the top grid has no more children than the bottom
		// one, so entries alternate. For example, five entries give three on top and two below.
		foreach (mIsoObjectExt item in sortedFinalList) {
			mIsoObjectExt isoitem = item;
			if (isoitem.IsVisible == 1) {
				rCropItem itemRefs;

				// The first entry comes from the CropItem prefab, and each later entry is a clone
				// of that first instance.
				if (newCropItem == null) {
					// Instantiate the Prefab of CropItem
					newCropItem = Instantiate (Resources.Load ("CropItem") as GameObject) as GameObject;
					itemRefs = newCropItem.GetComponent <rCropItem> ();
					// Important to add/reposition in grid only, so later we can reposition object
					if (cropRef.topGrid.GetChildList ().Count <= cropRef.bottomGrid.GetChildList ().Count)
						newCropItem.transform.parent = cropRef.topGrid.transform;
					else
						newCropItem.transform.parent = cropRef.bottomGrid.transform;

					// Setting the parent keeps the world scale, so the local scale is reset to
					// match the grid.
					newCropItem.transform.localScale = Vector3.one;
					// setting Z zero
					newCropItem.transform.localPosition = new Vector3 (newCropItem.transform.localPosition.x, newCropItem.transform.localPosition.y, 0);
				} else {
					GameObject itemObj = Instantiate (newCropItem) as GameObject;
					itemRefs = itemObj.GetComponent <rCropItem> ();
					// Important to add/reposition in grid only, so later we can reposition object
					if (cropRef.topGrid.GetChildList ().Count <= cropRef.bottomGrid.GetChildList ().Count)
						itemObj.transform.parent = cropRef.topGrid.transform;
					else
						itemObj.transform.parent = cropRef.bottomGrid.transform;

					itemObj.transform.localScale = Vector3.one;
					// setting Z zero
					itemObj.transform.localPosition = new Vector3 (itemObj.transform.localPosition.x, itemObj.transform.localPosition.y, 0);
				}

				InitializeCropItem (itemRefs, isoitem);
			}
		}
		// The grids are laid out once, after every entry has been added.
		cropRef.topGrid.Reposition ();
		cropRef.bottomGrid.Reposition ();
		Singleton<SNSLoader>.Instance.Hide ();
	} 
		

	public void InitializeCropItem (rCropItem itemRefs, mIsoObjectExt item)
	{
		// Setting the ItemImage
		itemRefs.cropImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage (item, itemRefs.cropImage);
		// Setting Name
		itemRefs.cropName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString (item.MultiLingualItemName, item.ItemName);
		// Equal counts as unlocked: a level 5 player sees a crop with unlock level 5.
		if (Singleton<cData>.Instance.PlayerData.Level >= item.UnlockLevel) {
			itemRefs.lockedItems.SetActive (false);
			itemRefs.unlockedItems.SetActive (true);
			// Setting cost coins
			itemRefs.costCoins.text = item.Coins.ToString ();
			itemRefs.sellCoins.text = item.Income.ToString ();
			itemRefs.xp.text = item.Experience.ToString ();
			itemRefs.title.text = Singleton<cLocale>.Instance.GetString ("KEY_TIME") + ":" + GenericHelper.ConvertAndLocalizedSecondsToMinute (item.MaturityTime);
			itemRefs.count.text = item.OwnedCount + "/" + item.MaxCount;
		} else {
			itemRefs.unlockedItems.SetActive (false);
			itemRefs.lockedItems.SetActive (true);
			Singleton<cLocale>.Instance.SetLabelString ("KEY_OPEN", itemRefs.unlockedLevels);
			// The localized KEY_OPEN text gets a space and the unlock level appended, for example
			// "<text> 7".
			itemRefs.unlockedLevels.text = itemRefs.unlockedLevels.text + " " + item.UnlockLevel;
		}
	}

	public void SelectedCropItem (mIsoObjectExt isoObject)
	{
		InitializeCropPlantDialog ();
	}

	public void InitializeCropPlantDialog ()	
	{
	}

	public void CalculateCropsPlant ()
	{
	}

	public void PlantCropRequest ()
	{
	}


	public void PlantCrops (mIsoObjectExt selectedCropFromTranc)
	{
		// cropPlantRef must already be set.
		Destroy (cropPlantRef.cropPlant.gameObject);
		mIsoObjectExt plot = selectedFormPlot;
		plot.SpriteOffsetX = selectedCropFromTranc.SpriteOffsetX;
		plot.SpriteOffsetY = selectedCropFromTranc.SpriteOffsetY;
		// The plot's time stamp is set to the current game timer, so its maturity and wilt times
		// are measured from the moment of planting.
		plot.TimeStamp = Singleton<cData>.Instance.GameData.GameTimer;
		plot.MaturityTime = selectedCropFromTranc.MaturityTime;
		plot.MaxCount = selectedCropFromTranc.MaxCount;
		plot.WiltTime = selectedCropFromTranc.WiltTime;
		plot.CropItemID = selectedCropFromTranc.ItemID;
	}

	public void PlantCropsInBulk (mIsoObjectExt selectedCropFromTranc, ArrayList fromPlotLstFromTranc)
	{
		Destroy (cropPlantRef.cropPlant.gameObject);	
		// Each element of the list is cast to mIsoObjectExt. An element of any other type throws
		// InvalidCastException.
		foreach (mIsoObjectExt item in fromPlotLstFromTranc) {
			mIsoObjectExt plot = item;
			plot.SpriteOffsetX = selectedCropFromTranc.SpriteOffsetX;
			plot.SpriteOffsetY = selectedCropFromTranc.SpriteOffsetY;
			plot.TimeStamp = Singleton<cData>.Instance.GameData.GameTimer;
			plot.MaturityTime = selectedCropFromTranc.MaturityTime;
			plot.MaxCount = selectedCropFromTranc.MaxCount;
			plot.WiltTime = selectedCropFromTranc.WiltTime;
			plot.CropItemID = selectedCropFromTranc.ItemID;
		}
	}
}
