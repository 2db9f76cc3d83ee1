/*
 * Drives the HUD side of live operations: a timed sale, item packs and a rotating event icon. Sale
 * and pack state lives in the shared cData game data; SetLiveOpsTimers derives it, and the Show
 * and Update methods read it to set textures and labels and to run DOTween scale, move and fade
 * sequences. Looping tweens carry string ids so KillAnimation can stop them on hide. Events run on
 * two coroutines: a one-second ticker counts eventTimer down and re-reads event state at zero, and
 * a ten-second ticker cycles the icon between live events and old claim-reward entries through a
 * fade out and in. Hiding a pack's icon advances to the next queued pack through
 * CheckForOtherAvailableItemPack.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class cLiveOpsHUD : Singleton<cLiveOpsHUD>
{
	/// <summary>
	/// Selects what the event icon shows: true for the current event in cEvent, false for the
	/// oldClaimRewardList entry at oldClaimRewardIndex; ChangeEventIcon flips it when one list's
	/// cycle wraps.
	/// </summary>
	public bool isLiveEvent = true;

	/// <summary>
	/// Seconds left in the current event phase, set by UpdateEventTimer and taken down by one per
	/// countdown tick; at zero or below the next tick re-queries the event state.
	/// </summary>
	private int eventTimer;

	/// <summary>
	/// Kept so a restart or HideEventIcon can stop the running icon cycle before another starts.
	/// </summary>
	private Coroutine changeEventIconCoroutine;

	/// <summary>
	/// Kept so ShowEventOnHud stops the old countdown instead of running two side by side.
	/// </summary>
	private Coroutine eventTickerCoroutine;

	/// <summary>
	/// Position in oldClaimRewardList while isLiveEvent is false; wraps to 0 after the last entry.
	/// </summary>
	private int oldClaimRewardIndex;

	/// <summary>
	/// RemainingTime is EndTime minus the game timer, and the sale is switched on only while that
	/// is positive, e.g. EndTime 5000 and GameTimer 4400 leave 600 and enable it. A non-positive
	/// result leaves EnableSale as it was.
	/// </summary>
	public void SetLiveOpsTimers()
	{
		if (Singleton<cData>.Instance.GameData.SalesItem != null)
		{
			Singleton<cData>.Instance.GameData.SalesItem.RemainingTime = Singleton<cData>.Instance.GameData.SalesItem.EndTime - Singleton<cData>.Instance.GameData.GameTimer;
			if (Singleton<cData>.Instance.GameData.SalesItem.RemainingTime > 0)
			{
				Singleton<cData>.Instance.GameData.SalesItem.EnableSale = true;
			}
		}
		SetItemPackTimer();
	}

	/// <summary>
	/// Computes no time; it only flags the current pack enabled and does nothing when no pack is
	/// selected.
	/// </summary>
	public void SetItemPackTimer()
	{
		if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack != null)
		{
			Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.EnableItemPack = true;
		}
	}

	/// <summary>
	/// Requires SalesItem to be set. From 10 seconds down the background turns red and each call
	/// plays one 0.5 s pulse up to 1.07 scale and back, so calling it once per second gives a
	/// steady throb.
	/// </summary>
	public void UpdateSalesTimer()
	{
		Singleton<cHUD>.Instance.hudRefs.salesTimerLabel.text = GenericHelper.GetFormatedTime(Singleton<cData>.Instance.GameData.SalesItem.RemainingTime);
		if (Singleton<cData>.Instance.GameData.SalesItem.RemainingTime <= 10f)
		{
			Singleton<cHUD>.Instance.hudRefs.salesTimerBackground.color = Color.red;
			Sequence s = DOTween.Sequence();
			s.Append(Singleton<cHUD>.Instance.hudRefs.salesTimerLabel.transform.DOScale(new Vector3(1.07f, 1.07f, 1.07f), 0.25f).SetEase(Ease.OutSine)).Append(Singleton<cHUD>.Instance.hudRefs.salesTimerLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f).SetEase(Ease.OutSine))
				.Play();
		}
	}

	/// <summary>
	/// Same pattern as UpdateSalesTimer for the current pack's label and background;
	/// CurrentlyEnabledItemPack must be set.
	/// </summary>
	public void UpdateItemPackTimer()
	{
		Singleton<cHUD>.Instance.hudRefs.itemPackTimerLabel.text = GenericHelper.GetFormatedTime(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RemainingTime);
		if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RemainingTime <= 10f)
		{
			Singleton<cHUD>.Instance.hudRefs.itemPackTimerBackground.color = Color.red;
			Sequence s = DOTween.Sequence();
			s.Append(Singleton<cHUD>.Instance.hudRefs.itemPackTimerLabel.transform.DOScale(new Vector3(1.07f, 1.07f, 1.07f), 0.25f).SetEase(Ease.OutSine)).Append(Singleton<cHUD>.Instance.hudRefs.itemPackTimerLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f).SetEase(Ease.OutSine))
				.Play();
		}
	}

	/// <summary>
	/// Sales and item packs share one banner; only the localized text differs.
	/// </summary>
	public void ShowSalesBanner(bool state)
	{
		string bannerText = Singleton<cLocale>.Instance.GetString("KEY_SALE") + "!";
		ShowBanner(state, bannerText);
	}

	/// <summary>
	/// Showing bounces the icon to full size, after a 1 s wait unless shouldDelay is false, and
	/// starts the two looping id-tagged tweens; hiding shrinks it to 0 and kills them by id. The
	/// chest texture is read from SalesItem in both cases, so SalesItem must be set even when
	/// hiding.
	/// </summary>
	public void ShowSalesIcon(bool state, bool shouldDelay = true)
	{
		Singleton<cHUD>.Instance.hudRefs.salesChest.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cData>.Instance.GameData.SalesItem.HudImageName);
		Singleton<cHUD>.Instance.hudRefs.itemPackBannerLabel.text = Singleton<cLocale>.Instance.GetString("KEY_LIMITED") + "!";
		Sequence s = DOTween.Sequence();
		Vector3 endValue = Vector3.zero;
		if (state)
		{
			endValue = Vector3.one;
			Singleton<cHUD>.Instance.UpdateSpecialIconType(cHUD.SpecialIconType.GemSale);
			if (shouldDelay)
			{
				s.AppendInterval(1f);
			}
			s.Append(Singleton<cHUD>.Instance.hudRefs.salesIcon.transform.DOScale(endValue, 1f).SetEase(Ease.OutBounce)).Play();
			RotateGlowAnimation();
			AnimateChestScaleUpScaleDown();
			return;
		}
		Singleton<cHUD>.Instance.UpdateSpecialIconType(cHUD.SpecialIconType.None);
		s.Append(Singleton<cHUD>.Instance.hudRefs.salesIcon.transform.DOScale(endValue, 1f)).Play();
		KillAnimation("GLOW_ROTATE_ANIMATION");
		KillAnimation("CHEST_SCALE_ANIMATION");
	}

	public void ShowItemPackBanner(bool state)
	{
		string bannerText = Singleton<cLocale>.Instance.GetString("KEY_PACK") + "!";
		ShowBanner(state, bannerText);
	}

	/// <summary>
	/// Showing always waits 1 s, bounces the icon to full size and then starts the looping
	/// scale-and-shake. Hiding shrinks it to 0 and, unless shouldCheckForOthers is false, runs
	/// CheckForOtherAvailableItemPack only after the shrink ends, so the next pack appears once the
	/// old icon is gone.
	/// </summary>
	public void ShowItemPackIcon(bool state, bool shouldCheckForOthers = true)
	{
		Singleton<cHUD>.Instance.hudRefs.itemPackImage.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.HudIconImage);
		Sequence s = DOTween.Sequence();
		Vector3 endValue = Vector3.zero;
		if (state)
		{
			endValue = Vector3.one;
			Singleton<cHUD>.Instance.UpdateSpecialIconType(cHUD.SpecialIconType.GemSale);
			s.AppendInterval(1f);
			s.Append(Singleton<cHUD>.Instance.hudRefs.itemPackIcon.transform.DOScale(endValue, 1f).SetEase(Ease.OutBounce)).AppendCallback(AnimateItemPackScaleAndShake)
				.Play();
			return;
		}
		Singleton<cHUD>.Instance.UpdateSpecialIconType(cHUD.SpecialIconType.None);
		s.Append(Singleton<cHUD>.Instance.hudRefs.itemPackIcon.transform.DOScale(endValue, 1f));
		if (shouldCheckForOthers)
		{
			s.AppendCallback(CheckForOtherAvailableItemPack);
		}
		s.Play();
		// The shake loop is killed at once, while the shrink is still playing.
		KillAnimation("ITEM_PACK_SHAKE_ANIMATION");
	}

	/// <summary>
	/// LocalAxisAdd adds -360 degrees per 25 s lap to the current rotation, so with endless loops
	/// the glow keeps turning without snapping back.
	/// </summary>
	private void RotateGlowAnimation()
	{
		Sequence s = DOTween.Sequence();
		s.Append(Singleton<cHUD>.Instance.hudRefs.salesGlow.transform.DORotate(new Vector3(0f, 0f, -360f), 25f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear)).SetLoops(-1)
			.SetId("GLOW_ROTATE_ANIMATION")
			.Play();
	}

	/// <summary>
	/// One loop is 1.5 s of swell to 1.05, dip to 0.95 and settle at 1, then a 6 s rest, 7.5 s in
	/// all, repeated until killed by its id.
	/// </summary>
	public void AnimateChestScaleUpScaleDown()
	{
		Sequence s = DOTween.Sequence();
		s.Append(Singleton<cHUD>.Instance.hudRefs.salesChest.transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.5f).SetEase(Ease.OutSine)).Append(Singleton<cHUD>.Instance.hudRefs.salesChest.transform.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.5f).SetEase(Ease.OutSine))
			.Append(Singleton<cHUD>.Instance.hudRefs.salesChest.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutSine))
			.AppendInterval(6f)
			.SetLoops(-1)
			.SetRecyclable(true)
			.Play()
			.SetId("CHEST_SCALE_ANIMATION");
	}

	/// <summary>
	/// Each 11 s loop: 0.5 s grow to 1.05, a 2 s position shake of strength 5, 0.5 s back to 1,
	/// then an 8 s rest.
	/// </summary>
	public void AnimateItemPackScaleAndShake()
	{
		Sequence s = DOTween.Sequence();
		s.Append(Singleton<cHUD>.Instance.hudRefs.itemPackIcon.transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.5f).SetEase(Ease.OutSine)).Append(Singleton<cHUD>.Instance.hudRefs.itemPackIcon.transform.DOShakePosition(2f, 5f, 10, 90f, false).SetEase(Ease.InCubic))
			.Append(Singleton<cHUD>.Instance.hudRefs.itemPackIcon.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutSine))
			.AppendInterval(8f)
			.SetLoops(-1)
			.SetRecyclable(true)
			.Play()
			.SetId("ITEM_PACK_SHAKE_ANIMATION");
	}

	/// <summary>
	/// Showing activates the market icon at alpha 0, waits 0.5 s, fades it in over 1 s, activates
	/// the banner and slides it to x -57.25. Hiding mirrors that: slide back to x -6.14, deactivate
	/// the banner, fade the icon out over 1 s, then deactivate it. The lambdas capture state, so
	/// each callback applies the value passed in.
	/// </summary>
	private void ShowBanner(bool state, string bannerText)
	{
		Singleton<cHUD>.Instance.hudRefs.salesBannerLabel.text = bannerText;
		Sequence s = DOTween.Sequence();
		if (state)
		{
			s.AppendCallback(() =>
			{
				SetSalesMarketIcon(state);
			}).AppendInterval(0.5f).Append(
				DOTween.ToAlpha(() => Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.color, delegate(Color x)
				{
					Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.color = x;
				}, 1f, 1f)).AppendCallback(() =>
			{
				SetBannerActive(state);
			}).Append(Singleton<cHUD>.Instance.hudRefs.salesBanner.transform.DOLocalMoveX(-57.25f, 0.5f).SetEase(Ease.OutBounce))
				.Play();
			return;
		}
		s.Append(Singleton<cHUD>.Instance.hudRefs.salesBanner.transform.DOLocalMoveX(-6.14f, 0.5f).SetEase(Ease.InExpo)).AppendCallback(() =>
		{
			SetBannerActive(state);
		}).Append(
			DOTween.ToAlpha(() => Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.color, delegate(Color x)
			{
				Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.color = x;
			}, 0f, 1f)).AppendCallback(() =>
		{
			SetSalesMarketIcon(state);
		})
			.Play();
	}

	private void SetBannerActive(bool state)
	{
		NGUITools.SetActive(Singleton<cHUD>.Instance.hudRefs.salesBanner.gameObject, state);
	}

	/// <summary>
	/// A live event gets a fresh timer and a restarted one-second ticker; otherwise the completed
	/// label is shown. Either way the icon pops in and the cycle restarts with an immediate
	/// SetIcon.
	/// </summary>
	public void ShowEventOnHud(bool isLiveEvent)
	{
		this.isLiveEvent = isLiveEvent;
		Singleton<cHUD>.Instance.hudRefs.eventIconCompleteLbl.text = Singleton<cLocale>.Instance.GetString("KEY_RESULTS");
		if (isLiveEvent)
		{
			UpdateEventTimer();
			if (eventTickerCoroutine != null)
			{
				StopCoroutine(eventTickerCoroutine);
			}
			eventTickerCoroutine = StartCoroutine(StartEventTicker());
		}
		else
		{
			SetEventCompletedLabel(true);
		}
		ShowEventIcon();
		StartChangeEventIconCoroutine(true);
	}

	/// <summary>
	/// Scale is forced to 0 before activation so the pop-in starts from nothing; the bounce begins
	/// after 0.5 s.
	/// </summary>
	private void ShowEventIcon()
	{
		Singleton<cHUD>.Instance.hudRefs.eventIcon.transform.localScale = Vector3.zero;
		Sequence s = DOTween.Sequence();
		s.AppendInterval(0.5f);
		s.Append(Singleton<cHUD>.Instance.hudRefs.eventIcon.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutBounce)).Play();
		Singleton<cHUD>.Instance.hudRefs.eventIcon.SetActive(true);
	}

	public void HideEventIcon()
	{
		StopChangeEventIconCoroutine();
		Singleton<cHUD>.Instance.hudRefs.eventIcon.SetActive(false);
	}

	/// <summary>
	/// Runs once per second while any event data exists. Before the event ends it ticks the
	/// countdown; after it ends, and only with the leaderboard open, it shows a won message if the
	/// event id is in claimedRewardList, else a waiting message. It finishes when the list empties.
	/// </summary>
	public IEnumerator StartEventTicker()
	{
		while (Singleton<cEvent>.Instance.eventsDataLst.Count > 0)
		{
			if (Singleton<cEvent>.Instance.GetCurrentEvent().EventState != kLiveOps.EventState.Ended)
			{
				EventTick();
			}
			else if (Singleton<cEventLeaderboard>.Instance.isOpen)
			{
				if (Singleton<cEventClaimReward>.Instance.claimedRewardList != null && Singleton<cEventClaimReward>.Instance.claimedRewardList.Contains(Singleton<cEvent>.Instance.GetCurrentEvent().EventId))
				{
					Singleton<cEventLeaderboard>.Instance.SetEventTime(Singleton<cLocale>.Instance.GetString("KEY_YOU_WON"));
				}
				else
				{
					Singleton<cEventLeaderboard>.Instance.SetEventTime(Singleton<cLocale>.Instance.GetString("KEY_GETTING_RESULTS"));
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// At zero or below it asks cEvent to move the state on and recomputes the timer instead of
	/// counting further; otherwise one second is taken off and shown.
	/// </summary>
	private void EventTick()
	{
		if (eventTimer <= 0)
		{
			Singleton<cEvent>.Instance.UpdateEventState();
			UpdateEventTimer();
		}
		else
		{
			eventTimer--;
			ShowEventTimer();
		}
	}

	private void ShowEventTimer()
	{
		if (eventTimer < 0)
		{
			eventTimer = 0;
		}
		string timeStr = DisplayTime(eventTimer);
		Singleton<cHUD>.Instance.hudRefs.eventTimer.text = timeStr;
		if (Singleton<cEventLeaderboard>.Instance.isOpen)
		{
			Singleton<cEventLeaderboard>.Instance.SetEventTime(timeStr);
		}
	}

	/// <summary>
	/// Time left is the phase boundary minus play time since the last server sync. For a started
	/// event with EndTime 10000, GameTimer 700 and GameServerTimeAtSync 400 it is 10000 - 300 =
	/// 9700 seconds. States other than the three listed leave eventTimer unchanged.
	/// </summary>
	public void UpdateEventTimer()
	{
		mEvent currentEvent = Singleton<cEvent>.Instance.GetCurrentEvent();
		if (currentEvent.EventState == kLiveOps.EventState.Announced)
		{
			eventTimer = currentEvent.StartTime - (Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync);
		}
		else if (currentEvent.EventState == kLiveOps.EventState.Started)
		{
			eventTimer = currentEvent.EndTime - (Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync);
		}
		else if (currentEvent.EventState == kLiveOps.EventState.Ended)
		{
			eventTimer = 0;
		}
		ShowEventTimer();
		SetEventCompletedLabel(currentEvent.EventState == kLiveOps.EventState.Ended);
		if (Singleton<cEventLeaderboard>.Instance.isOpen)
		{
			Singleton<cEventLeaderboardView>.Instance.SetTimeDesLabel();
		}
	}

	/// <summary>
	/// Subtracts only while a countdown runs; a result below 0 is treated as expired on the next
	/// tick and shown as 0.
	/// </summary>
	public void UpdateEventTimeOnResume(int time)
	{
		if (eventTimer > 0)
		{
			eventTimer -= time;
		}
	}

	/// <summary>
	/// Cycles only while live events plus old claim-reward entries number more than one. The count
	/// is re-read after each 10 s wait, but that change still happens and the loop ends at the next
	/// check.
	/// </summary>
	private IEnumerator StartChangeEventIconTicker()
	{
		int eventCount = Singleton<cEvent>.Instance.eventsDataLst.Count + ((Singleton<cEventClaimReward>.Instance.oldClaimRewardList != null) ? Singleton<cEventClaimReward>.Instance.oldClaimRewardList.Count : 0);
		while (eventCount > 1)
		{
			yield return new WaitForSeconds(10f);
			eventCount = Singleton<cEvent>.Instance.eventsDataLst.Count + ((Singleton<cEventClaimReward>.Instance.oldClaimRewardList != null) ? Singleton<cEventClaimReward>.Instance.oldClaimRewardList.Count : 0);
			ChangeEventIcon();
		}
	}

	public void StopChangeEventIconCoroutine()
	{
		if (changeEventIconCoroutine != null)
		{
			StopCoroutine(changeEventIconCoroutine);
		}
	}

	/// <summary>
	/// Optionally sets the icon at once, then replaces any running cycle so only one ticker is
	/// active.
	/// </summary>
	public void StartChangeEventIconCoroutine(bool changeIconImmediately = false)
	{
		if (changeIconImmediately)
		{
			SetIcon();
		}
		StopChangeEventIconCoroutine();
		changeEventIconCoroutine = StartCoroutine(StartChangeEventIconTicker());
	}

	/// <summary>
	/// Live mode steps eventIndex and, after the last event, wraps to 0 and switches to old rewards
	/// if any exist; reward mode steps oldClaimRewardIndex and on wrap switches back when events
	/// exist. With two events and one old reward the order is event 0, event 1, reward 0, event 0.
	/// </summary>
	private void ChangeEventIcon()
	{
		if (isLiveEvent)
		{
			if (Singleton<cEvent>.Instance.eventIndex == Singleton<cEvent>.Instance.eventsDataLst.Count - 1)
			{
				Singleton<cEvent>.Instance.eventIndex = 0;
				if (Singleton<cEventClaimReward>.Instance.oldClaimRewardList != null && Singleton<cEventClaimReward>.Instance.oldClaimRewardList.Count > 0)
				{
					isLiveEvent = false;
				}
			}
			else
			{
				Singleton<cEvent>.Instance.eventIndex++;
			}
		}
		else if (oldClaimRewardIndex == Singleton<cEventClaimReward>.Instance.oldClaimRewardList.Count - 1)
		{
			oldClaimRewardIndex = 0;
			if (Singleton<cEvent>.Instance.eventsDataLst != null && Singleton<cEvent>.Instance.eventsDataLst.Count > 0)
			{
				isLiveEvent = true;
			}
		}
		else
		{
			oldClaimRewardIndex++;
		}
		FadeOutEventIcon();
	}

	/// <summary>
	/// Fades out over 0.25 s; FadingComplete waits 0.255 s, just past the fade, before fading back
	/// in, and the texture swap in FadeInEventIcon lands while the icon is at its faintest.
	/// </summary>
	public void FadeOutEventIcon()
	{
		TweenAlpha eventIcontweenAlpha = Singleton<cHUD>.Instance.hudRefs.eventIconTweenAlpha;
		eventIcontweenAlpha.enabled = true;
		eventIcontweenAlpha.duration = 0.25f;
		eventIcontweenAlpha.PlayForward();
		StartCoroutine(FadingComplete());
	}

	public IEnumerator FadingComplete()
	{
		yield return new WaitForSeconds(0.255f);
		FadeInEventIcon();
	}

	public void FadeInEventIcon()
	{
		TweenAlpha eventIcontweenAlpha = Singleton<cHUD>.Instance.hudRefs.eventIconTweenAlpha;
		eventIcontweenAlpha.PlayReverse();
		SetIcon();
	}

	/// <summary>
	/// Live mode loads the current event's image and refreshes its timer, which also sets the
	/// completed label; reward mode loads the entry's image, shows the completed label and hides
	/// the countdown.
	/// </summary>
	private void SetIcon()
	{
		if (isLiveEvent)
		{
			Singleton<cHUD>.Instance.hudRefs.eventIconTexture.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cEvent>.Instance.GetCurrentEvent().HudImage);
			UpdateEventTimer();
		}
		else
		{
			Singleton<cHUD>.Instance.hudRefs.eventIconTexture.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cEventClaimReward>.Instance.oldClaimRewardList[oldClaimRewardIndex].HudImage);
			Singleton<cHUD>.Instance.hudRefs.eventIconCompleteLbl.gameObject.SetActive(true);
			Singleton<cHUD>.Instance.hudRefs.eventTimer.enabled = false;
		}
	}

	/// <summary>
	/// Alpha is set opposite to visibility so ShowBanner's fade-in starts from 0 and a hidden icon
	/// is left at 1 for the next show.
	/// </summary>
	private void SetSalesMarketIcon(bool state)
	{
		NGUITools.SetActive(Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.gameObject, state);
		if (state)
		{
			Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.alpha = 0f;
		}
		else
		{
			Singleton<cHUD>.Instance.hudRefs.salesMarketIcon.alpha = 1f;
		}
	}

	/// <summary>
	/// The expiry dialog appears only with the pack screen open; HUD elements are removed only with
	/// the HUD open.
	/// </summary>
	public void ItemPackExpired()
	{
		if (Singleton<cItemPack>.Instance.IsOpen)
		{
			Singleton<cItemPack>.Instance.ShowItemPackExpiredDialog();
		}
		if (Singleton<cHUD>.Instance.isOpen)
		{
			RemoveItemPack();
		}
	}

	/// <summary>
	/// The icon hide uses the default check, so the queue advances once the shrink ends.
	/// EnableItemPack is cleared right away, before that callback swaps packs, so it applies to the
	/// pack being removed.
	/// </summary>
	public void RemoveItemPack()
	{
		if (Singleton<cItemPack>.Instance.IsOpen)
		{
			Singleton<cItemPack>.Instance.Close();
		}
		ShowItemPackBanner(false);
		ShowItemPackIcon(false);
		if (Singleton<cMarket>.Instance.isOpen)
		{
			Singleton<cLiveOpsMarket>.Instance.ShowItemPack(false);
		}
		Singleton<cPlayerPrefs>.Instance.IsItemPackRemovedFromMarket = false;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.EnableItemPack = false;
	}

	/// <summary>
	/// For type 67 the head of StarterPackList is dropped, for type 68 the head of ItemPackList, so
	/// the list being trimmed must not be empty. If ItemPackList still has entries its first
	/// becomes current, is enabled and bannered, gets the icon when it tops the priority queue and
	/// is shown in an open market. With it empty the icon slot is handed back to the HUD priority
	/// list and no pack stays current. Other types change nothing.
	/// </summary>
	public void CheckForOtherAvailableItemPack()
	{
		if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.ItemPackType == 67)
		{
			Singleton<cData>.Instance.GameData.StarterPackList.RemoveAt(0);
			if (Singleton<cData>.Instance.GameData.ItemPackList.Count > 0)
			{
				Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = Singleton<cData>.Instance.GameData.ItemPackList[0];
				if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack != null)
				{
					SetItemPackTimer();
					ShowItemPackBanner(true);
					if (Singleton<cHUDSpecialIconPriorityQueue>.Instance.CurrentlyPeekedTopPriortyIconType == "ICON_TYPE_ITEM_PACK")
					{
						ShowItemPackIcon(true);
					}
					if (Singleton<cMarket>.Instance.isOpen)
					{
						Singleton<cLiveOpsMarket>.Instance.ShowItemPack(true);
						Singleton<cLiveOpsMarket>.Instance.UpdateItemPackTimer();
					}
				}
			}
			else
			{
				Singleton<cHUD>.Instance.ReplacePriorityItems("ICON_TYPE_ITEM_PACK");
				Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = null;
			}
		}
		else if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.ItemPackType == 68)
		{
			Singleton<cData>.Instance.GameData.ItemPackList.RemoveAt(0);
			if (Singleton<cData>.Instance.GameData.ItemPackList.Count > 0)
			{
				Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = Singleton<cData>.Instance.GameData.ItemPackList[0];
				if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack != null)
				{
					SetItemPackTimer();
					ShowItemPackBanner(true);
					if (Singleton<cHUDSpecialIconPriorityQueue>.Instance.CurrentlyPeekedTopPriortyIconType == "ICON_TYPE_ITEM_PACK")
					{
						ShowItemPackIcon(true);
					}
					if (Singleton<cMarket>.Instance.isOpen)
					{
						Singleton<cLiveOpsMarket>.Instance.ShowItemPack(true);
						Singleton<cLiveOpsMarket>.Instance.UpdateItemPackTimer();
					}
				}
			}
			else
			{
				Singleton<cHUD>.Instance.ReplacePriorityItems("ICON_TYPE_ITEM_PACK");
				Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack = null;
			}
		}
	}

	/// <summary>
	/// Removes a type-68 pack once the player's level passes its MaxLevel, e.g. MaxLevel 10 at
	/// level 11; at level 10 it stays. Nothing happens with the HUD closed or no pack set.
	/// </summary>
	public void CheckItemPackValidity()
	{
		if (Singleton<cHUD>.Instance.isOpen && Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack != null)
		{
			if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.ItemPackType == 68 && Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.MaxLevel < Singleton<cData>.Instance.PlayerData.Level)
			{
				RemoveItemPack();
			}
		}
	}

	/// <summary>
	/// Splits whole seconds into days, hours, minutes and seconds; under a day seconds are shown,
	/// from one day up they are dropped. 90061 gives 01d 01h 01m, and 3725 gives 01h 02m 05s.
	/// </summary>
	private string DisplayTime(int time)
	{
		int daysTemp = time / 86400;
		int hoursTemp = time % 86400 / 3600;
		int minTemp = time % 86400 % 3600 / 60;
		int secTemp = time % 86400 % 3600 % 60;
		string timeStr = string.Empty;
		if (daysTemp == 0)
		{
			timeStr = $"{hoursTemp:D2}h {minTemp:D2}m {secTemp:D2}s";
		}
		else
		{
			timeStr = $"{daysTemp:D2}d {hoursTemp:D2}h {minTemp:D2}m";
		}
		return timeStr;
	}

	private void KillAnimation(string tweenID)
	{
		DOTween.Kill(tweenID);
	}

	/// <summary>
	/// The completed label and the countdown never show together: enabling one disables the other.
	/// </summary>
	private void SetEventCompletedLabel(bool isEnable)
	{
		if (isEnable)
		{
			Singleton<cHUD>.Instance.hudRefs.eventIconCompleteLbl.gameObject.SetActive(true);
			Singleton<cHUD>.Instance.hudRefs.eventTimer.enabled = false;
		}
		else
		{
			Singleton<cHUD>.Instance.hudRefs.eventIconCompleteLbl.gameObject.SetActive(false);
			Singleton<cHUD>.Instance.hudRefs.eventTimer.enabled = true;
		}
	}
}
