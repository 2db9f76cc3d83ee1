/*
 * Runs the summon screen's visuals. Open builds the Summon prefab under the altar panel. One frame
 * later a coroutine adds the SummonTier prefab, fills its labels from cSummon's tier dictionary
 * and hands control to cSummon.LoadTier. LoadTier then slides tier panels in and out with DOTween
 * sequences: LoadedTier tracks the panel on screen and currentTier the target, until
 * TierAnimationComplete makes them equal. The chest and HUD methods animate the chest sprites, the
 * free-summon and tier chest icons and the round timer colour. Close destroys the screen, resets
 * the tier state and restores audio levels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class cSummonView : Singleton<cSummonView> {
    /// <summary>
    /// Component on the SummonTier prefab that holds the tier panels, labels and chest animations.
    /// It is null until InstantiateAysn runs and again after Close; several methods check for that
    /// before using it.
    /// </summary>
    private rSummon summonRef;
    /// <summary>
    /// Set when a slide to a tier above 1 starts, and cleared by TierAnimationComplete.
    /// </summary>
    public bool isAnimationPlaying;

    /// <summary>
    /// Remaining time passed to LoadTier. FirstTimeTierLoad animates only when this is above 1 or
    /// the tier is 1.
    /// </summary>
    private int tierRemainingTime;
    /// <summary>
    /// 1-based tier whose panel is centred. It takes the value of currentTier only when a slide
    /// finishes, so during a slide it still names the panel moving out.
    /// </summary>
    private int LoadedTier = 1;
    private int currentTier = 1;
    /// <summary>
    /// Off-screen local X positions. Forward swaps park the incoming panel at the right one and
    /// send the old panel to the left; reverse swaps do the opposite.
    /// </summary>
    private float leftPoitionX = -1000f;
    private float rightPoitionX = 1000f;

    private float animationSpeed = 0.7f;
    /// <summary>
    /// True at start and again after Close, so the first LoadTier after opening slides the panel in
    /// rather than swapping panels.
    /// </summary>
    private bool firstTimeLoadingTier = true;
    /// <summary>
    /// Gates SetTierTime. It is cleared while sliding to a higher tier and set again by ChestReset
    /// halfway through the slide.
    /// </summary>
    public bool showTimer = true;

    /// <summary>
    /// Looping shake started by ChestShakeAnimationStart and killed by the scale-up and open
    /// methods.
    /// </summary>
    private Sequence chestScaleSequence;

    public GameObject summonTier;
    public GameObject summon;

    /// <summary>
    /// Handle to the latest cycle of the repeating free-summon icon coroutine, which
    /// HideFreeSummonIcon stops.
    /// </summary>
    public Coroutine freeSummonHudIconAnimationCoroutine;

    /// <summary>
    /// Current tier slide. NextTierAnimation kills it before starting another, so a new slide
    /// replaces an unfinished one instead of running alongside it.
    /// </summary>
    private Sequence enhancementResultScreenLoadingSequence;

    /// <summary>
    /// Starts the ambience, fades music to 0.15 over one second, builds the outer Summon prefab and
    /// leaves the tier content to InstantiateAysn.
    /// </summary>
    public void Open(int tier) {
        cAudioUtilities.Instance.PlaySfxSummonAmbience();
        cAudioUtilities.Instance.FadeSfxSummonAmbienceToVolume(1f, 1f, null);
        // Dim bgm if it wasn't already diminished from another fade.
        cAudioUtilities.Instance.FadeBgmToVolumeIfEnabled(0.15f, 1f);

        summon = Instantiate(Resources.Load("Summon")) as GameObject;
        // Parenting first and then resetting local position and scale puts the prefab at the
        // panel's origin at unit scale.
        summon.transform.parent = cAltarMainPanelView.Instance.altarOfHeroes.transform;
        summon.transform.localPosition = Vector3.zero;
        summon.transform.localScale = Vector3.one;

        showTimer = true;
        currentTier = tier;
        StartCoroutine(InstantiateAysn());
    }

    /// <summary>
    /// Waits a frame before building the tier content. It shows the loader while SummonTier is
    /// created and filled, waits another frame, hides the loader and then asks cSummon to load the
    /// tier.
    /// </summary>
    IEnumerator InstantiateAysn() {
        yield return null;

        SNSLoader.Instance.Show(true);
        summonTier = Instantiate(Resources.Load("SummonTier")) as GameObject;
        summonTier.transform.parent = summon.transform;
        summonTier.transform.localPosition = Vector3.zero;
        summonTier.transform.localScale = Vector3.one;
        // Must be set before Initialize and RotateGlow, which use it without a null check.
        summonRef = (rSummon)summonTier.GetComponent<rSummon>();
        Initialize();
        RotateGlow();
        yield return null;
        SNSLoader.Instance.Hide();
        cSummon.Instance.LoadTier();
    }

    /// <summary>
    /// Fills one title, cost and button label per tier in cSummon's dictionary. Tiers are looked up
    /// by 1-based string key, so index 0 reads key "1", and each label list needs at least as many
    /// entries as the dictionary.
    /// </summary>
    public void Initialize() {
        summonRef.playerGems.text = cData.Instance.PlayerData.Gems.ToString();

        for (int i = 0; i < cSummon.Instance.summonTierDict.Count; i++) {
            Dictionary<string, object> tierDict = GenericHelper.GetDictionary((i + 1).ToString(), cSummon.Instance.summonTierDict);
            // The title is read from a nested dictionary keyed by the user's language.
            summonRef.titleLblList[(int)i].text = GenericHelper.GetString(cLocale.Instance.userLanguage, GenericHelper.GetDictionary("i5009", tierDict));
            summonRef.costLblList[(int)i].text = GenericHelper.GetString("i5006", tierDict);
            summonRef.summonBtnLblList[(int)i].text = cLocale.Instance.GetString("KEY_SUMMON");
        }
    }

    /// <summary>
    /// The first call after opening slides the panel in. Later calls swap panels: backward when the
    /// new tier is 1, forward otherwise. Example: going from tier 1 to 3 hides the timer, marks the
    /// animation as playing, and slides panel 1 out to the left while panel 3 comes in from the
    /// right.
    /// </summary>
    public void LoadTier(int tier, int remainingTime) {
        currentTier = tier;
        tierRemainingTime = remainingTime;

        if (firstTimeLoadingTier)
            FirstTimeTierLoad();
        // When at tier 1, play next tier animation in reverse.
        else {
            if (currentTier == 1)
                NextTierAnimation(true);
            // When going to any other tier, stop timer and play next tier animation.
            else {
                isAnimationPlaying = true;
                showTimer = false;
                NextTierAnimation();
            }
        }
    }

    public void FirstTimeTierLoad(bool isPlayInReverse = false) {
        // The flag clears even when nothing animates. If the slide is skipped, LoadedTier keeps
        // its old value, and the next swap slides out that panel.
        firstTimeLoadingTier = false;
        // First check if something has come wrong.
        if (tierRemainingTime > 1 || currentTier == 1) {
            if (summonRef != null) {
                cAudioUtilities.Instance.PlaySfxEvolveStep1();
                // Moves the current panel from where the prefab placed it to X 0 with an
                // overshoot, then records the tier as loaded.
                enhancementResultScreenLoadingSequence = DOTween.Sequence()
                                            .Append(summonRef.tierList[currentTier - 1].DOLocalMoveX(0, animationSpeed).SetEase(Ease.OutBack))
                                            .AppendCallback(TierAnimationComplete)
                                            .Play();
            }
        }
    }

    /// <summary>
    /// Swaps from LoadedTier's panel to currentTier's. The target is parked off one side, the old
    /// panel slides out the other side, ChestReset rewinds the old chest, then the target slides to
    /// the centre and TierAnimationComplete records it. Each half takes animationSpeed (0.7 s), so
    /// a swap takes about 1.4 s.
    /// </summary>
    public void NextTierAnimation(bool isPlayInReverse = false) {
        // Killing without completing leaves the panels where the earlier slide stopped. The new
        // slide starts from those positions, and LoadedTier still names the panel that was
        // leaving.
        if (enhancementResultScreenLoadingSequence != null)
            enhancementResultScreenLoadingSequence.Kill(false);

        if (summonRef == null)
            return;

        cAudioUtilities.Instance.PlaySfxEvolveStep1();
        if (!isPlayInReverse) {
            GenericHelper.SetLocalPositionX(summonRef.tierList[currentTier - 1], rightPoitionX);
            // Play animation to go to current tier.
            enhancementResultScreenLoadingSequence = DOTween.Sequence()
                                            .Append(summonRef.tierList[LoadedTier - 1].DOLocalMoveX(leftPoitionX, animationSpeed).SetEase(Ease.InBack))
                                            .AppendCallback(ChestReset)
                                            .Append(summonRef.tierList[currentTier - 1].DOLocalMoveX(0, animationSpeed).SetEase(Ease.OutBack))
                                            .AppendCallback(TierAnimationComplete)
                                            .Play();
        }
        else {
            GenericHelper.SetLocalPositionX(summonRef.tierList[currentTier - 1].transform, leftPoitionX);
            // Play animation to go to current tier.
            enhancementResultScreenLoadingSequence = DOTween.Sequence()
                                            .Append(summonRef.tierList[LoadedTier - 1].DOLocalMoveX(rightPoitionX, animationSpeed).SetEase(Ease.InBack))
                                            .AppendCallback(ChestReset)
                                            .Append(summonRef.tierList[currentTier - 1].DOLocalMoveX(0, animationSpeed).SetEase(Ease.OutBack))
                                            .AppendCallback(TierAnimationComplete)
                                            .Play();
        }
    }

    /// <summary>
    /// Shakes the current tier's chest for 2 s with strength 5 and 10 vibrations. It loops back and
    /// forth until a later chest method kills it.
    /// </summary>
    public void ChestShakeAnimationStart() {
        chestScaleSequence = DOTween.Sequence()
                            .Append(summonRef.spriteAnimationList[currentTier - 1].transform.DOShakePosition(2f, 5, 10, 90, false).SetEase(Ease.InCubic))
                            .SetLoops(-1, LoopType.Yoyo)
                            .Play();
    }

    /// <summary>
    /// Pulses the chest to 1.25x over 0.2 s and back (two yoyo loops, 0.4 s in total). The sprite
    /// animation starts at once, not after the pulse.
    /// </summary>
    public void ChestScaleUpAnimationStart() {
        chestScaleSequence.Kill(false);

        Sequence scaleUpChestSequence = DOTween.Sequence()
                                        .Append(summonRef.spriteAnimationList[currentTier - 1].transform.DOScale(new Vector3(1.25f, 1.25f, 1), 0.2f).SetEase(Ease.InCubic)) // Scale more
                                        .SetLoops(2, LoopType.Yoyo)
                                        .Play();

        ChestOpenAnimation();
    }

    public void ChestOpenAnimation() {
        // Stops the shake so it no longer moves the chest while the sprite animation plays.
        chestScaleSequence.Kill(false);

        SNSUISpriteAnimation chestAnim = (SNSUISpriteAnimation)summonRef.spriteAnimationList[currentTier - 1];
        chestAnim.enabled = true;
        chestAnim.Play();
    }

    /// <summary>
    /// Runs at the end of each completed slide. Afterwards LoadedTier names the centred panel for
    /// the next swap.
    /// </summary>
    public void TierAnimationComplete() {
        LoadedTier = currentTier;
        isAnimationPlaying = false;
    }

    /// <summary>
    /// Turns each glow a full 360 degrees on Z, added to its local rotation, every 25 s at constant
    /// speed, forever. The sequences are not kept.
    /// </summary>
    public void RotateGlow() {
        for (int i = 0; i < summonRef.glowList.Length; i++) {
            DOTween.Sequence()
                .Insert(0, summonRef.glowList[i].DORotate(new Vector3(0, 0, -360), 25, RotateMode.LocalAxisAdd).SetEase(Ease.Linear))
                .SetLoops(-1)
            .Play();
        }
    }

    /// <summary>
    /// Pulses the parent of the view-heroes label to 1.3x over 0.5 s and back once.
    /// </summary>
    public void AnimateHeroButton() {
        Sequence heroesButtonSequence = DOTween.Sequence()
                                        .Append(cAltarMainPanelView.Instance.altarMainPanelRef.viewHeroesButtonLabel.transform.parent.transform.DOScale(new Vector3(1.3f, 1.3f, 1), 0.5f).SetEase(Ease.Linear))
                                        .SetLoops(2, LoopType.Yoyo)
                                        .Play();
    }

    /// <summary>
    /// Runs midway through a swap, after the old panel has left. It turns the timer back on and
    /// stops and rewinds the outgoing chest; LoadedTier still names that outgoing tier at this
    /// point.
    /// </summary>
    public void ChestReset() {
        showTimer = true;
        SNSUISpriteAnimation chestAnim = (SNSUISpriteAnimation)summonRef.spriteAnimationList[LoadedTier - 1];
        chestAnim.enabled = false;
        chestAnim.ResetToBeginning();
    }

    /// <summary>
    /// Timer labels exist only for tiers 2 and up: tier 2 writes timerLblList[0] and tier 5 writes
    /// [3]. Updates are ignored for tier 1, a closed screen or a hidden timer.
    /// </summary>
    public void SetTierTime(string time) {
        if (currentTier <= 1 || summonRef == null || !showTimer)
            return;

        summonRef.timerLblList[(int)currentTier - 2].text = time;
    }

    public void EnableBlocker() {
        summonRef.summonBlocker.SetActive(true);
    }

    public void DisableBlocker() {
        summonRef.summonBlocker.SetActive(false);
    }

    /// <summary>
    /// Does nothing while the screen is closed or when player data is absent.
    /// </summary>
    public void UpdateGems() {
        if (summonRef != null && summonRef.playerGems != null && cData.Instance.PlayerData != null)
            summonRef.playerGems.text = cData.Instance.PlayerData.Gems.ToString();
    }

    /// <summary>
    /// Does nothing unless the screen is open. Resetting LoadedTier and the first-load flag makes
    /// the next Open treat its tier as a first load.
    /// </summary>
    public void Close() {
        if (summonRef != null) {
            if (SNSLoader.Instance.isShowing)
                SNSLoader.Instance.Hide();

            LoadedTier = 1;
            firstTimeLoadingTier = true;
            // Destroying summon also removes summonTier, which was parented under it.
            GameObject.Destroy(summon);
            summonRef = null;
            // Ambience fades to 0 over one second and is then stopped by the callback.
            cAudioUtilities.Instance.FadeSfxSummonAmbienceToVolume(0f, 1f, StopSummonAmbienceSound);
            cAudioUtilities.Instance.FadeBgmToVolumeIfEnabled(1f, 1f); // Unlower background music.
        }
    }

    public void StopSummonAmbienceSound() {
        cAudioUtilities.Instance.StopSfxSummonAmbience();
    }

    /// <summary>
    /// Shrinks the HUD tier chest icon to zero over one second and turns off the timer colour
    /// tween.
    /// </summary>
    public void HideSummonIcon() {
        Sequence cardFlipSequence = DOTween.Sequence()
                                    .Append(cHUD.Instance.hudRefs.summonTier.transform.DOScale(Vector3.zero, 1f).SetEase(Ease.InBack)).Play();

        cHUD.Instance.hudRefs.summonTimerTweenColor.enabled = false;
    }

    /// <summary>
    /// A positive X scale means the icon is already showing, so a repeated call neither restarts
    /// the bounce nor starts a second repeating coroutine.
    /// </summary>
    public void ShowFreeSummonIcon(bool shouldDelay = true) {
        if (cHUD.Instance.hudRefs.freeSummon.transform.localScale.x > 0)
            return;

        Sequence cardFlipSequence = DOTween.Sequence();
            
        if (shouldDelay)
            cardFlipSequence.AppendInterval(1f);

        cardFlipSequence.Append(cHUD.Instance.hudRefs.freeSummon.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutBounce)).Play();   
        cHUD.Instance.UpdateSpecialIconType(cHUD.SpecialIconType.FreeSummon);

        cHUD.Instance.hudRefs.freeSummonChestLbl.text = cLocale.Instance.GetString("KEY_FREE_SUMMON");
        freeSummonHudIconAnimationCoroutine = StartCoroutine(FreeSummonHudIconAnimation());
    }

    /// <summary>
    /// Shrinks the icon over one second, clears the special icon and stops the latest idle cycle.
    /// </summary>
    public void HideFreeSummonIcon() {
        Sequence cardFlipSequence = DOTween.Sequence()
                                    .Append(cHUD.Instance.hudRefs.freeSummon.transform.DOScale(Vector3.zero, 1f)).Play();
        cHUD.Instance.UpdateSpecialIconType(cHUD.SpecialIconType.None);
        if (freeSummonHudIconAnimationCoroutine != null) {
            StopCoroutine(freeSummonHudIconAnimationCoroutine);
        }
    }

    /// <summary>
    /// Tier 2 maps to summonChest[0], tier 3 to [1], and so on; only that chest stays active. Tiers
    /// 4 and 5 share the legendary label, and any other tier leaves the label unchanged.
    /// </summary>
    public void ShowSummonIcon(int tier) {
        Sequence cardFlipSequence = DOTween.Sequence()
                                    .Append(cHUD.Instance.hudRefs.summonTier.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutBounce)).Play();

        for (int i = 0; i < cHUD.Instance.hudRefs.summonChest.Length; i++) {
            if (i == tier - 2)
                cHUD.Instance.hudRefs.summonChest[i].SetActive(true);
            else
                cHUD.Instance.hudRefs.summonChest[i].SetActive(false);
        }

        if (tier == 2)
            cHUD.Instance.hudRefs.summonChestLbl.text = cLocale.Instance.GetString("KEY_RARE_CHEST");
        else if (tier == 3)
            cHUD.Instance.hudRefs.summonChestLbl.text = cLocale.Instance.GetString("KEY_EPIC_CHEST");
        else if (tier == 4 || tier == 5)
            cHUD.Instance.hudRefs.summonChestLbl.text = cLocale.Instance.GetString("KEY_LEGENDARY_CHEST");
    }

    /// <summary>
    /// Starts the 2 s colour tween from white unless the timer already shows the tween's end
    /// colour, so repeated calls don't restart it.
    /// </summary>
    public void ChangeSummonTimerOnHUD() {
        TweenColor timerTween = cHUD.Instance.hudRefs.summonTimerTweenColor;
        if (cHUD.Instance.hudRefs.roundTimer.color == timerTween.to)
            return;

        timerTween.enabled = true;
        timerTween.ResetToBeginning();
        timerTween.from = new Color(1f, 1f, 1f);
        timerTween.duration = 2f;
    }

    public void SetDefaultColorSummonTimer() {
        cHUD.Instance.hudRefs.roundTimer.color = new Color(1f, 1f, 1f);
    }

    /// <summary>
    /// Waits 5 s, then shakes the chest for 2 s, hops it to Y 20 and bounces it back to Y 6.63 over
    /// another second. It then starts a new copy of itself and stores that handle; the 3 s
    /// animation overlaps the next wait.
    /// </summary>
    public IEnumerator FreeSummonHudIconAnimation() {
        yield return new WaitForSeconds(5f);

        Sequence hideIconSequence = DOTween.Sequence()
                                    .Append(cHUD.Instance.hudRefs.freeSummonChest.transform.DOShakePosition(2f, 3f, 10, 90, false).SetEase(Ease.InCubic))
                                    .Append(cHUD.Instance.hudRefs.freeSummonChest.transform.DOLocalMoveY(20f, 0.5f).SetEase(Ease.OutExpo))
                                    .Append(cHUD.Instance.hudRefs.freeSummonChest.transform.DOLocalMoveY(6.63f, 0.5f).SetEase(Ease.OutBounce)).Play();

        freeSummonHudIconAnimationCoroutine = StartCoroutine(FreeSummonHudIconAnimation());
    }

    /// <summary>
    /// Plays the same shake-and-hop once for a tier chest, landing back at Y 0; tier 2 uses
    /// summonChest[0].
    /// </summary>
    public void SummonHudIconAnimation(int tier) {
        Sequence hideIconSequence = DOTween.Sequence()
                                    .Append(cHUD.Instance.hudRefs.summonChest[tier-2].transform.DOShakePosition(2f, 3f, 10, 90, false).SetEase(Ease.InCubic))
                                    .Append(cHUD.Instance.hudRefs.summonChest[tier-2].transform.DOLocalMoveY(20f, 0.5f).SetEase(Ease.OutExpo))
                                    .Append(cHUD.Instance.hudRefs.summonChest[tier - 2].transform.DOLocalMoveY(0f, 0.5f).SetEase(Ease.OutBounce)).Play();
    }
}
