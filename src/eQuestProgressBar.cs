/*
 * Fills a progress bar while a quest attempt waits for its result, then plays gold and experience
 * pop-ups and resets itself. Update fills the bar by elapsed time over averageTime. Once
 * readyForDestroy is set and the bar is full, it hides the bar and runs DoAnimation. The
 * experience sequence plays the coin sound, checks for a chest drop and calls DestroyAnimation.
 * ResetAnimationItems restores every sprite, deactivates the object and clears the hub flags.
 * SetRewardsValue has to be called before the animation for the labels to show values.
 */
using DG.Tweening;
using UnityEngine;

public class eQuestProgressBar : MonoBehaviour
{
    //Constants
    const float maxTime = 1f;

    public bool readyForDestroy;
    public UIWidget barWidget;
    public UIWidget barBgWidget;
    public UISprite animSprite1;
    public UILabel animLabel1;
    public UISprite animSprite2;
    public UILabel animLabel2;

    Vector3 animSprite1LocalPosition;
    Vector3 animSprite2LocalPosition;
    /// <summary>
    /// averageTime is static, so it is shared across instances and carries over from one quest
    /// attempt to the next.
    /// </summary>
    static float averageTime = 0.5f;

    bool animationStarted;
    float elapsedTime;
    UISprite fillBar;

    string value1 = string.Empty;
    string value2 = string.Empty;

    //Initialization
    void Start ()
    {
        fillBar = barWidget.gameObject.GetComponent<UISprite>();
        fillBar.fillAmount = 0;

        animSprite1LocalPosition = animSprite1.transform.localPosition;
        animSprite2LocalPosition = animSprite2.transform.localPosition;
    }
    
    void Update ()
    {
        elapsedTime = elapsedTime + Time.deltaTime;

        if (readyForDestroy)
        {
            // While the bar is ready, averageTime is blended toward elapsedTime every frame and
            // capped at maxTime. For example, an elapsed time of 0.8 and an average of 0.5 give
            // 0.65.
            averageTime = (elapsedTime + averageTime) / 2f;

            if (averageTime > maxTime) { averageTime = maxTime; }
        }

        float currentDuration = elapsedTime / averageTime;
        fillBar.fillAmount = currentDuration;

        // The ratio can go past 1 before it is clamped, and only then can the animation start.
        if (currentDuration > 1f)
        {
            fillBar.fillAmount = 1f;            

            if (readyForDestroy)
            {
                barWidget.gameObject.SetActive(false);
                barBgWidget.gameObject.SetActive(false);
                DoAnimation();
            }
        }
    }

    void DoAnimation()
    {
        // Update calls DoAnimation every frame once the bar is full, so this flag makes it run
        // once per cycle.
        if (animationStarted) { return; }

        animationStarted = true;
        Singleton<cHubHUD>.Instance.IsQuestAttemptIsoAnimationInProgress = true;
        Singleton<cHubHUD>.Instance.BlockHubMap(false);
        DoStatBounce(animSprite1, animLabel1, animSprite1LocalPosition, value1, false, "GOLD_DROP_ANIMATION");
        // Only the experience bounce passes doDestroy, so the coin sound, the chest check and the
        // cleanup each happen once.
        DoStatBounce(animSprite2, animLabel2, animSprite2LocalPosition, value2, true, "EXP_DROP_ANIMATION", true);
    }

    void DoStatBounce(UISprite sprite, UILabel label, Vector3 spritePosition, string labelValue, bool doDestroy, string animationType, bool leftSide = false)
    {
        sprite.gameObject.SetActive(true);
        label.text = "+" + labelValue;

        Sequence temporarySequence = DOTween.Sequence();

        temporarySequence.Append(sprite.transform.DOLocalMoveY(spritePosition.y + 50f, 0.25f).SetEase(Ease.OutExpo));
        if (doDestroy) { temporarySequence.InsertCallback(0f, Singleton<cAudioUtilities>.Instance.PlaySfxCoins); }

        temporarySequence.Append(sprite.transform.DOLocalMoveY(spritePosition.y - 20f, 0.5f).SetEase(Ease.OutBounce));
        if (doDestroy) { temporarySequence.AppendCallback(CheckAndDropChestIfNeeded); }

        temporarySequence.AppendInterval(1f);
        temporarySequence.Append(sprite.transform.DOLocalMoveY(spritePosition.y + 100f, 2f));
        temporarySequence.Join(DOTween.ToAlpha(()=> sprite.color, x => sprite.color = x, 0f, 1f));
        if (doDestroy) { temporarySequence.AppendCallback(() => DestroyAnimation()); }

        temporarySequence.Play();
        // The id lets KillAnimation stop this sequence by its string name.
        temporarySequence.id = animationType;

        // The two sprites drift 35 units in opposite directions while they bounce.
        float sideValue = leftSide ? -35f : 35f;

        Sequence sideSequence = DOTween.Sequence();
        sideSequence.Append(sprite.transform.DOLocalMoveX(spritePosition.x + sideValue, 0.75f));
        sideSequence.Play();
    }

    void CheckAndDropChestIfNeeded()
    {
        Singleton<cHubMapPanel>.Instance.CheckAndDropChestIfNeeded();
    }

    public void DestroyAnimation(bool shouldPerformQuest = false)
    {
        // Any running bounces are stopped first, so they cannot move the sprites during the fade.
        KillAnimation("GOLD_DROP_ANIMATION");
        KillAnimation("EXP_DROP_ANIMATION");

        Sequence destroySequence = DOTween.Sequence();
        destroySequence.Append(DOTween.ToAlpha(() => animSprite1.color, x => animSprite1.color = x, 0f, 0.25f))
        .Join(DOTween.ToAlpha(() => animSprite2.color, x => animSprite2.color = x, 0f, 0.25f))
        .AppendCallback(ResetAnimationItems);
        
        destroySequence.Play();

        // The next quest attempt is started only after the fade and reset have finished.
        if (shouldPerformQuest) { destroySequence.OnComplete(() => Singleton<cHubHUD>.Instance.CheckConditionsAndPerformQuest()); }
    }

    void ResetAnimationItems()
    {
        NGUITools.SetActive(animSprite1.gameObject, false);
        NGUITools.SetActive(animSprite2.gameObject, false);

        fillBar = barWidget.gameObject.GetComponent<UISprite>();
        fillBar.fillAmount = 0;
        barWidget.gameObject.SetActive(true);
        barBgWidget.gameObject.SetActive(true);

        animSprite1.alpha = 1f;
        animSprite1.transform.localPosition = animSprite1LocalPosition;
        animSprite2.alpha = 1f;
        animSprite2.transform.localPosition = animSprite2LocalPosition;

        NGUITools.SetActive(this.gameObject, false);

        animationStarted = false;
        // Clearing readyForDestroy and elapsedTime lets the next activation fill the bar from
        // zero, using the learned averageTime.
        readyForDestroy = false;
        Singleton<cHubMapPanel>.Instance.IsProgressBarAnimationInProgress = false;
        Singleton<cHubHUD>.Instance.IsQuestAttemptIsoAnimationInProgress = false;

        elapsedTime = 0f;
    }

    void KillAnimation(string tweenID)
    {
        DOTween.Kill(tweenID);
    }

    public void SetRewardsValue(string gold, string exp)
    {
        value1 = gold;
        value2 = exp;
    }
}
