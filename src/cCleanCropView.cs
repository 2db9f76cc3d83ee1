using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds and tears down the clean crop dialog, tracking every object it creates for removal on
/// close.
/// </summary>
public class cCleanCropView : Singleton<cCleanCropView>
{
    const string DLG_PREFAB = "CleanCropDlg";

    List<GameObject> instantiatedObjects;
    GameObject dlg;
    rCleanCropDlg refs;
    
    /// <summary>
    /// Opens the clean crop dialog for the selected farm plot.
    /// </summary>
    public void OpenCleanCropDialog(mIsoObjectExt selectedFarmPlot)
    {
        // A fresh list per open; close sets it to null and uses that as the already closed marker.
        instantiatedObjects = new List<GameObject>();
        dlg = CreateGameObjectFromPrefab(DLG_PREFAB, Singleton<cHUD>.Instance.hudRefs.camera.transform);

        Singleton<cViewStack>.Instance.PushView(dlg, CloseCleanCropDialog, ViewScreen.Dialog);

        Vector3 pos = dlg.transform.localPosition;
        // Shifts the dialog 30 units up from the camera origin set by AddToParent.
        pos.y += 30;
        dlg.transform.localPosition = pos;

        dlg.GetComponent<eCleanCropTaps>().selectedFarmPlot = selectedFarmPlot;
        
        refs = dlg.GetComponent<rCleanCropDlg>();
        
        refs.allCropsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ALL_CROPS");
        refs.cleanCropLbl.text = Singleton<cLocale>.Instance.GetString("KEY_CLEAN");
        refs.thisCropLbl.text = Singleton<cLocale>.Instance.GetString("KEY_THIS_CROP");

        Singleton<cHUD>.Instance.DisableHud();
        Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
    }

    // Create a GameObject from the specified prefab, add to the specified container, track for deletion at menu closing
    GameObject CreateGameObjectFromPrefab (string prefabName, Transform parentContainer)
    {
        GameObject go = (GameObject) GameObject.Instantiate(Resources.Load(prefabName));
        AddToParent(go, parentContainer);
        instantiatedObjects.Add(go);
        return go;
    }

    // Add the specified GameObject to the specified parent container
    void AddToParent (GameObject go, Transform parentContainer)
    {
        go.transform.parent = parentContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    // Destroy created items, remove references for garbage collection, done at closing of the menu
    public void CloseCleanCropDialog ()
    {
        Singleton<cViewStack>.Instance.PopView(dlg);
        
        // A second close, or a close before any open, still pops the view but skips the HUD and
        // cleanup work.
        if (instantiatedObjects == null)
        { return; }

        Singleton<cHUD>.Instance.EnableHud();
        // The blocker is disabled a frame later so the tap that closed the dialog does not reach
        // the world below.
        Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();

        for (int i = 0; i < instantiatedObjects.Count; i ++)
        {
            GameObject.DestroyObject(instantiatedObjects[i]);
        }

        instantiatedObjects = null;
        refs = null;
        
        Singleton<cIso>.Instance.isoLib.theIsoView.RemoveSelectedObjectGhost();

        GenericHelper.FreeMemory ();
    }
}
