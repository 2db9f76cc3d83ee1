/*
 * Shows the revive-crop dialog for a chosen farm plot. OpenReviveCropDialog creates the prefab
 * under the HUD camera, pushes it on the view stack with CloseReviveCropDialog as its callback,
 * hands the plot to the dialog's eReviveCropTaps and fills its labels. The tap handlers then call
 * CloseReviveCropDialog, which pops the view, destroys the created objects and removes the
 * selected object's ghost from the iso view.
 */
using System.Collections.Generic;
using UnityEngine;

public class cReviveCropView : Singleton<cReviveCropView>
{
    private const string DLG_PREFAB = "ReviveCropDlg";

    List<GameObject> instantiatedObjects;

    GameObject dlg;
    rReviveCropDlg refs;

    #region Open Revive Dialog

    /// <summary>
    /// Opens the revive dialog on top of the current HUD
    /// </summary>
    /// <param name="selectedFarmPlot">Selected farm plot containing the crop to revive</param>
    public void OpenReviveCropDialog(mIsoObjectExt selectedFarmPlot)
    {
        // A new list per open; CloseReviveCropDialog destroys everything recorded in it.
        instantiatedObjects = new List<GameObject>();
        
        dlg = CreateGameObjectFromPrefab(DLG_PREFAB, Singleton<cHUD>.Instance.hudRefs.camera.transform);
		// The close method itself is registered as the callback given to the view stack with this
		// dialog.
		Singleton<cViewStack>.Instance.PushView(dlg, CloseReviveCropDialog, ViewScreen.Dialog);

        // Lifts the centred dialog 30 units up, as the plant dialog does.
        Vector3 pos = dlg.transform.localPosition;
        pos.y += 30f;
        dlg.transform.localPosition = pos;

        // The plot travels to the tap handler, which passes it to cFarming's revive call.
        dlg.GetComponent<eReviveCropTaps>().selectedFarmPlot = selectedFarmPlot;

        refs = dlg.GetComponent<rReviveCropDlg>();
        refs.allCropsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ALL_CROPS");
        refs.reviveCropLbl.text = Singleton<cLocale>.Instance.GetString("KEY_REVIVE");
        refs.thisCropLbl.text = Singleton<cLocale>.Instance.GetString("KEY_THIS_CROP");

        Singleton<cHUD>.Instance.DisableHud();
        Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
    }

    #endregion
    
    #region helper Methods

    GameObject CreateGameObjectFromPrefab(string prefabName, Transform parentContainer)
    {
        GameObject go = Instantiate(Resources.Load(prefabName)) as GameObject;
        AddToParent(go, parentContainer);
        instantiatedObjects.Add(go);
        return go;
    }

    void AddToParent(GameObject go, Transform parentContainer)
    {
        go.transform.parent = parentContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    public void CloseReviveCropDialog()
    { 
		// PopView runs before the guard below, so it also runs on a repeated close. The rest is
		// skipped once the list has been cleared.
		Singleton<cViewStack>.Instance.PopView(dlg);

        if (instantiatedObjects == null)
        {
            return;
        }

        Singleton<cHUD>.Instance.EnableHud();
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();

        for (int i = 0; i < instantiatedObjects.Count; i++)
        {
            DestroyObject(instantiatedObjects[i]);
        }

        instantiatedObjects = null;
        refs = null;
        
        // Removes the ghost of the selected iso object once the dialog is gone.
        Singleton<cIso>.Instance.isoLib.theIsoView.RemoveSelectedObjectGhost();

        GenericHelper.FreeMemory();
    }

    #endregion
}
