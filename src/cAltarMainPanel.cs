/*
 * Controls the hero altar screen: opening and closing it, switching among its four tabs, and
 * running the daily free-summon countdown. All drawing goes through cAltarMainPanelView, which
 * must be opened before any tab or chest call, since those calls touch the panel it instantiates.
 * Opening works out the seconds left until the free summon from saved game data and starts a
 * coroutine that runs once a second; Tick counts down to zero, and then the chest becomes
 * tappable. A tap starts the chest shake and sends the daily summon request.
 * FreeSummonCompleteOnServer then stores the new remaining time, shows the hero and restarts the
 * countdown. Closing undoes the input, tween and audio changes made on open.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class cAltarMainPanel : Singleton<cAltarMainPanel>
{
	#region Variables

	public enum CurrentTab
	{
		None,
		Assign,
		Enhance,
		Evolve,
		Summon
	}

	/// <summary>
	/// Remembered so that closing can re-enable the market dialog that opening hid.
	/// </summary>
	private bool isAltarOpenedThroughMarket;

	/// <summary>
	/// True once the countdown has reached zero. The view reads it to decide whether particles
	/// show, and it moves StartSummonTimer from counting to the particle check.
	/// </summary>
	public bool freeSummonAvailable;
	/// <summary>
	/// Seconds left until the free summon. It can go below zero when UpdateFreeSummonTimer
	/// subtracts more than remains, and Tick treats that the same as zero.
	/// </summary>
	private int freeSummonRemainingtime;
	/// <summary>
	/// Handle of the running StartSummonTimer, kept so it can be stopped before a restart and on
	/// close.
	/// </summary>
	private Coroutine summonCoroutine;
	private mHero freeSummonHero;
	public bool dailySummonStarted;
	/// <summary>
	/// Game-timer offset from the server sync, recorded at the last completed free summon.
	/// Subtracting it from the current offset gives the time elapsed since that summon.
	/// </summary>
	private int timeOnDailySummon;

	/// <summary>
	/// None means no tab is showing, so the same-tab guard never skips the next Open*Tab call.
	/// </summary>
	private CurrentTab currentTab = CurrentTab.None;

	#endregion

	protected cAltarMainPanel ()
	{
	}

	#region Open Altar

	public void OpenAltarOfHeroes (bool isOpenedThroughMarket = false, CurrentTab selectedTap = CurrentTab.None, bool doFreeSummon = false, bool shouldToggleHUD = false)
	{
		// Tweens created while the altar is open do not start by themselves, which is why the
		// view's sequences call Play explicitly. CloseAltarOfHeroes sets this back to All.
		DOTween.defaultAutoPlay = AutoPlay.None;

		UICamera uiCamera = UICamera.mainCamera.GetComponent<UICamera>();
		// Turned back on in CloseAltarOfHeroes.
		uiCamera.allowMultiTouch = false;

		isAltarOpenedThroughMarket = isOpenedThroughMarket;
		if (isAltarOpenedThroughMarket) {
			Singleton<cMarket>.Instance.DisableMarketMainDialog();
		}

		Singleton<cIso>.Instance.isUIOpen = true;
		// The view must be opened before OpenTap, because the tab methods write to the panel it
		// instantiates.
		Singleton<cAltarMainPanelView>.Instance.Open (shouldToggleHUD);

		OpenTap (selectedTap);

		//Set the Free Summon
		freeSummonRemainingtime = Singleton<cData>.Instance.GameData.DailySummonRemainingTime - (Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync - timeOnDailySummon);

		// Stored time minus time elapsed since the last summon. For example, stored 3600, with an
		// offset of 100 at the summon and 400 now, gives 3600 - (400 - 100) = 3300 seconds, so the
		// chest stays grey.
		if (freeSummonRemainingtime > 0) {
			freeSummonAvailable = false;
			Singleton<cAltarMainPanelView>.Instance.FreeSummonReset ();
		} else {
			freeSummonAvailable = true;
			Singleton<cAltarMainPanelView>.Instance.FreeSummonActivate ();
		}


		// Started after the chest state is set, so its first loop matches freeSummonAvailable.
		summonCoroutine = StartCoroutine (StartSummonTimer ());

		// With doFreeSummon the tap happens at once, whether or not the countdown has finished.
		if (doFreeSummon)
			FreeSummonTap ();
	}

	public int GetFreeRemainingSummonTime ()
	{
		// Uses the same formula as OpenAltarOfHeroes and is recomputed from game data rather than
		// read from the live counter, so UpdateFreeSummonTimer deductions do not show here.
		return Singleton<cData>.Instance.GameData.DailySummonRemainingTime - (Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync - timeOnDailySummon);
	}

	/// <summary>
	/// Opens the tap.
	/// </summary>
	/// <param name="selectedTap">Selected tap.</param>
	private void OpenTap (CurrentTab selectedTap)
	{
		// Any other value, including None, opens Assign.
		if (selectedTap == CurrentTab.Assign) {
			OpenAssignTab ();
		} else if (selectedTap == CurrentTab.Enhance) {
			OpenEnhanceTab ();
		} else if (selectedTap == CurrentTab.Evolve) {
			OpenEvolveTab ();
		} else if (selectedTap == CurrentTab.Summon) {
			OpenSummonTab ();
		} else {
			OpenAssignTab ();
		}
	}

	#endregion

	#region Close Altar

	public void CloseAltarOfHeroes ()
	{
		// Reverses the tween autoplay and multi-touch changes made on open.
		DOTween.defaultAutoPlay = AutoPlay.All;

		UICamera uiCamera = UICamera.mainCamera.GetComponent<UICamera>();
		uiCamera.allowMultiTouch = true;

		Singleton<cAltarMainPanelView>.Instance.Close ();

		if (isAltarOpenedThroughMarket) {
			Singleton<cMarket>.Instance.EnableMarketMainDialog ();
		}

		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);

		Singleton<cLevelUp>.Instance.CheckForLevelUp ();

		// Background music returns to whatever lies under the altar: the raid first, then the
		// quest, otherwise the isometric map.
		if (Singleton<cRaids>.Instance.isOpen) {
			Singleton<cAudioUtilities>.Instance.PlayBgmRaid ();
			Singleton<cRaidsView>.Instance.MaskMyLeader ();
		} else if (Singleton<cHubMapPanel>.Instance.IsQuestOpen) {
			Singleton<cAudioUtilities>.Instance.PlayBgmQuest ();
		} else {
			Singleton<cAudioUtilities>.Instance.PlayBgmIsomap ();
		}

		Singleton<cIso>.Instance.isUIOpen = false;
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame ();

		// Closing the panels and clearing currentTab means a later open shows its tab instead of
		// being skipped by the same-tab guard.
		CloseAllTabs ();
		currentTab = CurrentTab.None;

		// Stops the countdown. The remaining time is recomputed from game data on the next open.
		if (summonCoroutine != null)
			StopCoroutine (summonCoroutine);

		Singleton<cHUD>.Instance.CheckAndAddSummonInPriortyQueue ();

		Singleton<cHUDSpecialIconPriorityQueue>.Instance.ShowIconInSpecialSlotOnPriority ();
		Singleton<cMarketBannerPriorityQueue>.Instance.ShowBannerOnPriority ();

	}

	#endregion

	#region Tap Switching

	/// <summary>
	/// Opens the assign tab.
	/// </summary>
	public void OpenAssignTab ()
	{
		// A tap on the tab already shown does nothing. Otherwise every tab panel is closed before
		// this tab's background and panel are shown. The other three tabs follow the same pattern.
		if (currentTab == CurrentTab.Assign)
			return;
		currentTab = CurrentTab.Assign;

		CloseAllTabs ();

		Singleton<cAltarMainPanelView>.Instance.ShowAssignBackground ();
		Singleton<cChampionsPanel>.Instance.OpenChampionsPanel ();
	}

	/// <summary>
	/// Opens the enhance tab.
	/// </summary>
	public void OpenEnhanceTab ()
	{
		if (currentTab == CurrentTab.Enhance)
			return;
		currentTab = CurrentTab.Enhance;

		CloseAllTabs ();

		Singleton<cAltarMainPanelView>.Instance.ShowEnhanceBackground ();
		Singleton<cEnhancePanel>.Instance.Open ();
	}

	/// <summary>
	/// Opens the evolve tab.
	/// </summary>
	public void OpenEvolveTab ()
	{
		if (currentTab == CurrentTab.Evolve)
			return;
		currentTab = CurrentTab.Evolve;

		CloseAllTabs ();

		Singleton<cAltarMainPanelView>.Instance.ShowEvolveBackground ();
		Singleton<cEvolvePanel>.Instance.Open ();
	}

	/// <summary>
	/// Opens the summon tab.
	/// </summary>
	public void OpenSummonTab ()
	{
		// HeroClosed also calls this after a summoned hero is dismissed.
		if (currentTab == CurrentTab.Summon)
			return;
		currentTab = CurrentTab.Summon;

		CloseAllTabs ();

		Singleton<cAltarMainPanelView>.Instance.ShowSummonBackground ();
		Singleton<cSummon>.Instance.Open ();
	}

	#endregion

	/// <summary>
	/// Opens the view all heroes.
	/// </summary>
	public void OpenViewAllHeroes ()
	{
		Singleton<cViewYourHeroesDialog>.Instance.Open ();
	}

	#region Event Functions

	/// <summary>
	/// Frees the summon tap.
	/// </summary>
	public void FreeSummonTap ()
	{

		// The idle chest loop is stopped so its movement does not overlap the shake started below.
		if (Singleton<cAltarMainPanelView>.Instance.freeSummonChestAnimationCoroutine != null) {
			Singleton<cAltarMainPanelView>.Instance.StopCoroutine (Singleton<cAltarMainPanelView>.Instance.freeSummonChestAnimationCoroutine);
		}
		dailySummonStarted = true;

		// The blocker stays up until the hero view calls DisableBlocker, which OpenHero passes to
		// it.
		Singleton<cAltarMainPanelView>.Instance.EnableBlocker ();

		Singleton<cAltarMainPanelView>.Instance.ChestShakeAnimationStart ();

		// The shake loops until ChestOpenAnimationStart, called from FreeSummonCompleteOnServer,
		// kills it.
		Singleton<cSummonPanelServer>.Instance.SummonDaily ();
		Singleton<cHUD>.Instance.ReplacePriorityItems ("ICON_TYPE_FREE_SUMMON");
	}

	/// <summary>
	/// Shows the hero detail book.
	/// </summary>
	/// <param name="hero">Hero.</param>
	public void ShowHeroDetailBook (mHero hero)
	{
		Singleton<cHeroDetailView>.Instance.Open (hero, new Vector3 (), new Vector3 ());
	}

	#endregion

	#region Altar Panels
	/// <summary>
	/// Closes all tabs.
	/// </summary>
	public void CloseAllTabs ()
	{
		Singleton<cChampionsPanel>.Instance.CloseChampionsPanel ();
		Singleton<cEnhancePanel>.Instance.Close ();
		Singleton<cEvolvePanel>.Instance.Close ();
		Singleton<cSummon>.Instance.Close ();
	}
		
	/// <summary>
	/// Enables the altar buttons.
	/// </summary>
	/// <param name="state">If set to <c>true</c> state.</param>
	public void EnableAllAltarButtons (bool state)
	{
		Singleton<cAltarMainPanelView>.Instance.EnableAllButtons (state);
	}

	#endregion

	#region Summon Timer

	/// <summary>
	/// Runs in two phases, one step per second. While the summon is unavailable it calls Tick. Once
	/// Tick sets freeSummonAvailable, it only refreshes the particle effect. OpenHero restarts it
	/// with the flag cleared to begin a new countdown.
	/// </summary>
	public IEnumerator StartSummonTimer ()
	{
		while (!freeSummonAvailable) {
			Tick ();
			yield return new WaitForSeconds (1);
		}

		while (freeSummonAvailable) {
			Singleton<cAltarMainPanelView>.Instance.CheckViewToDisplayParticleEffect ();


			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Tick this instance.
	/// </summary>
	public void Tick ()
	{
		// The time is shown before the decrement, so a value of 1 displays 00:00:01, and the next
		// tick, at 0, activates the chest.
		if (freeSummonRemainingtime > 0) {
			DisplayTime ();
			freeSummonRemainingtime--;
		} else {
			// StartSummonTimer leaves its counting loop right after this sets the flag, so
			// activation runs once per countdown.
			freeSummonAvailable = true;
			Singleton<cAltarMainPanelView>.Instance.FadeOutGrayChestAndActivate ();

		}
	}

	public void UpdateFreeSummonTimer (int time)
	{
		// Subtracts only while time remains. The result may drop below zero, e.g. 5 - 20 = -15,
		// which Tick treats as finished.
		if (freeSummonRemainingtime > 0)
			freeSummonRemainingtime -= time;
	}

	/// <summary>
	/// Displays the remaining free summon time.
	/// </summary>
	private void DisplayTime ()
	{
		//Passing remaining seconds to get time in hh:mm:ss format		
		string time = string.Format ("{0:D2}:{1:D2}:{2:D2}", freeSummonRemainingtime / 3600, (freeSummonRemainingtime % 3600) / 60, (freeSummonRemainingtime % 3600) % 60);

		// For 3725 seconds the format gives 01:02:05: 3725 / 3600 = 1 hour, 125 / 60 = 2 minutes,
		// and 125 % 60 = 5 seconds.
		Singleton<cAltarMainPanelView>.Instance.SetFreeSummonTimer (time);
	}

	/// <summary>
	/// Writes the new remaining time to both game data and the live counter. It also stamps
	/// timeOnDailySummon with the current offset, so later recomputations measure from this moment.
	/// </summary>
	public void FreeSummonCompleteOnServer (mHero hero, int remainingTime)
	{
		Singleton<cData>.Instance.GameData.DailySummonRemainingTime = remainingTime;
		freeSummonRemainingtime = remainingTime;
		timeOnDailySummon = Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync;
		Singleton<cAltarMainPanelView>.Instance.ChestOpenAnimationStart ();

		freeSummonHero = hero;

		OpenHero ();
	}

	/// <summary>
	/// Disables the blocker.
	/// </summary>
	private void DisableBlocker ()
	{
		Singleton<cAltarMainPanelView>.Instance.DisableBlocker ();
	}

	/// <summary>
	/// Shows the summoned hero from the chest's position, passing DisableBlocker and HeroClosed as
	/// callbacks. The countdown then restarts with freeSummonAvailable cleared, so StartSummonTimer
	/// counts the new remaining time.
	/// </summary>
	public void OpenHero ()
	{
		Singleton<cSummonHeroView>.Instance.Open (freeSummonHero, Singleton<cAltarMainPanelView>.Instance.altarMainPanelRef.animatedChest.transform.parent.parent.localPosition, DisableBlocker, HeroClosed);
		if (summonCoroutine != null)
			StopCoroutine (summonCoroutine);
		freeSummonAvailable = false;
		summonCoroutine = StartCoroutine (StartSummonTimer ());
	}

	/// <summary>
	/// Returns to the summon tab and puts the chest back in its grey, timed state.
	/// </summary>
	public void HeroClosed ()
	{
		OpenSummonTab ();
		Singleton<cAltarMainPanelView>.Instance.AnimateHeroButton ();
		Singleton<cAltarMainPanelView>.Instance.FreeSummonReset ();
	}

	public void FadeOutHeader (bool shouldHide)
	{
		Singleton<cAltarMainPanelView>.Instance.FadeOutHeader (shouldHide);
	}
	#endregion
}
