/*
 * Shows a modal error dialog that ends the app when it is dismissed. It flags a connection error,
 * loads a dialog prefab, fills its labels through the locale, hangs it under whichever camera is
 * available, and pushes it on the view stack with QuitApplication as its close action. Show fills
 * in a plain message, while ShowDetailedErrorDialog also nests a stack-trace panel inside the
 * dialog. Both pick the parent camera in the same order: loading screen, then HUD, then a scene
 * object named Loading found by lookup.
 */
using UnityEngine;

public class cCrashDialog : Singleton<cCrashDialog> 
{
	public cCrashDialog ()
	{
		
	}
    
    public void Show(string message)
    {
        Singleton<cErrorHandler>.Instance.connectionError = true;
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
        GameObject crashDialog = Instantiate(Resources.Load("CrashDialog")) as GameObject;
        // This small scale is only a starting value for a dialog with no parent; it is replaced by
        // Vector3.one below if a camera parent is found.
        crashDialog.transform.localScale=new Vector3(0.0032f,0.0032f,1f);
        Singleton<cLocale>.Instance.Initialize();
        rCrashDialog refCrashDialog=crashDialog.GetComponent<rCrashDialog>();
        // The message goes through SetLabelString just like the fixed keys that follow, so callers
        // must pass it in the form that lookup expects.
        Singleton<cLocale>.Instance.SetLabelString(message,refCrashDialog.text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_OOPS",refCrashDialog.title);
        Singleton<cLocale>.Instance.SetLabelString("KEY_QUIT",refCrashDialog.okButtonText);
        Singleton<cLocale>.Instance.SetLabelString("KEY_REPORT",refCrashDialog.reportButtonText);

        // Parent order is the loading-screen camera first and the HUD camera second; only when
        // neither exists does the fallback branch try to recover the loading reference.
        if(Singleton<cLoadingView>.Instance.refLoading != null && Singleton<cLoadingView>.Instance.refLoading.camera != null)
        {
            crashDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.transform;
        }
        else if (Singleton<cHUD>.Instance.hudRefs != null && Singleton<cHUD>.Instance.hudRefs.camera != null)
        {
            crashDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        }
        else
        {
            if (Singleton<cLoadingView>.Instance.refLoading == null)
            {
                // Finding the object by name also caches its rLoading on cLoadingView, so later
                // callers see that reference too.
                GameObject loadingObject = GameObject.Find("Loading");
                if (loadingObject != null)
                {
                    Singleton<cLoadingView>.Instance.refLoading = loadingObject.GetComponent<rLoading>();
                }
            }

            if (Singleton<cLoadingView>.Instance.refLoading != null && Singleton<cLoadingView>.Instance.refLoading.camera != null)
            {
                crashDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
            }
            else
            {
                crashDialog.transform.localScale = new Vector3(0.0032f, 0.0032f, 1f);
            }
        }

        // Scale depends on the final parent: under a camera the dialog uses unit scale, while an
        // unparented dialog keeps 0.0032 in x and y with z left at 1.
        if (crashDialog.transform.parent == null)
        {
            crashDialog.transform.localScale = new Vector3(0.0032f, 0.0032f, 1f);
        }
        else
        {
            crashDialog.transform.localScale = Vector3.one;
        }
        
        crashDialog.transform.localPosition=Vector3.zero;
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);

        // QuitApplication is the close callback, so leaving this dialog quits the app instead of
        // returning to the previous view.
        Singleton<cViewStack>.Instance.PushView(crashDialog, QuitApplication, ViewScreen.Dialog);
    }
	
	public void ShowDetailedErrorDialog(string message, string stackTrace)
	{
	    Singleton<cErrorHandler>.Instance.connectionError = true;
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
		GameObject currentCrashDialog = Instantiate(Resources.Load("CrashDialogDetail")) as GameObject;
	    // A second prefab holds the stack trace; it is placed under the dialog's errorGrid with
	    // unit scale and zero offset, so it sits at the grid origin.
	    GameObject currentErrorGrid = Instantiate(Resources.Load("errorStack")) as GameObject;
		currentCrashDialog.transform.localScale=new Vector3(0.0032f,0.0032f,1f);
		Singleton<cLocale>.Instance.Initialize();
		rCrashDialog currentRefCrashDialog=currentCrashDialog.GetComponent<rCrashDialog>();
		currentErrorGrid.transform.parent=currentRefCrashDialog.errorGrid.transform;
		currentErrorGrid.transform.localScale=new Vector3(1f,1f,1f);
	    currentErrorGrid.transform.localPosition=new Vector3(0f,0f,0f);
        // The stack-trace prefab carries its own rCrashDialog, and that component's stackTrace
        // label gets the text, not the label on the dialog's component.
        rCrashDialog rCrashDialog = currentErrorGrid.GetComponent<rCrashDialog>();
        rCrashDialog.stackTrace.text = stackTrace;

        // Same parent and scale selection as in Show.
        if (Singleton<cLoadingView>.Instance.refLoading != null && Singleton<cLoadingView>.Instance.refLoading.camera != null)
        {
            currentCrashDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.transform;
        }
        else if (Singleton<cHUD>.Instance.hudRefs != null && Singleton<cHUD>.Instance.hudRefs.camera != null)
        {
            currentCrashDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        }
        else
        {
            if (Singleton<cLoadingView>.Instance.refLoading == null)
            {
                GameObject loadingObject = GameObject.Find("Loading");
                if (loadingObject != null)
                {
                    Singleton<cLoadingView>.Instance.refLoading = loadingObject.GetComponent<rLoading>();
                }
            }

            if (Singleton<cLoadingView>.Instance.refLoading != null && Singleton<cLoadingView>.Instance.refLoading.camera != null)
            {
                currentCrashDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
            }
            else
            {
                currentCrashDialog.transform.localScale = new Vector3(0.0032f, 0.0032f, 1f);
            }
        }

        if (currentCrashDialog.transform.parent == null)
        {
            currentCrashDialog.transform.localScale = new Vector3(0.0032f, 0.0032f, 1f);
        }
        else
        {
            currentCrashDialog.transform.localScale = Vector3.one;
        }

        currentCrashDialog.transform.localPosition = Vector3.zero;
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
	    Singleton<cViewStack>.Instance.PushView(currentCrashDialog, QuitApplication, ViewScreen.Dialog);
	}
    public void QuitApplication()
    {
        Singleton<cAppState>.Instance.Quit();
    }
	

}
