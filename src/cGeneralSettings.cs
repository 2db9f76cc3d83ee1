using UnityEngine;

/// <summary>
/// Owns the settings state for one opening of the settings screen and passes it to the view.
/// </summary>
public class cGeneralSettings : Singleton<cGeneralSettings>
{
    mSettingsState settingsState;

    public cGeneralSettings()
    {
        
    }

    #region Internal Methods
    public void Open(rSettings settingsReference)
    {
        // A new state object is made on every Open, and Close sets it to null, so the toggle
        // methods need Open to have run first.
        settingsState = new mSettingsState();
        Singleton<cGeneralSettingsView>.Instance.Open(settingsReference, settingsState);
    }

    public void UpdatePlayerName()
    {
        Singleton<cGeneralSettingsView>.Instance.UpdatePlayerName();
    }

    public void UpdateRenameButton()
    {
        Singleton<cGeneralSettingsView>.Instance.UpdateRenameButton();
    }

    public void OpenRecoverAccountDialog()
    {
        Singleton<cRecoverAccountDialog>.Instance.Open();
    }

    public void OpenSetRecoveryEmailDialog()
    {
        Singleton<cSetRecoveryEmailDialog>.Instance.Open();
    }

	public void OpenRenameUserDialog()
	{
		// Renaming is allowed when the gem balance covers the cost or a free rename is available;
		// the free rename wins even with zero gems.
		if (Singleton<cData>.Instance.PlayerData.Gems >= Singleton<cData>.Instance.GameData.RenameCost
            || Singleton<cData>.Instance.PlayerData.IsFreeRenameAvailable)
		{
			Singleton<cRenameDialog>.Instance.Open();
		}
		else
		{
            Singleton<cCommonDialog>.Instance.Show("KEY_OOPS",
                               "KEY_NOT_ENOUGH_CRYSTALS",
                               cCommonDialog.dialogButtonType.Ok,
                               null);
		}
	}

    public void ShowIgnoredUserList()
    {
        Singleton<cIgnoredUserList>.Instance.Open();
    }

    /// <summary>
    /// Sets the sound effects flag to its toggle, stores it in game data and player prefs, and mutes
    /// the Master Audio mixer when effects are off.
    /// </summary>
    public void ChangeSoundFXSettings()
    {
        settingsState.SoundfxOn = UIToggle.current.value;
        Singleton<cData>.Instance.GameData.IsSfxEnable = settingsState.SoundfxOn;
        Singleton<cGeneralSettingsView>.Instance.RefreshSoundFXButtonState(settingsState.SoundfxOn);
        Singleton<cPlayerPrefs>.Instance.IsSfxEnable = Singleton<cData>.Instance.GameData.IsSfxEnable;
        DarkTonic.MasterAudio.MasterAudio.MixerMuted = !Singleton<cData>.Instance.GameData.IsSfxEnable;
    }

    public void ChangeMusicSettings()
    {
        settingsState.MusicOn = UIToggle.current.value;
        Singleton<cGeneralSettingsView>.Instance.RefreshMusicButtonState(settingsState.MusicOn);
        Singleton<cData>.Instance.GameData.IsMusicEnable = settingsState.MusicOn;
        Singleton<cPlayerPrefs>.Instance.IsMusicEnable = Singleton<cData>.Instance.GameData.IsMusicEnable;
        // Music fades to full or zero volume over one second instead of stopping, so switching it
        // back on needs no restart.
        Singleton<cAudioUtilities>.Instance.FadeBgmToVolume(Singleton<cData>.Instance.GameData.IsMusicEnable ? 1.0f : 0.0f, 1.0f, null);
    }

	/// <summary>
	/// Writes both audio flags to player prefs again so they are stored even if a toggle was
	/// skipped.
	/// </summary>
	public void Close()
	{
		settingsState = null;
		Singleton<cPlayerPrefs>.Instance.IsSfxEnable = Singleton<cData>.Instance.GameData.IsSfxEnable;
		Singleton<cPlayerPrefs>.Instance.IsMusicEnable = Singleton<cData>.Instance.GameData.IsMusicEnable;
	}
    #endregion

    #region Private Methods
    #endregion
}
