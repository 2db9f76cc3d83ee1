/*
 * Hooks Unity's log stream and reacts only to the first exception. It reports the error, and adds
 * a JSON parse error when the stack trace shows fastJSON. It shows a quit dialog for a full disk,
 * or a crash dialog otherwise, then stops the game ticker.
 */
using UnityEngine;

public class cAppCrashes : Singleton<cAppCrashes> 
{
	public static bool isExceptionProcessed = false;

    public cAppCrashes()
    {
    }
    
    //member functions

    public void RegisterLogCallback(){
        // Each call adds another handler, so call this once.
        Application.logMessageReceived += HandleLog;
    }

    public static void HandleLog(string logString, string stackTrace, LogType logType) {
		
		// Logging only exceptions
		if (logType != LogType.Exception) return;

		if (!isExceptionProcessed) {
			// This class never resets the static flag, so later exceptions are ignored for the
			// rest of the session.
			isExceptionProcessed = true; 

			Singleton<SNSLoader>.Instance.Hide();
				
			if(stackTrace.Contains("fastJSON.JsonParser")) {
				Singleton<cErrorHandler>.Instance.LogError(Singleton<cErrorHandler>.Instance.errorUrl, Singleton<cErrorHandler>.Instance.errorResponse, kServer.ErrorType.C_InvalidJason.ToString());
			}

			Singleton<cErrorHandler>.Instance.LogError(logString, stackTrace, kServer.ErrorType.U_Exception.ToString());

			if (logString.Contains("IOException: Disk full")) {
				Singleton<cErrorDialog>.Instance.Show("KEY_OOPS", "KEY_MEMORY_FULL", cErrorDialog.Action.Quit, string.Empty, false);
			} else {
				Singleton<cCrashDialog>.Instance.Show("KEY_UNITY_CRASH");
			}
			
			Singleton<cErrorHandler>.Instance.connectionError = true;
			Singleton<cData>.Instance.GameData.StartGameTicker = false;
		}
    }
}
