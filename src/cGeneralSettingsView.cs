/*
 * Fills in the settings panel widgets from player and game data. Open stores the panel references
 * and the shared state, then runs every refresh step in turn. cGeneralSettings later calls single
 * update methods such as UpdatePlayerName or the button refreshes. All of these read settingsRef,
 * so Open must have run first. The toggle buttons mirror the same mSettingsState instance that the
 * controller flips. The hero portrait is textured, masked and shifted from the leader hero's
 * evolution-dependent image and offsets.
 */
using UnityEngine;

public class cGeneralSettingsView : Singleton<cGeneralSettingsView>
{
    rSettings settingsRef;
    /// <summary>
    /// Holds the same object that cGeneralSettings created, not a copy, because the controller
    /// later sets it to null, which only a reference type allows.
    /// </summary>
    mSettingsState settingsState;

    #region Internal Methods
    public void Open(rSettings settingsReference, mSettingsState settingsSavedState)
    {
        settingsRef = settingsReference;
        settingsState = settingsSavedState;
        LocalizeAllLabels();
        UpdatePlayerName();
		CheckIfPlayerEmailRegistered();
        UpdateRenameButton();
        UpdateButtonStates();
        UpdateHeroImage();
    }

    public void LocalizeAllLabels()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_SOUNDFX", settingsRef.soundFXLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MUSIC", settingsRef.musicLabel);
        // The free and paid rename buttons both show the KEY_RENAME text; only one of them is
        // active at a time.
        Singleton<cLocale>.Instance.SetLabelString("KEY_RENAME", settingsRef.renameFreeBtnLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RENAME", settingsRef.renamePaidBtnLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_IGNORED_PLAYERS", settingsRef.ignoredPlayersLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVER_ACCOUNT", settingsRef.recoverAccountLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVERY_EMAIL", settingsRef.recoveryEmailLabel);	
        Singleton<cLocale>.Instance.SetLabelString("KEY_FEEDBACK", settingsRef.feedbackBtnLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_EMAIL_NOT_REGISTERED", settingsRef.emailNotRegisteredLabel);
    }

    public void UpdatePlayerName()
    {
        settingsRef.usernameLabel.text = Singleton<cData>.Instance.PlayerData.PlayerName;
    }
		
	public void CheckIfPlayerEmailRegistered()
	{
		// An address counts as registered only when it is non-null, non-empty and not "5010". Any
		// of those three values shows the not-registered label instead.
		if(Singleton<cData>.Instance.PlayerData.EmailID != null && !Singleton<cData>.Instance.PlayerData.EmailID.Equals(
			"5010") && 
			!Singleton<cData>.Instance.PlayerData.EmailID.Equals(string.Empty))
		{
			NGUITools.SetActive(settingsRef.emailNotRegisteredLabel.gameObject, false);
			NGUITools.SetActive(settingsRef.emailLabel.gameObject, true);
			settingsRef.emailLabel.text = Singleton<cData>.Instance.PlayerData.EmailID;
		}
		else
		{
			NGUITools.SetActive(settingsRef.emailLabel.gameObject, false);
			NGUITools.SetActive(settingsRef.emailNotRegisteredLabel.gameObject, true);
		}
	}

    public void UpdateRenameButton()
    {
        if (Singleton<cData>.Instance.PlayerData.IsFreeRenameAvailable)
        {
            NGUITools.SetActive(settingsRef.renameFreeButton.gameObject, true);
            NGUITools.SetActive(settingsRef.renamePaidButton.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(settingsRef.renameFreeButton.gameObject, false);
            NGUITools.SetActive(settingsRef.renamePaidButton.gameObject, true);
            // The cost label is refreshed only in the paid branch, because the free button does
            // not show a cost.
            settingsRef.renameCostLabel.text = Singleton<cData>.Instance.GameData.RenameCost.ToString();
        }
    }

    public void UpdateButtonStates()
    {
        RefreshSoundFXButtonState(settingsState.SoundfxOn);
        RefreshMusicButtonState(settingsState.MusicOn);
    }

    public void RefreshSoundFXButtonState(bool buttonState)
    {
        settingsRef.soundFXToggleButton.value = buttonState;
    }

    public void RefreshMusicButtonState(bool buttonState)
    {
        settingsRef.musicToggleButton.value = buttonState;
    }

    public void UpdateHeroImage()
    {
        // The position is reset before CreateHero, which adds an offset to the current local
        // position. Without the reset, each call to UpdateHeroImage would shift the image further.
        settingsRef.heroImage.transform.localPosition = new Vector3(-4, -67.54f, 0);
        if (Singleton<cData>.Instance.PlayerData.Leader != null)
        {
            // The image's parent is toggled rather than the image itself, so the whole portrait
            // container hides when there is no leader.
            NGUITools.SetActive(settingsRef.heroImage.transform.parent.gameObject, true);
            NGUITools.SetActive(settingsRef.noHeroImage.gameObject, false);
            CreateHero(settingsRef.heroImage);
        }
        else
        {
            NGUITools.SetActive(settingsRef.heroImage.transform.parent.gameObject, false);
            NGUITools.SetActive(settingsRef.noHeroImage.gameObject, true);
        }
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Returns null without touching the widget when there is no leader; otherwise it returns the
    /// texture it assigned.
    /// </summary>
    private Texture CreateHero(UITexture heroSprite)
    {
        mHero hero = Singleton<cData>.Instance.PlayerData.Leader;
        if (hero == null)
        {
            return null;
        }
        Texture heroTexture = hero.GetImageNameAccToEvolution();
        heroSprite.mainTexture = heroTexture;

        float imageXOffset = hero.GetImageOffsetsAccToEvolution().x;
        float imageYOffset = hero.GetImageOffsetsAccToEvolution().y;
        GenericHelper.MaskTexture(heroSprite, settingsRef.mask, new Vector2(imageXOffset, imageYOffset), settingsRef.shader);
        // The image moves by -0.43 times each offset. For example, offsets (10, -20) from (-4,
        // -67.54) give (-8.3, -58.94). The z value is taken from the world position, not the local
        // one.
        heroSprite.transform.localPosition = new Vector3(heroSprite.transform.localPosition.x + imageXOffset * -0.43f, heroSprite.transform.localPosition.y + imageYOffset * -0.43f, heroSprite.transform.position.z);
        return heroTexture;
    }
    #endregion
}
