using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cAppState : Singleton<cAppState> 
{
    public cAppState()
    {
    }

    /// <summary>
    /// Log capture is registered before the loading checks so exceptions raised there are caught.
    /// </summary>
    public void Launched() {
        //Setting a fixed frame rate
        Application.targetFrameRate = 30;      
                
        //Sign up for log callbacks in order to catch exceptions
        Singleton<cAppCrashes>.Instance.RegisterLogCallback();

        // Do the initial checks in Loading before beginning with View.
        Singleton<cLoading>.Instance.InitialChecks();

        // Let the screen sleep according to the system setting
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        // Start the launch sequence
        StartCoroutine(BeginLaunchSequence());
    }

    private IEnumerator BeginLaunchSequence() {
        // Waits one frame before loading prefs and opening the loading screen.
        yield return null;

        // Load player prefs
        Singleton<cPlayerPrefs>.Instance.Load();

        // Clear notifications. Will be restored at Quit or Pause
        Singleton<cLocalNotification>.Instance.CancelAllNotifications();

        Singleton<cLocale>.Instance.Initialize();
        
        Singleton<SNSLoader>.Instance.Create();

        Singleton<cLoading>.Instance.Open();
    }

    public void Resumed() {
        Singleton<cLoading>.Instance.GameResumed();
    }
    
    public void Paused() {
        // Schedule notifications
        Singleton<cLocalNotification>.Instance.ScheduleNotifications();

        // State is saved on pause because the app may be killed later without any quit callback.
        Singleton<cGame>.Instance.SaveStateOnQuit(); // Call cGame.SaveStateOnQuit();
        Singleton<cLoading>.Instance.GamePaused();
    }
    
	////////////////////////////////////////////////////
	// Quit
	////////////////////////////////////////////////////
	public void QuitConfirmation()
	{
		Singleton<cYesNoDialog>.Instance.Show(
			"KEY_CONFIRMATION",
			"KEY_QUIT_CONFIRMATION",
			"KEY_OK", "KEY_CANCEL",
			Quit,
			QuitCancel
		);
	}
	
	public void Quit ()
	{
		// Schedule notifications
		Singleton<cLocalNotification>.Instance.ScheduleNotifications();

		// Saved before Application.Quit.
		Singleton<cGame>.Instance.SaveStateOnQuit(); // Call cGame.SaveStateOnQuit();
		Application.Quit();
	}

	public void QuitCancel()
	{
		// Do nothing.
		// This will auto close yesno dialog
	}
}
