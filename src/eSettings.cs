/*
 * Button handlers for the settings panel. Tab taps go through cSettings so its current-tab state
 * and the shown container stay in step.
 */
using UnityEngine;

public class eSettings : MonoBehaviour {
    
    /// <summary>
    /// Settings Panel
    /// </summary>
	public void CloseTapped() {
		cSettings.Instance.CloseSettingsView();
	}

    #region Tab Menu
    public void GeneralTabTapped() {
		cSettings.Instance.OpenGeneralTab();
	}
	
	public void NotificationsTabTapped() {
        cSettings.Instance.OpenNotificationsTab();
    }
	public void LanguagesTabTapped() {
        cSettings.Instance.OpenLanguagesTab();
    }
	#endregion

	/// <summary>
	/// The dev panel button is hidden by cSettingsView.Init.
	/// </summary>
	public void DevPanelButtonTapped() {
		cDevFunctionalityPanel.Instance.Open();
	}
}
