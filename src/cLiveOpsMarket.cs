/*
 * Drives the market screen's sale and item-pack decorations with DOTween. ShowSales and
 * ShowItemPack fade their widgets in or out. On show they start looping glow, sparkle and shake
 * sequences tagged with kLiveOps ids, and on hide they kill those ids. The timer methods write the
 * remaining time to labels and pulse them once ten or fewer remain. Widgets come from cMarket's
 * marketRef and data from cData's GameData. The two sparkle fields hold the sprite picked by the
 * current loop iteration.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class cLiveOpsMarket : Singleton<cLiveOpsMarket>
{
	/// <summary>
	/// Set by GetRandomSparkle at the start of each SparkleGems loop and read by that loop's alpha
	/// tween lambdas.
	/// </summary>
	UISprite randomSparkle;
	UISprite randomItemPackSparkle;
    
	public void UpdateSalesTimer()
	{
		Singleton<cMarket>.Instance.marketRef.salesTimerLabel.text = GenericHelper.GetFormatedTime(Singleton<cData>.Instance.GameData.SalesItem.RemainingTime);
		
		// At 10 or less, each call turns the background red and starts a new untagged pulse: scale
		// to 1.07 over 0.25 then back to 1 over 0.25. Calling once per tick therefore gives one
		// pulse per tick.
		if (Singleton<cData>.Instance.GameData.SalesItem.RemainingTime <= 10)
		{
			Singleton<cMarket>.Instance.marketRef.salesTimerBackground.color = Color.red;
			Sequence sequence = DOTween.Sequence();
			sequence.Append(Singleton<cMarket>.Instance.marketRef.salesTimerLabel.transform.DOScale(new Vector3(1.07f, 1.07f, 1.07f), 0.25f).SetEase(Ease.OutSine));
            sequence.Append(Singleton<cMarket>.Instance.marketRef.salesTimerLabel.transform.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.OutSine));
            sequence.Play();
		}
	}

	public void UpdateItemPackTimer()
	{
		// Dereferences CurrentlyEnabledItemPack, which EnableSuitableItemPack can set to null, so
		// call this only while a pack is enabled.
		Singleton<cMarket>.Instance.marketRef.itemPackTimerLabel.text = GenericHelper.GetFormatedTime(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RemainingTime);
		if (Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RemainingTime <= 10)
		{
			// Unlike the sales timer, this colors the label itself rather than a background
			// sprite.
			Singleton<cMarket>.Instance.marketRef.itemPackTimerLabel.color = Color.red;
			Sequence sequence = DOTween.Sequence();
            sequence.Append(Singleton<cMarket>.Instance.marketRef.itemPackTimerLabel.transform.DOScale(new Vector3(1.07f, 1.07f, 1.07f), 0.25f).SetEase(Ease.OutSine));
            sequence.Append(Singleton<cMarket>.Instance.marketRef.itemPackTimerLabel.transform.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.OutSine));
			sequence.Play();
		}
	}

	public void ShowSales(bool state)
	{
		// The fade runs first, and the looping animations below start alongside it rather than
		// after it.
		FadeSalesItems(state);

		if (state)
		{
			AnimateGemGlow();
			SparkleGems();
			UpdateSalesTimer();
		}
		else
		{
			// Hiding stops the glow and sparkle loops by id; the fade-out sequence itself carries
			// no id.
			KillAnimation(kLiveOps.GEM_GLOW_ANIMATION);
			KillAnimation(kLiveOps.GEM_SPARKLE_ANIMATION);
		}
	}

	void FadeSalesItems(bool state)
	{
		if (state)
		{
			Sequence sequence = DOTween.Sequence();
			// Widgets are activated at the start of the fade-in. SetActiveSalesItems first sets
			// their alphas to zero, so the tweens rise from transparent.
			sequence.AppendCallback(delegate
			{ 
				SetActiveSalesItems(state);
			});

			// Append followed by Join makes the three alpha tweens run together over 0.75.
			sequence.Append(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.salesBanner.color, x => Singleton<cMarket>.Instance.marketRef.salesBanner.color = x, 1, 0.75f));
			sequence.Join(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.salesBorder.color, x => Singleton<cMarket>.Instance.marketRef.salesBorder.color = x, 1, 0.75f));
			sequence.Join(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.salesTimerBackground.color, x => Singleton<cMarket>.Instance.marketRef.salesTimerBackground.color = x, 1, 0.75f));
			
			sequence.Play();
		}
		else
		{
			Sequence sequence = DOTween.Sequence();
			// The fade-out also covers the gem glow, because its loop is killed and would
			// otherwise stay at its last alpha.
			sequence.Append(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.gemGoldGlow.color, x => Singleton<cMarket>.Instance.marketRef.gemGoldGlow.color = x, 0, 0.75f));
			sequence.Join(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.salesBanner.color, x => Singleton<cMarket>.Instance.marketRef.salesBanner.color = x, 0, 0.75f));
			sequence.Join(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.salesBorder.color, x => Singleton<cMarket>.Instance.marketRef.salesBorder.color = x, 0, 0.75f));
			sequence.Join(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.salesTimerBackground.color, x => Singleton<cMarket>.Instance.marketRef.salesTimerBackground.color = x, 0, 0.75f));
            // Deactivation waits until the fades end, so widgets fade visibly before disappearing.
            sequence.AppendCallback(delegate
				{ 
					SetActiveSalesItems(state);
				});
			
			sequence.Play();
		}
	}

	/// <summary>
	/// Same pattern as FadeSalesItems for the item pack icon: activate then fade in, or fade out
	/// then deactivate.
	/// </summary>
	void FadeItemPackStuff(bool state)
	{
		if (state)
		{
			Sequence sequence = DOTween.Sequence();
			sequence.AppendCallback(delegate
			{ 
				SetActiveItemPackStuff(state);
			});

			sequence.Append(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.itemPackIcon.color, x => Singleton<cMarket>.Instance.marketRef.itemPackIcon.color = x, 1, 0.75f));
			
			sequence.Play();
		}
		else
		{
			Sequence sequence = DOTween.Sequence();
			sequence.Append(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.itemPackIcon.color, x => Singleton<cMarket>.Instance.marketRef.itemPackIcon.color = x, 0, 0.75f));
            sequence.AppendCallback(delegate
				{ 
					SetActiveItemPackStuff(state);
				});
			
			sequence.Play();
		}
	}

	void SetActiveItemPackStuff(bool state)
	{
		// Alpha is reset to zero on both activation and deactivation, so the next fade-in always
		// starts transparent.
		Singleton<cMarket>.Instance.marketRef.itemPackIcon.alpha = 0;
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.itemPackIcon.gameObject, state);

		foreach(UISprite sparkle in Singleton<cMarket>.Instance.marketRef.itemPackSparkleList)
		{
			sparkle.alpha = 0;
			NGUITools.SetActive(sparkle.gameObject, state);
		}
	}

	void SetActiveSalesItems(bool state)
	{
		// The glow starts at 0.2, the low point of AnimateGemGlow's loop.
		Singleton<cMarket>.Instance.marketRef.gemGoldGlow.alpha = 0.2f;
		Singleton<cMarket>.Instance.marketRef.salesBanner.alpha = 0;
		Singleton<cMarket>.Instance.marketRef.salesBorder.alpha = 0;
		Singleton<cMarket>.Instance.marketRef.salesTimerBackground.alpha = 0;

		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.gemGoldGlow.gameObject, state);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.salesBanner.gameObject, state);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.salesBorder.gameObject, state);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.salesTimerBackground.gameObject, state);

		// Twinkle sprites start invisible; SparkleGems reveals one at a time.
		foreach(UISprite sparkle in Singleton<cMarket>.Instance.marketRef.gemTwinkleList)
		{
			sparkle.alpha = 0;
			NGUITools.SetActive(sparkle.gameObject, state);
		}
	}

	/// <summary>
	/// One cycle is 0.2 to 0.9 over 0.75, back to 0.2 over 0.75, then a 0.5 pause, 2.0 in all.
	/// SetLoops(-1) repeats it until ShowSales(false) kills its id.
	/// </summary>
	void AnimateGemGlow()
	{
		Sequence sequence = DOTween.Sequence();
		sequence.Append(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.gemGoldGlow.color, x => Singleton<cMarket>.Instance.marketRef.gemGoldGlow.color = x, 0.9f, 0.75f));
		sequence.Append(DOTween.ToAlpha(() => Singleton<cMarket>.Instance.marketRef.gemGoldGlow.color, x => Singleton<cMarket>.Instance.marketRef.gemGoldGlow.color = x, 0.2f, 0.75f));
		sequence.AppendInterval(0.5f);

		sequence.SetLoops(-1);
		sequence.Play();
		sequence.id = kLiveOps.GEM_GLOW_ANIMATION;
	}
	
	void SparkleGems()
	{
		Sequence sequence = DOTween.Sequence();
		// Each iteration picks a fresh sprite, then runs wait 0.5, fade in 0.35, fade out 0.35 and
		// wait 0.5, a 1.7 cycle.
		sequence.AppendCallback(GetRandomSparkle);
		sequence.AppendInterval(0.5f);
		// The lambdas read the randomSparkle field rather than a fixed sprite, so they act on
		// whichever sprite the callback last picked.
		sequence.Append(DOTween.ToAlpha(() => randomSparkle.color, x => randomSparkle.color = x, 1f, 0.35f));
		sequence.Append(DOTween.ToAlpha(() => randomSparkle.color, x => randomSparkle.color = x, 0f, 0.35f));
		sequence.AppendInterval(0.5f);
		
		sequence.SetLoops(-1);
		sequence.Play();
		sequence.id = kLiveOps.GEM_SPARKLE_ANIMATION;
	}

	void SparkleItemPackScroll()
	{
		Sequence sequence = DOTween.Sequence();
		sequence.AppendCallback(GetRandomItemPackSparkle);
		// Random.Range is evaluated once, when the sequence is built, so every loop repeats the
		// same timings and only the chosen sprite varies.
		sequence.AppendInterval(UnityEngine.Random.Range(0.2f, 0.7f));
		sequence.Append(DOTween.ToAlpha(() => randomItemPackSparkle.color, x => randomItemPackSparkle.color = x, 1f, UnityEngine.Random.Range(0.2f, 0.5f)));
		sequence.Append(DOTween.ToAlpha(() => randomItemPackSparkle.color, x => randomItemPackSparkle.color = x, 0f, UnityEngine.Random.Range(0.2f, 0.5f)));

		sequence.SetLoops(-1);
		sequence.Play();
		sequence.id = kLiveOps.ITEM_PACK_SPARKLE_ANIMATION;
	}

	public void ShowItemPack(bool state)
	{
		FadeItemPackStuff(state);
		if (state)
		{
			SparkleItemPackScroll();
			UpdateItemPackTimer();
			// Label text is the localized KEY_LIMITED string followed by "!".
			Singleton<cMarket>.Instance.marketRef.limitedLabel.text = Singleton<cLocale>.Instance.GetString("KEY_LIMITED") + "!";
			// Also dereferences the enabled pack, here its HudIconImage, to fetch the image
			// through cWebTextureUpdates.
			Singleton<cMarket>.Instance.marketRef.itemPackImage.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.HudIconImage);
            AnimateItemPackScaleAndShake();
		}
		else
		{
			// Hiding kills the sparkle and shake loops; the fade-out runs without an id.
			KillAnimation(kLiveOps.ITEM_PACK_SPARKLE_ANIMATION);
			KillAnimation(kLiveOps.MARKET_ITEM_PACK_SHAKE_ANIMATION);
        }
	}

	/// <summary>
	/// Cycle: scale to 1.05 over 0.5, shake for 2 with strength 5 and vibrato 10, scale back over
	/// 0.5, then wait 8, 11 in all. Each call starts another loop, and the shared id lets one Kill
	/// stop them all.
	/// </summary>
	public void AnimateItemPackScaleAndShake()
	{
		Sequence sequence = DOTween.Sequence();
        sequence.Append(Singleton<cMarket>.Instance.marketRef.itemPackImage.transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.5f).SetEase(Ease.OutSine));
		sequence.Append(Singleton<cMarket>.Instance.marketRef.itemPackImage.transform.DOShakePosition(2, 5, 10).SetEase(Ease.InCubic));
        sequence.Append(Singleton<cMarket>.Instance.marketRef.itemPackImage.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutSine));
		sequence.AppendInterval(8);
		sequence.SetLoops(-1);
		sequence.SetRecyclable(true);
		sequence.Play();
        sequence.id = kLiveOps.MARKET_ITEM_PACK_SHAKE_ANIMATION;
	}

	void GetRandomSparkle()
	{
		// The integer Range excludes its maximum, so the index is 0, 1 or 2. The list needs at
		// least three sprites, and only the first three are ever used.
		randomSparkle = Singleton<cMarket>.Instance.marketRef.gemTwinkleList[UnityEngine.Random.Range(0, 3)];
	}
	
	void GetRandomItemPackSparkle()
	{
		randomItemPackSparkle = Singleton<cMarket>.Instance.marketRef.itemPackSparkleList[UnityEngine.Random.Range(0, 3)];
	}
	
	/// <summary>
	/// DOTween.Kill with an id stops every tween carrying that id.
	/// </summary>
	void KillAnimation(string tweenID)
	{
		DOTween.Kill(tweenID);
	}
}
