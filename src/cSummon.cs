/*
 * Drives the paid tiered summon: it loads the current tier and its countdown from the cached
 * loading response, checks the gem price when a tier is tapped, sends the summon request through
 * cSummonPanelServer, and on the reply updates the tier, writes it back into that cached response,
 * plays the chest animation and shows the new hero. A coroutine ticks every 0.1 s while a tier
 * above 1 has time left, updating the HUD fill and the timer text. When the time runs out the tier
 * drops back to 1. Most visuals go to cSummonView, while the timer state lives only in this
 * class's fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class cSummon : Singleton<cSummon>
{
    /// <summary>
    /// Per-tier settings keyed by the tier number as a string; the code reads the price under i5006
    /// and the total duration under i5007 from each entry.
    /// </summary>
    public Dictionary<string, object> summonTierDict = new Dictionary<string, object>();
    int currentTier;
    /// <summary>
    /// Set by TierExpired to end the StartTierTimer loop; cleared again on Open and after each
    /// summon so a restarted timer keeps running.
    /// </summary>
    bool tierExpired = false;
    /// <summary>
    /// Whole seconds left in the current tier; DisplayTime splits it into minutes and seconds.
    /// </summary>
    int tierRemainingTime;

    public float totalTime;
    public bool isOpen = false;
    Coroutine summonHudTimerCoroutine;
    Dictionary<string, object> summonUserDataDict = new Dictionary<string, object>();


    /// <summary>
    /// Fractional countdown lowered by 0.1 each tick; tierRemainingTime is derived from it by
    /// rounding up.
    /// </summary>
    float tickValue;
    /// <summary>
    /// tickValue rounded to one decimal through a string round-trip, so the exact comparisons
    /// against whole numbers in Tick can match.
    /// </summary>
    float floatFormatedValue;
    private bool showFreeSummonOnHUd = false;




    public bool ShowFreeSummonOnHUd
    {
        get
        {
            return showFreeSummonOnHUd;
        }

        set
        {
            showFreeSummonOnHUd = value;
        }
    }

    public void Open()
    {
        Singleton<cSummonView>.Instance.Open(currentTier);
        tierExpired = false;
        isOpen = true;
    }

    /// <summary>
    /// Sets the tier, time, totalTime and tickValue that LoadTier, Tick and the Check methods read.
    /// </summary>
    public void LoadSummonData()
    {
        summonUserDataDict = GenericHelper.GetDictionary("i3438", Singleton<cLoading>.Instance.ecResponseDict);
        currentTier = GenericHelper.GetInt("i3442", summonUserDataDict);
        tierRemainingTime = GenericHelper.GetInt("i3443", summonUserDataDict);

        summonTierDict = GenericHelper.GetDictionary("i2014", Singleton<cLoading>.Instance.ecResponseDict);
        totalTime = GenericHelper.GetInt("i5007", GenericHelper.GetDictionary(currentTier.ToString(), summonTierDict));

        tickValue = tierRemainingTime;
    }

    public void LoadTier()
    {
        // A tier above 1 with time left keeps counting down; otherwise the timer is stopped, the
        // HUD summon item replaced and the tier reset to 1 before the view is told.
        if (currentTier > 1 && tierRemainingTime > 0)
        {
            CheckSummonTier();
        }
        else
        {
            if (summonHudTimerCoroutine != null)
            {
                StopCoroutine(summonHudTimerCoroutine);
            }

            Singleton<cHUD>.Instance.ReplacePriorityItems("ICON_TYPE_SUMMON");
            currentTier = 1;
        }

        Singleton<cSummonView>.Instance.LoadTier(currentTier, tierRemainingTime);
    }

    public void FreeSummonTapped()
    {
        Singleton<cAltarMainPanel>.Instance.OpenAltarOfHeroes(false, cAltarMainPanel.CurrentTab.None, false, true);
    }

    public void SummonTierTap(int tier)
    {
        if (Singleton<cSummonView>.Instance.isAnimationPlaying)
        {
            return;
        }

        // The price is read from the tapped tier's entry; a player with exactly that many gems can
        // buy.
        int tierPrice = GenericHelper.GetInt("i5006", GenericHelper.GetDictionary(tier.ToString(), summonTierDict));

        if (Singleton<cData>.Instance.PlayerData.Gems >= tierPrice)
        {
            PurchaseConfirmed();
        }
        else
        {
            Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
        }
    }

    public void PurchaseConfirmed()
    {
        // Raising isAnimationPlaying makes SummonTierTap ignore further taps, and the HUD timer is
        // stopped so it does not tick while the request is in flight.
        Singleton<cSummonView>.Instance.isAnimationPlaying = true;
        Singleton<cSummonView>.Instance.showTimer = false;
        Singleton<cSummonView>.Instance.EnableBlocker();
        Singleton<cAudioUtilities>.Instance.PlaySfxSummonChestClick();

        if (summonHudTimerCoroutine != null)
        {
            StopCoroutine(summonHudTimerCoroutine);
        }

        Singleton<cSummonView>.Instance.ChestShakeAnimationStart();
        // The reply arrives in cSummonPanelServer.SummonHeroComplete, which calls
        // SummonCompleteOnServer.
        Singleton<cSummonPanelServer>.Instance.SummonHero(currentTier);
    }

    public void SummonCompleteOnServer(mHero hero, int tier, int remainingTime)
    {
        Singleton<cSummonView>.Instance.UpdateGems();

        currentTier = tier;
        tierRemainingTime = remainingTime;
        totalTime = GenericHelper.GetInt("i5007", GenericHelper.GetDictionary(currentTier.ToString(), summonTierDict));
        tierExpired = false;

        tickValue = tierRemainingTime;

        // Writing the new tier and time back under the keys LoadSummonData reads keeps a later
        // reload of the cached response in step with the server.
        Dictionary<string, object> ecResponse = GenericHelper.GetDictionary("i3438", Singleton<cLoading>.Instance.ecResponseDict);
        ecResponse["i3442"] = currentTier;
        ecResponse["i3443"] = tierRemainingTime;

        Singleton<cSummonView>.Instance.ChestOpenAnimation();
        Singleton<cAudioUtilities>.Instance.PlaySfxSummonChestOpen();

        // Restarts the countdown only when the new tier is above 1 with time left; tierExpired was
        // cleared above, so the loop will run.
        CheckSummonTier();

        StartCoroutine(OpenHero(hero));
    }

    public IEnumerator OpenHero(mHero hero)
    {
        // Delays the hero panel 0.4 s after the chest animation starts; DisableBlocker runs once
        // the panel has finished opening and HeroClosed runs when it closes.
        yield return new WaitForSeconds(0.4f);

        Singleton<cAudioUtilities>.Instance.PlaySfxQuestGetHero();
        Singleton<cSummonHeroView>.Instance.Open(hero, Vector3.zero, DisableBlocker, HeroClosed);
    }

    void DisableBlocker()
    {
        Singleton<cSummonView>.Instance.DisableBlocker();
    }

    public void HeroClosed()
    {
        Singleton<cSummonView>.Instance.AnimateHeroButton();
        LoadTier();
    }

    void DisplayTime()
    {
        // Example: 125 s gives 2m 05s; minutes are not padded, and seconds always take two digits.
        string minSec = string.Format("{0:D1}m {1:D2}s", tierRemainingTime / 60, tierRemainingTime % 60);
        Singleton<cSummonView>.Instance.SetTierTime(minSec);
    }

    public void TierExpired()
    {
        tierExpired = true;

        if (summonHudTimerCoroutine != null)
        {
            StopCoroutine(summonHudTimerCoroutine);
        }

        Singleton<cHUD>.Instance.ReplacePriorityItems("ICON_TYPE_SUMMON");

        // The reset only runs when the view's summonTier is present.
        if (Singleton<cSummonView>.Instance.summonTier != null)
        {
            ResetSummon();
        }
    }

    public void CheckSummonTier()
    {
        // Any running timer is stopped first, so at most one StartTierTimer coroutine drives Tick.
        if (currentTier != 1 && tierRemainingTime > 0)
        {
            if (summonHudTimerCoroutine != null)
            {
                StopCoroutine(summonHudTimerCoroutine);
            }

            summonHudTimerCoroutine = StartCoroutine(StartTierTimer());
        }
    }

    public IEnumerator StartTierTimer()
    {
        while (!tierExpired)
        {
            Tick();
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void Tick()
    {
        // Example: tickValue 42.04 becomes 42.0, and tierRemainingTime is then the ceiling of this
        // pre-decrement value, 42.
        floatFormatedValue = float.Parse(tickValue.ToString("F1"));

        if (tierRemainingTime > 0)
        {
            tickValue -= 0.1f;
            tierRemainingTime = Mathf.CeilToInt(floatFormatedValue);

            // Fires the HUD icon animation on multiples of 21 above 5, such as 21.0 or 42.0.
            if (floatFormatedValue % 21 == 0 && floatFormatedValue > 5)
            {
                Singleton<cSummonView>.Instance.SummonHudIconAnimation(currentTier);
            }

            // With totalTime 600 this matches once, when the rounded value reaches 150.0, a
            // quarter of the total.
            if (floatFormatedValue == (int)(totalTime * 0.25f))
            {
                Singleton<cSummonView>.Instance.ChangeSummonTimerOnHUD();
            }
        }
        else if (currentTier != 1)
        {
            // Reached once the seconds hit zero; tier 1 has no countdown, so it never expires
            // here.
            TierExpired();
        }

        // The HUD ring shows the remaining fraction: 150 of 600 fills a quarter.
        Singleton<cHUD>.Instance.hudRefs.roundTimer.fillAmount = floatFormatedValue / totalTime;

        if (Singleton<cSummonView>.Instance.summonTier != null)
        {
            DisplayTime();
        }
    }
    public void HideSummonIcon()
    {
        Singleton<cSummonView>.Instance.HideSummonIcon();
    }

    public bool CheckForSummon()
    {
        if (currentTier > 1 && tierRemainingTime > 0)
        {
            return true;
        }
        return false;
    }

    public bool CheckForFreeSummon()
    {
        if (Singleton<cAltarMainPanel>.Instance.GetFreeRemainingSummonTime() < 1)
        {
            return true;
        }
        return false;
    }

    public void ShowSummonIcon()
    {
        if (currentTier > 1 && tierRemainingTime > 0)
        {
            Singleton<cSummonView>.Instance.ShowSummonIcon(currentTier);
            // Same quarter threshold as Tick: with totalTime 600, more than 150 s keeps the
            // default colour.
            if (tierRemainingTime > (int)(totalTime * 0.25f))
            {
                Singleton<cSummonView>.Instance.SetDefaultColorSummonTimer();
            }
            else
            {
                Singleton<cSummonView>.Instance.ChangeSummonTimerOnHUD();
            }
        }
    }

    public void ShowFreeSummonIcon()
    {
        if (Singleton<cAltarMainPanel>.Instance.GetFreeRemainingSummonTime() < 1)
        {
            Singleton<cSummonView>.Instance.ShowFreeSummonIcon(true);
        }
    }

    public void HideFreeSummonIcon()
    {
        Singleton<cSummonView>.Instance.HideFreeSummonIcon();
    }

    public void UpdateSummonTimer(int timePassed)
    {
        if (currentTier > 1 && tierRemainingTime > 0)
        {
            // Both counters are lowered together, so Tick's rounding of tickValue stays in line
            // with the whole-second count.
            tierRemainingTime -= timePassed;
            tickValue -= timePassed;
        }
    }

    public void UpdateSummonHud()
    {
        Singleton<cSummonView>.Instance.UpdateGems();
    }

    public void ResetSummon()
    {
        // With the tier at 1, LoadTier takes its reset branch, which stops the timer and updates
        // the HUD.
        currentTier = 1;
        LoadTier();
    }

    public void Close()
    {
        isOpen = false;
        Singleton<cSummonView>.Instance.Close();
    }
}
