/*
 * Drives the game's system jobs through screen handlers and engine frames, then checks what
 * reached the music playlist, the sound log, both analytics recorders, the fake server and the
 * views. Each test loads the game, sometimes after shaping the server's player first, and then
 * presses or clicks handlers by name. It runs frames or waits on a condition before asserting.
 * Grow and HarvestAll serve the goal test: Grow edits the server inventory before a load, and
 * HarvestAll harvests through the first grown plot.
 */
using System;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

// J78–J80 and the developer panel: the system jobs, from the callback or screen that starts them.
public class SystemTests : GameTest
{
	[Fact]
	public void J78_EachScreenPlaysItsMusicAndEffectsReachTheMixer()
	{
		// Both prefs are written before Load reads them at start; with them set, the first
		// screen's playlist is Isomap, as asserted next.
		PlayerPrefs.SetInt(kPlayerPrefs.DELETED_PLAYER, 1);
		PlayerPrefs.SetInt(kPlayerPrefs.IS_TUTORIAL_COMPLETED, 1);
		Load();
		PlaylistController music = PlaylistController.InstanceByName("PlaylistController");
		Assert.Equal("Isomap", music.PlaylistName);

		Singleton<cAudioUtilities>.Instance.PlayBgmBattle();
		Assert.Equal("Battle", music.PlaylistName);
		Assert.True(music.IsPlaying);
		// The press of a chat button plays the button sound.
		int played = MasterAudio.SoundsPlayed.Count;
		// The count is taken just before the press, so index `played` is the first sound the press
		// caused.
		Press(UnityEngine.Object.FindObjectOfType<eChat>(), "OnSliderButtonClicked");
		Assert.Equal("ButtonPress", MasterAudio.SoundsPlayed[played]);

		// Music off (J69 fades it out): a screen's fade back up leaves it silent.
		Singleton<cData>.Instance.GameData.IsMusicEnable = false;
		// The volume is first forced to zero, so a nonzero volume afterwards could only come from
		// the enabled-only fade-up ignoring the disabled music flag.
		Singleton<cAudioUtilities>.Instance.FadeBgmToVolume(0f, 0f);
		Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(1f, 0f);
		// Two frames let any fade be applied before Volume is read.
		EngineLoop.RunFrames(2);
		Assert.Equal(0f, music.Volume);
		Singleton<cAudioUtilities>.Instance.StopBgm();
		Assert.False(music.IsPlaying);
		AssertNoException();
	}

	[Fact]
	public void J79_LaunchLoadAndTutorialStepsAreRecorded()
	{
		// Both counts are taken before Load so Skip keeps only this load's events, of which
		// GAME_LAUNCH must be the first.
		int design = GameAnalyticsSDK.GameAnalytics.designEvents.Count;
		int unity = UnityEngine.Analytics.Analytics.Recorded.Count;
		Load();
		string[] events = GameAnalyticsSDK.GameAnalytics.designEvents.Skip(design).ToArray();
		Assert.Equal("GAME_LAUNCH", events[0]);
		Assert.Contains("DOMINION_LOAD", events);
		Assert.Contains("CustomEvent DOMINION_LOAD", UnityEngine.Analytics.Analytics.Recorded.Skip(unity));

		// The tutorial's market step ends as the player taps the HUD's market button.
		EngineLoop.RunFrames(200);
		rTutorial tutorial = Singleton<cTutorialViewNew>.Instance.refTutorial;
		// Two assistant taps, each given 120 frames, bring the tutorial to its market step, which
		// the HUD menu button then ends.
		Click(tutorial.gameObject, "AssistantClicked");
		EngineLoop.RunFrames(120);
		Click(tutorial.gameObject, "AssistantClicked");
		EngineLoop.RunFrames(120);
		ClickHud("MenuBtnClicked");
		Assert.Equal("tutorial:step03:end", GameAnalyticsSDK.GameAnalytics.designEvents.Last());
		AssertNoException();
	}

	[Fact]
	public void J80_TheFirstExceptionIsReportedOnceAndOpensTheCrashDialog()
	{
		Load();
		// The static flag is cleared so the first guarded exception is treated as the first; it is
		// cleared again at the end for later tests.
		cAppCrashes.isExceptionProcessed = false;
		EngineLoop.Guard(() => { throw new System.InvalidOperationException("first fault"); });
		EngineLoop.Guard(() => { throw new System.InvalidOperationException("second fault"); });
		RunUntil(() => server.ErrorReports.Count > 0);
		// After the first report arrives, thirty more frames give a second report time to appear,
		// so Assert.Single shows the second fault was not reported.
		EngineLoop.RunFrames(30);

		Assert.Single(server.ErrorReports);
		Assert.Contains("first fault", server.ErrorReports[0]);
		Assert.True(Singleton<cErrorHandler>.Instance.connectionError);
		Assert.False(Singleton<cData>.Instance.GameData.StartGameTicker);
		rCrashDialog dialog = SettingsTests.View<rCrashDialog>();
		Assert.Equal(cLocale.Instance.GetString("KEY_UNITY_CRASH"), dialog.text.text);

		Click(dialog.gameObject, "ReportButtonClicked");
		Assert.Equal("https://game-support.example", Application.OpenedUrls.Last());
		Assert.True(EngineLoop.QuitRequested);
		// Both exceptions were counted even though only the first was reported.
		Assert.Equal(2, EngineLoop.ExceptionCount);
		cAppCrashes.isExceptionProcessed = false;
	}

	[Fact]
	public void DevPanelButtonIsHiddenAndEachButtonReachesItsController()
	{
		LoadPastTutorialAfter(null);
		ClickHud("SettingsClicked");
		Assert.False(SettingsTests.View<rSettings>().devPanelButton.gameObject.activeSelf);

		// The settings button is hidden, so its handler is called directly.
		SettingsTests.Handler<eSettings>().DevPanelButtonTapped();
		rDevFunctionalityPanel panel = SettingsTests.View<rDevFunctionalityPanel>();
		eDevFunctionalityPanel buttons = SettingsTests.Handler<eDevFunctionalityPanel>();
		// The label is filled before debug mode is enabled, because the attack target name is read
		// from it.
		panel.battleAttackPlayerLbl.text = "Rival";
		buttons.EnableDebugModeInBattle();
		Assert.True(cDevFunctionalityPanel.Instance.debugMode);
		Assert.Equal("Rival", cDevFunctionalityPanel.Instance.playerToAttackName);
		Assert.Equal("ON", panel.battleToggleLbl.text);
		buttons.DisabeDebugModeInBattle();
		Assert.False(cDevFunctionalityPanel.Instance.debugMode);

		// The scaler's current state is kept, so the check holds whichever way the toggle flips.
		bool editor = Singleton<cHUD>.Instance.hudRefs.isoScaler.activeSelf;
		buttons.IsoEditorEnableDisable();
		Assert.NotEqual(editor, Singleton<cHUD>.Instance.hudRefs.isoScaler.activeSelf);
		buttons.CloseButtonTapped();
		EngineLoop.RunFrames(2);
		// Unity's overloaded == is true for a destroyed object, which Assert.Null would not
		// detect.
		Assert.True(panel == null);
		AssertNoException();
	}

	[Fact]
	public void J66_AGoalCountsTheHarvestsItTracksAndPaysItsRewardOnce()
	{
		// Two plots are grown before the first load, so the first harvest brings goal 6001 to "2"
		// on the server.
		GameServerPlayer player = LoadPastTutorialAfter(p => Grow(p, 2));
		ClickHud("GoalsButtonClicked");
		HarvestAll();
		RunUntil(() => player.GoalCounts.ContainsKey(6001) && player.GoalCounts[6001] == "2");

		// The next start, with three grown plots, restores the count the server keeps.
		Grow(player, 3);
		EngineLoop.Reset();
		Load();
		ClickHud("GoalsButtonClicked");
		mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals.Single(g => g.itemId == 6001);
		// The count of 2 comes from the server after the restart, not from this harvest.
		Assert.Equal(2, goal.currentCount);
		int gold = Singleton<cData>.Instance.PlayerData.Gold;

		// The three crops' income (60 each) and the goal's reward.
		HarvestAll();
		// Three crops at 60 each plus the reward of 100: gold rises by 280.
		RunUntil(() => player.GoalsPaid.Contains(6001) && Singleton<cData>.Instance.PlayerData.Gold == gold + 3 * 60 + 100);
		// The restored 2 plus the 3 new harvests gives 5.
		Assert.Equal(5, goal.currentCount);
		Assert.Contains(goal, Singleton<cGoals>.Instance.goalsModel.completedGoals);
		Assert.StartsWith("GET sq/f/" + player.UniqueId + "/6001/5/5002/", server.Requests.Last(r => r.StartsWith("GET sq/f/")));

		// The completion and goals panels close by their buttons; opened again, the goals panel shows the goal
		// on its Completed tab, whose info button opens the goal's info, closed by its own.
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rGoalCompletionPanel>() != null);
		Click(UnityEngine.Object.FindObjectOfType<rGoalCompletionPanel>().gameObject, "CloseButtonClicked");
		rGoalsPanel panel = UnityEngine.Object.FindObjectOfType<rGoalsPanel>();
		Click(panel.gameObject, "CloseButtonClicked");
		EngineLoop.RunFrames(2);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rGoalCompletionPanel>());
		Assert.True(panel == null);
		ClickHud("GoalsButtonClicked");
		panel = UnityEngine.Object.FindObjectOfType<rGoalsPanel>();
		Tap(panel.completedGoalsTab);
		Assert.True(panel.completedGoalScroll.gameObject.activeSelf);
		Assert.False(panel.activeGoalScroll.gameObject.activeSelf);
		rGoalCell cell = panel.completedGoalCellsGrid.GetComponentsInChildren<rGoalCell>().Single();
		Assert.Equal(goal.name, cell.goalLabel.text);
		UICamera.Notify(cell.infoButton.gameObject, "OnClick", null);
		rGoalInfoPanel info = UnityEngine.Object.FindObjectOfType<rGoalInfoPanel>();
		Assert.Equal(goal.name, info.panelTitle.text);
		Click(info.gameObject, "CloseButtonClicked");
		EngineLoop.RunFrames(2);
		Assert.True(info == null);

		// Reported again, the goal pays nothing more.
		Singleton<cGoalServer>.Instance.saveGoalData(goal);
		// Waits for the re-report's request, then 30 frames so any second payout would have landed
		// in client and server gold.
		RunUntil(() => server.Requests.Count(r => r.StartsWith("GET sq/f/")) == 6);
		EngineLoop.RunFrames(30);
		Assert.Equal(gold + 3 * 60 + 100, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(gold + 3 * 60 + 100, player.Coins);
		AssertNoException();
	}

	// The player's plots "1" to "n", each with crop 3201 grown (planted 400 s ago, grown after 300 s).
	private static void Grow(GameServerPlayer player, int n)
	{
		for (int i = 1; i <= n; i++)
		{
			// Each plot gets distinct first arguments: i = 1 gives FarmPlot(10, 10), and i = 3
			// gives FarmPlot(14, 10).
			player.Inventory[i.ToString()] = GameServer.FarmPlot(8 + 2 * i, 10);
			player.Inventory[i.ToString()].CropItemId = 3201;
			// Unix seconds now minus 400, so the crop counts as grown under the 300 s rule in the
			// method comment.
			player.Inventory[i.ToString()].CropTimeStamp = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds - 400;
		}
	}

	// A tap on a grown plot, and the harvest dialog's All.
	private static void HarvestAll()
	{
		// Only the first grown plot is tapped; the dialog's All harvests every grown plot.
		Tap(Singleton<cFarming>.Instance.GetGrownFarmPlots().First());
		Click(UnityEngine.Object.FindObjectOfType<rHarvestDlg>().gameObject, "AllCropsTapped");
	}
}
