/*
 * Tracks which settings tab is open and drives cSettingsView so that only one tab's container is
 * shown at a time. Opening the view always lands on the General tab. Each Open*Tab method hides
 * the previous tab's container and then selects its own. Closing closes the tab controllers,
 * resets the tab to None, saves player prefs and closes the view.
 */
using UnityEngine;

public class cSettings : Singleton<cSettings> {
    /// <summary>
    /// Values 1 to 3 are passed to cSettingsView as 1-based tab numbers, so General maps to list
    /// index 0. None (0) means no tab is shown.
    /// </summary>
    public enum CurrentTab{
        None,
        General,
        Notifications,
        Languages
    };

    CurrentTab currentTab;

    protected cSettings() {
    }
	
	#region ShowSettingsPanel
    public void OpenSettingsView( bool toggleMoreMenu = true ) {
		cIso.Instance.isUIOpen = true;
        cSettingsView.Instance.Open( toggleMoreMenu );
        OpenGeneralTab();
    }

    public void OpenGeneralTab() {
        // Tapping the tab that is already active does nothing.
        if ( currentTab == CurrentTab.General ) {
            return;
        }
        else {
            // Skipped for None because HidePreviousTabContainer subtracts 1, which would give
            // index -1.
            if ( currentTab != CurrentTab.None )
                cSettingsView.Instance.HidePreviousTabContainer( (int)currentTab );
        }

        currentTab = CurrentTab.General;
        cSettingsView.Instance.SelectGeneralTab( (int)currentTab );
    }

    public void OpenNotificationsTab() {
        if ( currentTab == CurrentTab.Notifications ) {
            return;
        }
        else {
            if ( currentTab != CurrentTab.None )
                cSettingsView.Instance.HidePreviousTabContainer( (int)currentTab );
        }

        currentTab = CurrentTab.Notifications;
        cSettingsView.Instance.SelectNotificationsTab( (int)currentTab );
    }

    public void OpenLanguagesTab() {
        if ( currentTab == CurrentTab.Languages ) {
            return;
        }
        else {
            if ( currentTab != CurrentTab.None )
                cSettingsView.Instance.HidePreviousTabContainer( (int)currentTab );
        }

        currentTab = CurrentTab.Languages;
        cSettingsView.Instance.SelectLanguagesTab( (int)currentTab );
    }
    public void ClearAllTabsData() {
        cGeneralSettings.Instance.Close();
        cLocalNotification.Instance.Close();
    }

    public void CloseSettingsView() {
		cIso.Instance.isUIOpen = false;
        ClearAllTabsData();
        // Reset so the next OpenSettingsView does not return early from OpenGeneralTab and does
        // not try to hide a container from the destroyed view.
        currentTab = CurrentTab.None;
        cPlayerPrefs.Instance.SavePrefs();
        cSettingsView.Instance.Close();
    }
	#endregion
	
    public void UpdatePlayerName() {
        cGeneralSettings.Instance.UpdatePlayerName();
    }

    public void UpdateRenameButton() {
        cGeneralSettings.Instance.UpdateRenameButton();
    }
}
