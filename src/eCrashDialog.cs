/*
 * Button handlers for the crash dialog. Both quit the app; the report button first opens a support
 * web page.
 */
using UnityEngine;

public class eCrashDialog : MonoBehaviour
{
    public void OkButtonClicked()
    {
        Singleton<cAppState>.Instance.Quit();
    }

    public void ReportButtonClicked()
    {
        Application.OpenURL("https://game-support.example");
        Singleton<cAppState>.Instance.Quit();
    }
}
