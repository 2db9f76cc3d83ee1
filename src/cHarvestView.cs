/*
 * Builds and tears down the harvest choice dialog that cFarming.Harvest opens when several plots
 * are grown. OpenHarvestDialog instantiates the prefab under the HUD camera, registers
 * CloseHarvestDialog with the view stack, passes the selected plot to eHarvestTaps and blocks the
 * HUD. CloseHarvestDialog undoes this and destroys every object made through
 * CreateGameObjectFromPrefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class cHarvestView : Singleton<cHarvestView>
{
	private const string DLG_PREFAB = "HarvestDlg";

	private GameObject dlg;
	private List<GameObject> instantiatedObjects;
	private rHarvestDlg refs;
	
	public void OpenHarvestDialog(mIsoObjectExt selectedFarmPlot)
	{
		instantiatedObjects = new List<GameObject>();
		
		// create dialog
		dlg = CreateGameObjectFromPrefab(DLG_PREFAB, Singleton<cHUD>.Instance.hudRefs.camera.transform);
		Singleton<cViewStack>.Instance.PushView(dlg, CloseHarvestDialog, ViewScreen.Dialog);
		
		Vector3 pos = dlg.transform.localPosition;
		// This raises the dialog 30 units above the origin that AddToParent gave it.
		pos.y += 30;
		dlg.transform.localPosition = pos;
		
		dlg.GetComponent<eHarvestTaps>().selectedFarmPlot = selectedFarmPlot;
		refs = dlg.GetComponent<rHarvestDlg>();
		refs.allCropsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ALL_CROPS");
		refs.harvestLbl.text = Singleton<cLocale>.Instance.GetString("KEY_HARVEST");
		refs.thisCropLbl.text = Singleton<cLocale>.Instance.GetString("KEY_THIS_CROP");
		
		Singleton<cHUD>.Instance.DisableHud(); // must come last!
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
	}
	
	// add to List<Object> instantiatedObjects
	private GameObject CreateGameObjectFromPrefab(string prefabName, Transform parentContainer)
	{
		GameObject go = Object.Instantiate(Resources.Load(prefabName)) as GameObject;
		AddToParent(go, parentContainer);
		instantiatedObjects.Add(go);
		return go;
	}
	
	/// <summary>
	/// Local position and scale are reset so the object sits at its parent's origin at unit scale,
	/// whatever transform the prefab was saved with.
	/// </summary>
	private void AddToParent(GameObject go, Transform parentContainer)
	{
		go.transform.parent = parentContainer;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
	}
	
	public void CloseHarvestDialog()
	{
		Singleton<cViewStack>.Instance.PopView(dlg);
		
		// A null list means the dialog was already closed, so the HUD and objects are left
		// untouched; PopView has still run.
		if (instantiatedObjects == null) 
		{
			return;
		}
		
		Singleton<cHUD>.Instance.EnableHud(); // must come first
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
		
		for (int i = 0; i < instantiatedObjects.Count; i++)
		{
			Object.DestroyObject(instantiatedObjects[i]);	
		}

		instantiatedObjects = null;
		refs = null;
		
		Singleton<cIso>.Instance.isoLib.theIsoView.RemoveSelectedObjectGhost();
		GenericHelper.FreeMemory();
	}
}
