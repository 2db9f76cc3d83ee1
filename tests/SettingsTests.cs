using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J68–J77: the settings screen and the jobs it opens, from the HUD as the clicks call them.
public class SettingsTests : GameTest
{
	// The first start of a player whose device already finished the tutorial (as a recovered account's
	// does), so that the first start does not wipe the prefs.
	internal void LoadPastTutorial()
	{
		PlayerPrefs.SetInt(kPlayerPrefs.DELETED_PLAYER, 1);
		PlayerPrefs.SetInt(kPlayerPrefs.IS_TUTORIAL_COMPLETED, 1);
		Load();
	}

	// A returning player past the tutorial, with the settings screen open on its General tab.
	internal rSettings OpenSettings()
	{
		LoadPastTutorial();
		// The settings button stands in the More button's subset, closed at the start: ClickHud opens it by More.
		Assert.False(Singleton<cHUD>.Instance.hudRefs.settingBtn.activeInHierarchy);
		ClickHud("SettingsClicked");
		EngineLoop.RunFrames(2);
		return View<rSettings>();
	}

	// The view last opened under the HUD camera or the loading camera.
	internal static T View<T>() where T : Component
	{
		GameObject loading = Singleton<cLoadingView>.Instance.refLoading != null ? Singleton<cLoadingView>.Instance.refLoading.camera : null;
		return Singleton<cHUD>.Instance.hudRefs.camera.GetComponentsInChildren<T>(true)
			.Concat(loading != null ? loading.GetComponentsInChildren<T>(true) : new T[0]).LastOrDefault();
	}

	// Steps frames until the game has connected again (a new ec/f) and loaded.
	internal void RunUntilReloaded(int requestsBefore)
	{
		RunUntil(() => server.Requests.Skip(requestsBefore).Any(r => r.StartsWith("GET ec/f/")), 3000);
		Assert.True(GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null), string.Join("\n", EngineLoop.Errors));
		cLoading.retringConnection = false;
	}

	internal static T Handler<T>() where T : MonoBehaviour
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	// A click on the button of the view last opened, or of the settings screen's tab (0 general,
	// 1 notifications, 2 languages).
	static void ClickView<T>(string handler) where T : Component
	{
		Click(View<T>().gameObject, handler);
	}

	static void ClickTab(int tab, string handler)
	{
		Click(View<rSettings>().tabsItemsContainer[tab].gameObject, handler);
	}

	// The texts of the common dialogs on screen.
	internal static string[] DialogTexts()
	{
		GameObject loading = Singleton<cLoadingView>.Instance.refLoading != null ? Singleton<cLoadingView>.Instance.refLoading.camera : null;
		return Singleton<cHUD>.Instance.hudRefs.camera.GetComponentsInChildren<rCommonDlg>(true)
			.Concat(loading != null ? loading.GetComponentsInChildren<rCommonDlg>(true) : new rCommonDlg[0]).Select(d => d.text.text).ToArray();
	}

	internal static string Text(string key)
	{
		return cLocale.Instance.GetString(key);
	}

	[Fact]
	public void J68_SettingsOpenOnGeneralAndSwitchTabs()
	{
		rSettings settings = OpenSettings();
		Assert.Equal("v" + config.DISPLAY_BUILD_VERSION, settings.buildVersionLabel.text);
		Assert.Equal(Singleton<cData>.Instance.PlayerData.PlayerName, settings.usernameLabel.text);
		Assert.False(settings.devPanelButton.gameObject.activeSelf);
		Assert.True(settings.tabsItemsContainer[0].gameObject.activeSelf);
		// A player without a leader sees the view, with the blank portrait.
		Assert.True(settings.noHeroImage.gameObject.activeInHierarchy);
		Assert.False(settings.heroImage.gameObject.activeInHierarchy);

		Click(settings.gameObject, "NotificationsTabTapped");
		Assert.False(settings.tabsItemsContainer[0].gameObject.activeSelf);
		Assert.True(settings.tabsItemsContainer[1].gameObject.activeSelf);
		Assert.Equal("tabSelected", settings.tabList[1].normalSprite);
		Assert.Equal("tabUnselected", settings.tabList[0].normalSprite);
		Click(settings.gameObject, "LanguagesTabTapped");
		Assert.True(settings.tabsItemsContainer[2].gameObject.activeSelf);
		Assert.Equal(Text("KEY_ENGLISH"), settings.englishButtonLabel.text);

		Click(settings.gameObject, "CloseTapped");
		EngineLoop.RunFrames(2);
		Assert.True(settings == null);
		AssertNoException();
	}

	[Fact]
	public void J69_SoundAndMusicTogglesAreKeptAndReachTheMixer()
	{
		rSettings settings = OpenSettings();
		Assert.True(Singleton<cData>.Instance.GameData.IsSfxEnable);
		Tap(settings.soundFXToggleButton);
		Tap(settings.musicToggleButton);
		Assert.False(settings.soundFXToggleButton.value || settings.musicToggleButton.value);
		EngineLoop.RunFrames(60);
		Assert.True(DarkTonic.MasterAudio.MasterAudio.MixerMuted);
		Assert.Equal(0f, DarkTonic.MasterAudio.PlaylistController.InstanceByName("PlaylistController").Volume);
		ClickView<rSettings>("CloseTapped");
		Assert.Equal(0, PlayerPrefs.GetInt(kPlayerPrefs.GAME_SOUND_FX, 1));
		Assert.Equal(0, PlayerPrefs.GetInt(kPlayerPrefs.GAME_MUSIC, 1));

		// Kept over a relaunch: the screen starts from the kept state, and one tap turns the effects back on.
		EngineLoop.Reset();
		Load();
		Assert.True(DarkTonic.MasterAudio.MasterAudio.MixerMuted);
		ClickHud("SettingsClicked");
		Assert.False(View<rSettings>().soundFXToggleButton.value);
		Tap(View<rSettings>().soundFXToggleButton);
		Assert.False(DarkTonic.MasterAudio.MasterAudio.MixerMuted);
		Assert.True(Singleton<cPlayerPrefs>.Instance.IsSfxEnable);
		Assert.False(Singleton<cData>.Instance.GameData.IsMusicEnable);
		AssertNoException();
	}

	// The energy is one point short of full, the point due at half past the hour given (today or tomorrow):
	// the full-energy reminder's time, whatever the hour now.
	private static void EnergyFullAt(int hour)
	{
		Data.Energy = Data.EnergyCap - 1;
		System.DateTime at = System.DateTime.Today.AddHours(hour + 0.5);
		if (at < System.DateTime.Now.AddMinutes(1)) at = at.AddDays(1);
		Singleton<cData>.Instance.GameData.NextEnergySec = (int)(at - System.DateTime.Now).TotalSeconds;
	}

	[Fact]
	public void J70_OnlyTheChosenRemindersAreScheduledOnPause()
	{
		rSettings settings = OpenSettings();
		ClickView<rSettings>("NotificationsTabTapped");
		Assert.True(settings.energyToggleButton.value);
		Assert.True(settings.donotDisturbToggleButton.value);

		// The tap flips the toggle, and its On Value Change reads it. Energy full by day: held back by the
		// toggle alone.
		Tap(settings.energyToggleButton);
		EnergyFullAt(12);
		EngineLoop.Broadcast("OnApplicationPause", true);
		Assert.Contains(LocalNotifications.Scheduled, n => n.Key.StartsWith("INACTIVE_USER_NOTIFICATION_KEY"));
		Assert.DoesNotContain(LocalNotifications.Scheduled, n => n.Key == "FULL_ENERGY_NOTIFICATION_KEY");
		Assert.Equal(0, PlayerPrefs.GetInt(kPlayerPrefs.ENERGY_NOTIFICATION_ENABLED, 1));

		// Energy full at night (22:00 to 10:00): do-not-disturb, on by default, holds it back until the
		// player turns it off.
		Tap(settings.energyToggleButton);
		Assert.True(cLocalNotification.Instance.settings.EnergyNotificationEnable);
		EnergyFullAt(23);
		EngineLoop.Broadcast("OnApplicationPause", true);
		Assert.DoesNotContain(LocalNotifications.Scheduled, n => n.Key == "FULL_ENERGY_NOTIFICATION_KEY");
		Tap(settings.donotDisturbToggleButton);
		EngineLoop.Broadcast("OnApplicationPause", true);
		Assert.Contains(LocalNotifications.Scheduled, n => n.Key == "FULL_ENERGY_NOTIFICATION_KEY");
		AssertNoException();
	}

	[Fact]
	public void J71_ChineseIsKeptSentOnTheNextConnectionAndLabelsFollowIt()
	{
		rSettings settings = OpenSettings();
		ClickView<rSettings>("LanguagesTabTapped");
		Assert.Equal("English", settings.englishButtonLabel.text);
		int before = server.Requests.Count;

		ClickTab(2, "ChineseButtonClicked");
		RunUntilReloaded(before);

		Assert.Equal((int)SystemLanguage.Chinese, PlayerPrefs.GetInt(kPlayerPrefs.LANGUAGE));
		Assert.EndsWith("/lang_chinese/GooglePlay", server.Requests.Skip(before).First(r => r.StartsWith("GET ec/f/")));
		Assert.Equal("lang_chinese", server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID)).Language);
		ClickHud("SettingsClicked");
		ClickView<rSettings>("LanguagesTabTapped");
		Assert.Equal("英语", View<rSettings>().englishButtonLabel.text);
		AssertNoException();
	}

	[Fact]
	public void J72_ThePlayerIsRenamedAndATakenNameIsRefused()
	{
		rSettings settings = OpenSettings();
		GameServerPlayer player = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		Assert.True(settings.renameFreeButton.gameObject.activeSelf);
		ClickTab(0, "RenameUserTapped");
		rRenameDialog dialog = View<rRenameDialog>();

		// All digits: refused before any request.
		dialog.usernameInputField.text = "12345";
		Click(dialog.gameObject, "OkTapped");
		EngineLoop.RunFrames(2);
		Assert.Equal(Text("KEY_INVALID_NAME_ALL_NUMERIC"), dialog.invalidUsernameLabel.text);
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("POST rn/f/"));

		dialog.usernameInputField.text = "Warden";
		Click(dialog.gameObject, "OkTapped");
		RunUntil(() => player.Name == "Warden");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.PlayerName == "Warden");
		Assert.Equal("Warden", settings.usernameLabel.text);
		Assert.False(Singleton<cData>.Instance.PlayerData.IsFreeRenameAvailable);
		Assert.True(dialog == null);
		Assert.Equal(20, Data.Gems);

		// The free rename is spent: the next costs the EC's rename cost in gems.
		Assert.True(settings.renamePaidButton.gameObject.activeSelf);
		Assert.Equal(GameServer.RenameCost.ToString(), settings.renameCostLabel.text);
		ClickTab(0, "RenameUserTapped");
		View<rRenameDialog>().usernameInputField.text = "Keeper";
		ClickView<rRenameDialog>("OkTapped");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.PlayerName == "Keeper");
		Assert.Equal(20 - GameServer.RenameCost, player.Gems);
		Assert.Equal(player.Gems, Data.Gems);

		// Too few gems: no dialog, no request.
		Data.Gems = GameServer.RenameCost - 1;
		ClickTab(0, "RenameUserTapped");
		Assert.Contains(Text("KEY_NOT_ENOUGH_CRYSTALS"), DialogTexts());
		Assert.Equal(2, RequestCount("POST rn/f/"));
		AssertNoException();
	}

	[Fact]
	public void J73_RecoveryEmailIsRegisteredAndAnotherAsksToOverride()
	{
		OpenSettings();
		GameServerPlayer player = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		ClickTab(0, "SetRecoveryEmailTapped");
		View<rSetRecoveryEmailDialog>().emailInputField.text = "not-an-address";
		ClickView<rSetRecoveryEmailDialog>("OkTapped");
		Assert.Contains(Text("KEY_INVALID_EMAIL"), DialogTexts());
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET register_email/"));

		View<rSetRecoveryEmailDialog>().emailInputField.text = "first@mail.test";
		ClickView<rSetRecoveryEmailDialog>("OkTapped");
		RunUntil(() => player.RecoveryEmail != null);
		RunUntil(() => DialogTexts().Contains(Text("KEY_EMAIL_SUCCESSFULLY_REGISTERED")));

		// Another address: the server asks first, the dialog's Continue overrides.
		ClickTab(0, "SetRecoveryEmailTapped");
		View<rSetRecoveryEmailDialog>().emailInputField.text = "second@mail.test";
		ClickView<rSetRecoveryEmailDialog>("OkTapped");
		RunUntil(() => View<rEmailAlreadyExistsDialog>() != null);
		Assert.Equal("first@mail.test", player.RecoveryEmail);
		ClickView<rEmailAlreadyExistsDialog>("ContinueButtonTapped");
		RunUntil(() => player.RecoveryEmail == "second@mail.test");
		Assert.EndsWith("/second@mail.test/5002/lang_english", server.Requests.Last(r => r.StartsWith("GET register_email/")));
		AssertNoException();

		// The next start shows the address kept.
		EngineLoop.Reset();
		rSettings settings = OpenSettings();
		Assert.Equal("second@mail.test", settings.emailLabel.text);
		Assert.False(settings.emailNotRegisteredLabel.gameObject.activeSelf);
	}

	[Fact]
	public void J74_AnAccountIsRecoveredOnAnotherDeviceByNameAndPin()
	{
		LoadPastTutorial();
		GameServerPlayer first = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));

		// A new device: the engine starts afresh with no prefs, and registers a new player.
		EngineLoop.Reset();
		PlayerPrefs.DeleteAll();
		LoadPastTutorial();
		Assert.NotEqual(first.UniqueId, PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		ClickHud("SettingsClicked");
		ClickTab(0, "RecoverAccountTapped");
		rRecoverAccountDialog dialog = View<rRecoverAccountDialog>();

		// A PIN of the wrong length is refused before any request; a wrong PIN by the server.
		dialog.usernameInputField.text = first.Name;
		dialog.recoveryPinInputField.text = "12345";
		Click(dialog.gameObject, "RecoverAccountTapped");
		Assert.False(dialog.confirmationDialog.activeSelf);
		Assert.Contains(Text("KEY_INVALID_PLAYER_NAME"), DialogTexts());
		dialog.recoveryPinInputField.text = first.RecoveryPin == "123456789" ? "987654321" : "123456789";
		Click(dialog.gameObject, "RecoverAccountTapped");
		Click(dialog.gameObject, "ConfirmationDialogOkButtonTapped");
		RunUntil(() => DialogTexts().Count(t => t == Text("KEY_INVALID_PLAYER_NAME")) == 2);
		Assert.NotEqual(first.UniqueId, PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));

		dialog.recoveryPinInputField.text = first.RecoveryPin;
		Click(dialog.gameObject, "RecoverAccountTapped");
		Assert.True(dialog.confirmationDialog.activeSelf);
		int before = server.Requests.Count;
		Click(dialog.gameObject, "ConfirmationDialogOkButtonTapped");
		RunUntilReloaded(before);

		Assert.Equal(first.UniqueId, PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		Assert.Equal(first.DeviceId, PlayerPrefs.GetString(kPlayerPrefs.DEVICE_ID));
		Assert.Equal("POST gu/f/" + first.RecoveryPin, server.Requests[before]);
		Assert.Equal(first.Name, Singleton<cData>.Instance.PlayerData.PlayerName);
		AssertNoException();
	}

	[Fact]
	public void J75_IgnoredPlayersAreListedAndSelectable()
	{
		LoadPastTutorial();
		Singleton<cData>.Instance.GameData.AddPlayerToIgnoredPlayersList("Loud");
		Singleton<cData>.Instance.GameData.AddPlayerToIgnoredPlayersList("Rude");
		ClickHud("SettingsClicked");
		ClickTab(0, "ShowIgnoredUserList");

		rIgnoredUserList list = View<rIgnoredUserList>();
		rIgnoredName[] cells = list.ignoredUserGrid.GetComponentsInChildren<rIgnoredName>(true);
		Assert.Equal(new[] { "Loud", "Rude" }, cells.Select(c => c.nameLbl.text).ToArray());
		UIButton unignore = list.ignoreBtn.GetComponent<UIButton>();
		Assert.False(unignore.isEnabled);

		UICamera.Notify(cells[1].nameBtn.gameObject, "OnClick", null);
		Assert.True(unignore.isEnabled);
		Assert.True(cells[1].checkMark.gameObject.activeSelf);
		Click(list.gameObject, "UnignoreUser");
		EngineLoop.RunFrames(1);
		Assert.Equal(new[] { "Loud" }, list.ignoredUserGrid.GetComponentsInChildren<rIgnoredName>(true).Select(c => c.nameLbl.text).ToArray());
		Assert.False(Singleton<cData>.Instance.GameData.IsPlayerIgnored("Rude"));
		Click(list.gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(2);
		Assert.True(list == null);
		AssertNoException();
	}

	[Fact]
	public void J76_APlayerWithoutGenderPicksAnAvatarBeforeTheQuests()
	{
		LoadPastTutorial();
		Singleton<cData>.Instance.PlayerData.Gender = (int)GenderEnum.Unknown;
		ClickHud("JobsClicked");
		Assert.NotNull(View<rAvatarSelection>());

		ClickView<rAvatarSelection>("OkTap");
		Assert.NotNull(View<rAvatarSelection>());
		ClickView<rAvatarSelection>("MaleAvatarTap");
		ClickView<rAvatarSelection>("FemaleAvatarTap");
		Assert.Equal(cAvatarSelection.Avatar.Female, Singleton<cAvatarSelection>.Instance.selectedAvatar);
		Assert.True(View<rAvatarSelection>().femaleAvatarGlow.activeSelf);
		Assert.False(View<rAvatarSelection>().maleAvatarGlow.activeSelf);
		Assert.Equal((int)GenderEnum.Unknown, Singleton<cData>.Instance.PlayerData.Gender);

		// OK keeps the gender and opens the quest map on the first continent.
		ClickView<rAvatarSelection>("OkTap");
		EngineLoop.RunFrames(2);
		Assert.Equal(kServer.GSV_GENDER_FEMALE, Singleton<cData>.Instance.PlayerData.Gender);
		Assert.True(View<rAvatarSelection>() == null);
		Assert.Equal("Zone 4", View<rContinent>().zone4NameLabelList[0].text);
		AssertNoException();
	}

	[Fact]
	public void J77_SupportOpensTheConversationAndTheHudShowsUnreadReplies()
	{
		LoadPastTutorial();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		int shown = UserSupport.conversationsShown;
		rHUD hud = Singleton<cHUD>.Instance.hudRefs;

		ClickHud("UserFeedbackClicked");
		Assert.Equal(uid, UserSupport.userId);
		Assert.Equal(shown + 1, UserSupport.conversationsShown);
		Assert.False(hud.userFeedbackNotificationBubble.activeSelf);

		// Support answers: at the next start the HUD asks for the count as it shows, which lights the badge.
		UserSupport.Reply("We are on it");
		EngineLoop.Reset();
		Load();
		hud = Singleton<cHUD>.Instance.hudRefs;
		Assert.True(hud.userFeedbackNotificationBubble.activeSelf);
		Assert.Equal("1", hud.userFeedbackNotificationCount.text);
		ClickHud("SettingsClicked");
		ClickTab(0, "FeedbackTapped");
		Assert.False(hud.userFeedbackNotificationBubble.activeSelf);
		AssertNoException();
	}
}
