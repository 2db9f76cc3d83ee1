/*
 * Builds and tears down the settings panel and applies tab styling. Open instantiates the
 * "Settings" prefab, pushes it on the view stack with cSettings.CloseSettingsView as its close
 * callback, parents it to the HUD camera, caches its rSettings references, initialises the labels
 * and disables the HUD. Tab methods take 1-based tab numbers into the parallel lists on rSettings.
 * mSettingsState is a separate snapshot of the sound, notification and music flags.
 */
using UnityEngine;

public class cSettingsView : Singleton<cSettingsView> {
    rSettings settingsRef;
    GameObject settings;

    protected cSettingsView() {
    }

    /// <summary>
    /// Open Settings View
    /// </summary>
    public void Open( bool toggleMoreMenu = true ) {
        settings = Instantiate( Resources.Load( "Settings" ) ) as GameObject;
        // Registering cSettings.CloseSettingsView rather than Close means that a close from the
        // view stack also resets the tab state and saves prefs.
        Singleton<cViewStack>.Instance.PushView( settings, cSettings.Instance.CloseSettingsView, ViewScreen.FullScreenBlurr );

        settings.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        // Resets the local transform after reparenting so the panel sits at the camera's origin at
        // unit scale.
        settings.transform.localPosition = Vector3.zero;
        settings.transform.localScale = Vector3.one;

        settingsRef = settings.GetComponent<rSettings>();
        // Init must run after settingsRef is assigned because it reads labels from it.
        Init();
        cHUD.Instance.DisableHud();
    }

    public void Init() {
        LocalizeAllLabels();
		// In this code the server environment label and the dev panel button are always hidden.
		settingsRef.serverEnvironmentLabel.gameObject.SetActive(false);
		settingsRef.devPanelButton.gameObject.SetActive(false);
		settingsRef.buildVersionLabel.text = "v" + config.DISPLAY_BUILD_VERSION;
    }

    public void LocalizeAllLabels() {
        // Indices 0 to 2 line up with CurrentTab values 1 to 3 minus one.
        cLocale.Instance.SetLabelString("KEY_GENERAL", settingsRef.tabLabelList[0]);
        cLocale.Instance.SetLabelString("KEY_NOTIFICATIONS", settingsRef.tabLabelList[1]);
        cLocale.Instance.SetLabelString("KEY_LANGUAGE", settingsRef.tabLabelList[2]);
    }

    public void Close ()
    {			
        // Pops before destroying. settingsRef is a component on the same instantiated object, so
        // destroying its gameObject removes the whole panel after settings has been cleared.
        Singleton<cViewStack>.Instance.PopView(settings);
        settings = null;
        Destroy( settingsRef.gameObject );
        settingsRef = null;
        cHUD.Instance.EnableHud();
    }

    /// <summary>
    /// Method to select the General Tab
    /// </summary>
    /// <param name="tabNumber">The id of the tab which has to be selected</param>
    public void SelectGeneralTab( int tabNumber ) {
        SelectTab( tabNumber );
        cGeneralSettings.Instance.Open( settingsRef );
    }

    public void SelectNotificationsTab( int tabNumber ) {
        SelectTab( tabNumber );
        cLocalNotification.Instance.Open( settingsRef );
    }
    public void SelectLanguagesTab( int tabNumber ) {
        SelectTab( tabNumber );
        cLanguageSelect.Instance.Open( settingsRef );
    }

    /// <summary>
    /// Shows container tabNumber-1, styles every tab as unselected, then restyles the chosen one.
    /// For example, tabNumber 3 (Languages) shows tabsItemsContainer[2] and highlights tabList[2].
    /// It does not hide other containers; cSettings does that first. tabLabelList must be at least
    /// as long as tabList.
    /// </summary>
    public void SelectTab( int tabNumber ) {
        NGUITools.SetActive( settingsRef.tabsItemsContainer[tabNumber - 1].gameObject, true );
        for ( int i = 0; i < settingsRef.tabList.Count; i++ ) {
            UpdateSettingsTab( settingsRef.tabList[i], settingsRef.tabLabelList[i], false );
        }

        UpdateSettingsTab( settingsRef.tabList[tabNumber - 1], settingsRef.tabLabelList[tabNumber - 1], true );
    }

    /// <summary>
    /// Update the tab style
    /// </summary>
    /// <param name="tab">Button of the tab</param>
    /// <param name="tabLabel">Label of the tab</param>
    /// <param name="state">The state of the Tab (selected or not)</param>
    public void UpdateSettingsTab( UIButton tab, UILabel tabLabel, bool state ) {

        if ( state ) {
            tab.normalSprite = "tabSelected";
            GenericHelper.SetSelectedTabTextColor( tabLabel );
        }
        else {
            tab.normalSprite = "tabUnselected";
            // An unselected tab takes its hover colour as its default colour.
            tab.defaultColor = tab.hover;
            GenericHelper.SetUnselectedTabTextColor( tabLabel );
        }
    }

    /// <summary>
    /// Hide the container of the previously selected Tab
    /// </summary>
    /// <param name="tabNumber">the id of the tab which has to be hidden</param>
    public void HidePreviousTabContainer( int tabNumber ) {
        // tabNumber must be 1 or greater; cSettings never passes None here.
        NGUITools.SetActive( settingsRef.tabsItemsContainer[tabNumber - 1].gameObject, false );
    }
}
/// <summary>
/// Copies the three flags from game data when constructed. The setters change only this object.
/// </summary>
public class mSettingsState {
    private bool soundfxOn;
    private bool notificationOn;
    private bool musicOn;

    public mSettingsState() {
        soundfxOn = cData.Instance.GameData.IsSfxEnable;
        notificationOn = cData.Instance.GameData.IsNotificationsEnabled;
        musicOn = cData.Instance.GameData.IsMusicEnable;
    }

    public bool SoundfxOn {
        get {
            return soundfxOn;
        }
        set {
            soundfxOn = value;
        }
    }

    public bool NotificationOn {
        get {
            return notificationOn;
        }
        set {
            notificationOn = value;
        }
    }

    public bool MusicOn {
        get {
            return musicOn;
        }
        set {
            musicOn = value;
        }
    }
}
