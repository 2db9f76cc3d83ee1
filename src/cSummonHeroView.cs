/*
 * Shows a newly summoned hero in a popup. Open instantiates a panel prefab, pushes it on the view
 * stack and starts it at a given position with zero scale. Init then fills in the hero's labels,
 * colours, level bar and stars, tweens the popup to full size at the centre, fades in the
 * backgrounds and slides the card and paper apart. PackupDetails reverses this by shrinking the
 * popup towards the view-heroes button, and ends in Close, which runs the close callback, destroys
 * the panel and pops it from the stack. One panel at a time is tracked through summonHeroView and
 * heroDetailViewRef.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class cSummonHeroView : Singleton<cSummonHeroView>
{
    /// <summary>
    /// Component on the instantiated panel; it is null when no panel is open, which is how Close
    /// acts only once.
    /// </summary>
    rHeroDetailView heroDetailViewRef;
    public GameObject summonHeroView;
    mHero hero;
    /// <summary>
    /// Set by Open: callBackOnCompleteOpen runs when the background fade starts, and
    /// callBackOnClose runs just before the panel is destroyed.
    /// </summary>
    Action callBackOnClose;
    Action callBackOnCompleteOpen;

    protected cSummonHeroView() { } // makes sure no instances can be created in Unity GUI

    public void Open(mHero heroTapped, Vector3 startPosition, Action callbackOnCompleteOpen = null, Action callbackOnClose = null)
    {
        // A null hero returns before anything is created, so neither callback ever runs.
        if (heroTapped == null)
        {
            return;
        }

        hero = heroTapped;

        summonHeroView = Instantiate(Resources.Load("SummonHeroViewPanel")) as GameObject;
        Singleton<cViewStack>.Instance.PushView(summonHeroView, PackupDetails, ViewScreen.Dialog);
        summonHeroView.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        summonHeroView.transform.localPosition = Vector3.one;
        summonHeroView.transform.localScale = Vector3.one;


        heroDetailViewRef = summonHeroView.GetComponent<rHeroDetailView>();
        heroDetailViewRef.popupItemContainer.transform.localPosition = startPosition;
        this.callBackOnClose = callbackOnClose;
        this.callBackOnCompleteOpen = callbackOnCompleteOpen;
        // The popup starts at startPosition with zero scale, and Init grows it to full size at the
        // centre.
        heroDetailViewRef.popupItemContainer.transform.localScale = Vector3.zero;

        Init();
    }

    void FadeInBackgroundAndOpenHeroDetails()
    {
        if (callBackOnCompleteOpen != null)
        {
            callBackOnCompleteOpen();
        }

        Sequence mySequence = DOTween.Sequence();
        // After a 0.25 s pause, both backgrounds fade to full alpha over 0.5 s while the card
        // frame slides to x -157 and the paper to x 228 over 0.25 s.
        mySequence.AppendInterval(0.25f)
        .Append(DOTween.ToAlpha(() => heroDetailViewRef.background1.color, x => heroDetailViewRef.background1.color = x, 1, 0.5f))
        .Join(DOTween.ToAlpha(() => heroDetailViewRef.background2.color, x => heroDetailViewRef.background2.color = x, 1, 0.5f))
        .Join(heroDetailViewRef.heroCardFrame.transform.DOLocalMoveX(-157, 0.25f).SetEase(Ease.OutCirc))
        .Join(heroDetailViewRef.paperBackground.transform.DOLocalMoveX(228, 0.25f).SetEase(Ease.OutCirc))
        .Play();
    }

    void FadeOutBackgroundAndCloseHeroDetails()
    {
        Sequence mySequence = DOTween.Sequence();
        // Slides the card and paper back to x 0 in 0.2 s while the backgrounds fade out over 0.5
        // s, all in parallel.
        mySequence.Append(heroDetailViewRef.heroCardFrame.transform.DOLocalMoveX(0, 0.2f).SetEase(Ease.InCubic))
        .Join(heroDetailViewRef.paperBackground.transform.DOLocalMoveX(0, 0.2f).SetEase(Ease.InCubic))
        .Join(DOTween.ToAlpha(() => heroDetailViewRef.background1.color, x => heroDetailViewRef.background1.color = x, 0, 0.5f))
        .Join(DOTween.ToAlpha(() => heroDetailViewRef.background2.color, x => heroDetailViewRef.background2.color = x, 0, 0.5f))
        .Play();

        Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen();
    }

    public void Init()
    {
        // Paired with Close, which asks the altar view whether to show the particle effect again.
        Singleton<cAltarMainPanelView>.Instance.DisableDailySummonParticleEffect();
        // The backgrounds start invisible so FadeInBackgroundAndOpenHeroDetails can fade them in.
        heroDetailViewRef.background1.alpha = 0;
        heroDetailViewRef.background2.alpha = 0;
        LocalizeAllLabels();
        SetColors();
        FillUpHeroData();

        Sequence mySequence = DOTween.Sequence();
        // Grows and centres the popup in 0.4 s, punches it for 0.25 s, then calls the fade-in.
        mySequence.Append(heroDetailViewRef.popupItemContainer.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.InExpo))
            .Join(heroDetailViewRef.popupItemContainer.transform.DOLocalMove(Vector3.zero, 0.4f).SetEase(Ease.InExpo))
            .Append(heroDetailViewRef.popupItemContainer.transform.DOPunchPosition(new Vector3(15, 15, 0), 0.25f, 50, 1))
            .AppendCallback(FadeInBackgroundAndOpenHeroDetails)
            .Play();
    }


    void SetColors()
    {
        // The colour arrays are indexed by Grade - 1, so grade 1 uses the first entry; Grade must
        // be at least 1 and within the arrays.
        heroDetailViewRef.paperBackground.color = kAltarOfHeroes.GLOW_COLORS[hero.Grade - 1];
        heroDetailViewRef.paperBackgroundBase.color = kAltarOfHeroes.BASE_COLORS[hero.Grade - 1];
        heroDetailViewRef.heroCardFrame.color = kAltarOfHeroes.BASE_COLORS[hero.Grade - 1];
        heroDetailViewRef.championTypeSlotBackground.color = kAltarOfHeroes.BASE_COLORS[hero.Grade - 1];
        heroDetailViewRef.maxEnhancedSeal.color = kAltarOfHeroes.GLOW_COLORS[hero.Grade - 1];
    }

    void LocalizeAllLabels()
    {
        heroDetailViewRef.evoGradeTextLabel.text = Singleton<cLocale>.Instance.GetString("KEY_EVO_GRADE") + ":";
        heroDetailViewRef.skillTextLabel.text = Singleton<cLocale>.Instance.GetString("KEY_SKILL") + ":";

        Singleton<cLocale>.Instance.SetLabelString("KEY_STORY", heroDetailViewRef.storyTextLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MASTERY", heroDetailViewRef.masteryTextLabel);
    }

    void FillUpHeroData()
    {
        heroDetailViewRef.heroNameLabel.text = hero.GetModifiedHeroName();
        heroDetailViewRef.attackLabel.text = hero.Attack.ToString();
        heroDetailViewRef.defenseLabel.text = hero.Defense.ToString();

        if (hero.IsChampion)
        {
            NGUITools.SetActive(heroDetailViewRef.championTypeStamp.gameObject, true);
            heroDetailViewRef.championTypeLabel.text = hero.GetChampionName();
        }

        // Level 0 skips the level, experience and seal section, leaving those widgets as the
        // prefab has them.
        if (hero.Level != 0)
        {
            if (hero.Level != hero.GetMaxLevel())
            {
                int expCap = 0; ;
                int expValue = 0;
                if (hero.Level != 1)
                {
                    // Experience is shown within the current level: with caps of 120 for level 2
                    // and 300 for level 3, a level 3 hero with 200 exp shows 80/180 and a fill of
                    // about 0.44.
                    expCap = hero.GetExpCap(hero.Level.ToString()) - hero.GetExpCap((hero.Level - 1).ToString());
                    expValue = hero.Exp - hero.GetExpCap((hero.Level - 1).ToString());
                }
                else
                {
                    // At level 1 the cap and exp are used as they are, since there is no earlier
                    // level to subtract.
                    expCap = hero.GetExpCap(hero.Level.ToString());
                    expValue = hero.Exp;
                }
                NGUITools.SetActive(heroDetailViewRef.progressBarPlaceholder.gameObject, true);
                NGUITools.SetActive(heroDetailViewRef.maxEnhancedSeal.gameObject, false);
                heroDetailViewRef.levelLabel.text = hero.Level.ToString();
                heroDetailViewRef.progressBar.fillAmount = (float)expValue / (float)expCap;
                heroDetailViewRef.expLabel.text = expValue.ToString() + "/" + expCap.ToString();
            }
            else
            {
                NGUITools.SetActive(heroDetailViewRef.progressBarPlaceholder.gameObject, false);
                NGUITools.SetActive(heroDetailViewRef.maxEnhancedSeal.gameObject, true);
                Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_ENHANCED", heroDetailViewRef.maxEnhancedLabel);
            }
        }


        heroDetailViewRef.rarityTypeLabel.text = hero.GetGradeName();
        heroDetailViewRef.evoGradeLabel.text = hero.GetHeroEvoGradeName();

        heroDetailViewRef.orderLabel.text = hero.GetOrderName();

        heroDetailViewRef.skillLabel.text = hero.GetHeroSkillName();
        heroDetailViewRef.skillDescriptionLabel.text = hero.GetHeroSkillDescription();
        heroDetailViewRef.heroDescriptionLabel.text = hero.GetHeroDescription();

        // Without a skill both mastery labels are hidden, though the mastery text below is still
        // set.
        if (hero.Skill == null)
        {
            NGUITools.SetActive(heroDetailViewRef.masteryLabel.gameObject, false);
            NGUITools.SetActive(heroDetailViewRef.masteryTextLabel.gameObject, false);
        }

        heroDetailViewRef.masteryLabel.text = hero.Mastery.ToString() + "/" + hero.GetMasteryCap();

        // Order is 1-based here, so order 1 shows the first icon.
        NGUITools.SetActive(heroDetailViewRef.orderIconList[hero.Order - 1].gameObject, true);
        heroDetailViewRef.heroImage.mainTexture = hero.GetImageNameAccToEvolution();

        LoadEvolutionStars();
    }

    void LoadEvolutionStars()
    {
        // Turns on the first Evolution stars, so 3 enables indices 0 to 2; the rest are left as
        // the prefab has them.
        for (int i = 0; i < hero.Evolution; i++)
        {
            NGUITools.SetActive(heroDetailViewRef.evolutionStarList[i].gameObject, true);
        }
    }

    public void PackupDetails()
    {
        Sequence mySequence = DOTween.Sequence();
        // Fades out first, then after 0.25 s shrinks to zero while moving to the view-heroes
        // button's parent position over 0.6 s, and finally calls Close.
        mySequence.AppendCallback(FadeOutBackgroundAndCloseHeroDetails)
            .AppendInterval(0.25f)
            .Append(heroDetailViewRef.popupItemContainer.transform.DOScale(Vector3.zero, 0.6f).SetEase(Ease.InCubic))
            .Join(heroDetailViewRef.popupItemContainer.transform.DOLocalMove(Singleton<cAltarMainPanelView>.Instance.altarMainPanelRef.viewHeroesButtonLabel.transform.parent.transform.localPosition, 0.6f).SetEase(Ease.InCubic))
            .AppendCallback(Close)
            .Play();
        // Runs alongside the tween, so the slide-in sound plays 0.4 s in, during the shrink.
        StartCoroutine(PlayFlySound());
    }

    public IEnumerator PlayFlySound()
    {
        yield return new WaitForSeconds(.4f);
        Singleton<cAudioUtilities>.Instance.PlaySfxSummonSlideIn();
    }

    public void Close()
    {
        // Repeated calls do nothing once the panel is gone.
        if (heroDetailViewRef != null)
        {
            if (callBackOnClose != null)
            {
                // The callback runs before the panel is destroyed; from cSummon it is HeroClosed,
                // which reloads the tier.
                callBackOnClose();
            }
            Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardAbsorb();
            Singleton<cAltarMainPanelView>.Instance.CheckViewToDisplayParticleEffect();
            Destroy(heroDetailViewRef.gameObject);
            // The refs are cleared after popping, so the guard above stops any further Close.
            Singleton<cViewStack>.Instance.PopView(summonHeroView);
            summonHeroView = null;
            heroDetailViewRef = null;
        }
    }
}
