/*
 * Shows the currently enabled item pack as a full-screen panel. Open loads the panel prefab,
 * pushes it onto the view stack, attaches it to the HUD camera and hands off to Init, which fills
 * the price, localized labels, reward cards and timer and then slides the panel in. Reward cards
 * use fixed slots: slot 0 holds gems, slot 1 the hero, and slots 2 and up the pack's items, placed
 * from a position table keyed on the total card count. Close reverses the fade and slide and then
 * unloads the panel, returning to the screen position AnimateScreen recorded. Open must run before
 * UpdateTimer or Close, since both read the panel and pack it sets.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class cItemPackView : Singleton<cItemPackView>
{
    /// <summary>
    /// Component on the instantiated panel, holding every label, card and container this class
    /// fills.
    /// </summary>
    public rItemPack itemPackPanelRef;
    public GameObject itemPackView;

    /// <summary>
    /// Pack captured when Open runs; all later methods read this snapshot rather than the game
    /// data.
    /// </summary>
    private mItemPack itemPack;

    /// <summary>
    /// Local x of the screen container before the slide-in, so Close can slide it back to the same
    /// place.
    /// </summary>
    private float screenInitialPosition;

    public void Open()
    {
        itemPack = Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack;
        GameObject original = Resources.Load("ItemPackPanel") as GameObject;
        itemPackView = UnityEngine.Object.Instantiate(original) as GameObject;
        // The back callback given to the view stack is cItemPack's Close, not this class's Close.
        Singleton<cViewStack>.Instance.PushView(itemPackView, new Action(Singleton<cItemPack>.Instance.Close), ViewScreen.FullScreenBlurr);
        
        // Reparenting keeps the world transform, so local position and scale are reset to sit the
        // panel at the camera's origin.
        itemPackView.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        itemPackView.transform.localPosition = Vector3.zero;
        itemPackView.transform.localScale = Vector3.one;

        itemPackPanelRef = itemPackView.GetComponent<rItemPack>();
        Init();
    }

    private void Init()
    {
        // Fills the price first, then the other labels and cards, then the timer; the slide-in
        // animation starts last, once everything is filled.
        itemPackPanelRef.itemPackPriceLabel.text = Singleton<cInappHelper>.Instance.GetLocalisedItemPrice(itemPack);
        LocaliseAllLabels();
        LoadPackItems();
        UpdateTimer();
        AnimateScreen();
    }

    private void LocaliseAllLabels()
    {
        itemPackPanelRef.limitedLabel.text = Singleton<cLocale>.Instance.GetString("KEY_LIMITED") + "!";
        Singleton<cLocale>.Instance.SetLabelString("KEY_ITEM_PACK", itemPackPanelRef.itemPackLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ITEM_PACK", itemPackPanelRef.itemPackLabelWithLightShadow);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ITEM_PACK", itemPackPanelRef.itemPackLabelWithDarkShadow);
        itemPackPanelRef.itemPackTypeLabel.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(itemPack.LocalizedItemPackNameDictionary, itemPack.Name).ToUpper();
        itemPackPanelRef.itemPackTypeLabelWithLightShadow.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(itemPack.LocalizedItemPackNameDictionary, itemPack.Name).ToUpper();
        itemPackPanelRef.itemPackTypeLabelWithDarkShadow.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(itemPack.LocalizedItemPackNameDictionary, itemPack.Name).ToUpper();
    }

    private void LoadPackItems()
    {        
        // The key counts every card: the items plus the gem and hero cards. For example, 3 reward
        // items look up key 5 and expect 5 positions. itemRewardList must have at least that many
        // entries.
        Vector3[] positionArray = GenericHelper.GetValue<int, Vector3[]>(kLiveOps.ITEM_POSTIONING_DICTIONARY, itemPack.RewardItemArray.Count + 2);
        
        Vector3 gemCardPosition = positionArray[0];
        rItemPackReward itemCardReferences = itemPackPanelRef.itemRewardList[0];
        NGUITools.SetActive(itemCardReferences.itemCard.gameObject, true);
        itemCardReferences.itemCard.transform.localPosition = gemCardPosition;

        NGUITools.SetActive(itemCardReferences.amountPlaceholder.gameObject ,true);
        itemCardReferences.amountLabel.text = itemPack.RewardGems.ToString();
        Singleton<cLocale>.Instance.SetLabelString("KEY_GEMS", itemCardReferences.itemNameLabel );
        itemCardReferences.itemImage.mainTexture = Resources.Load("gemBag") as Texture;

        LoadHero(positionArray[1]);
        // Each loop index is both the card slot and, offset by 2, the item index. Slot 2 shows
        // RewardItemArray[0].
        for (int count = 2; count < positionArray.Length; count++)
        {
            LoadItem(positionArray[count], count);
        }
    }

    private void AnimateScreen()
    {
        // Recorded before any tween moves the container, so this is the off-screen start position.
        screenInitialPosition = itemPackPanelRef.itemPackScreenContainer.transform.localPosition.x;
        Singleton<cAudioUtilities>.Instance.PlayBgmItemPack();
        Sequence s = DOTween.Sequence();
        // The background fades to full alpha over 0.5s. Then the sound plays and the container
        // slides to x 0 over 0.5s with an overshooting ease.
        s.Append(DOTween.ToAlpha(() => itemPackPanelRef.background.color, x => itemPackPanelRef.background.color = x, 1f, 0.5f));
        s.AppendCallback(PlaySlideInSound);
        s.Append(itemPackPanelRef.itemPackScreenContainer.transform.DOLocalMoveX(0f, 0.5f).SetEase(Ease.OutBack));
        s.Play();
    }

    private void PlaySlideInSound()
    {
        Singleton<cAudioUtilities>.Instance.PlaySfxSummonSlideIn();
    }

    private void LoadHero(Vector3 heroCardPosition)
    {
        rItemPackReward itemCardReferences = itemPackPanelRef.itemRewardList[1];
        NGUITools.SetActive(itemCardReferences.itemCard.gameObject, true);
        itemCardReferences.itemCard.transform.localPosition = heroCardPosition;
        itemCardReferences.itemNameLabel.text = itemPack.RewardedHero.GetHeroName();
        // Grade is used 1-based: grade 1 picks BASE_COLORS[0].
        itemCardReferences.heroCardBorder.color = kAltarOfHeroes.BASE_COLORS[itemPack.RewardedHero.Grade - 1];

        NGUITools.SetActive(itemCardReferences.attackPlaceholder.gameObject, true);
        NGUITools.SetActive(itemCardReferences.defensePlaceholder.gameObject, true);
        itemCardReferences.attackLabel.text = itemPack.RewardedHero.BaseAttack.ToString();
        itemCardReferences.defenseLabel.text = itemPack.RewardedHero.BaseDefense.ToString();
        itemCardReferences.itemImage.mainTexture = itemPack.RewardedHero.GetImage();
    }

    private void LoadItem(Vector3 itemPosition, int count)
    {
        rItemPackReward itemCardReferences = itemPackPanelRef.itemRewardList[count];
        mIsoObjectExt isoObjectExt = itemPack.RewardItemArray[count - 2];
        NGUITools.SetActive(itemCardReferences.itemCard.gameObject, true);
        itemCardReferences.itemCard.transform.localPosition = itemPosition;
        itemCardReferences.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoObjectExt, itemCardReferences.itemImage);
        // Multiplies rather than assigns the fit-to-80x80 factor, so the scale builds on whatever
        // the card already has. Each Open makes a fresh panel, so this runs once per card.
        itemCardReferences.itemImage.transform.localScale *= GenericHelper.GetImageScale(80f, 80f,itemCardReferences.itemImage.width, itemCardReferences.itemImage.height, true);
        itemCardReferences.itemNameLabel.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(isoObjectExt.MultiLingualItemName, isoObjectExt.ItemName);

        //Dont Display Item Count,Attack/Defense for Scrolls
        if (isoObjectExt.ItemType == kServer.TYPE_BOOSTS)
        {
            NGUITools.SetActive(itemCardReferences.itemCountLabel.gameObject, false);
            NGUITools.SetActive(itemCardReferences.attackPlaceholder.gameObject, false);
            NGUITools.SetActive(itemCardReferences.defensePlaceholder.gameObject, false);
            // For boosts the owned count goes in the amount placeholder, in place of the count
            // label.
            NGUITools.SetActive(itemCardReferences.amountPlaceholder.gameObject, true);
            itemCardReferences.amountLabel.text = isoObjectExt.OwnedCount.ToString();
        }
        else
        {
            NGUITools.SetActive(itemCardReferences.itemCountLabel.gameObject, true);
            NGUITools.SetActive(itemCardReferences.attackPlaceholder.gameObject, true);
            NGUITools.SetActive(itemCardReferences.defensePlaceholder.gameObject, true);
            NGUITools.SetActive(itemCardReferences.amountPlaceholder.gameObject, false);
            // The owned count gets an "x" prefix, so 3 shows as "x3".
            itemCardReferences.itemCountLabel.text = "x" + isoObjectExt.OwnedCount.ToString();
            itemCardReferences.attackLabel.text = isoObjectExt.Attack.ToString();
            itemCardReferences.defenseLabel.text = isoObjectExt.Defense.ToString();
        }
    }

    public void UpdateTimer()
    {
        itemPackPanelRef.itemPackTimerLabel.text = GenericHelper.GetFormatedTime(itemPack.RemainingTime);
        // At 10 seconds or less the label turns red and plays one 0.5s pulse, scaling up to 1.07
        // and back. Each call in that range starts another pulse, and this method never sets the
        // colour back.
        if (itemPack.RemainingTime <= 10f)
        {
            itemPackPanelRef.itemPackTimerLabel.color = Color.red;
            Sequence s = DOTween.Sequence();
            s.Append(itemPackPanelRef.itemPackTimerLabel.transform.DOScale(new Vector3(1.07f, 1.07f, 1.07f), 0.25f).SetEase(Ease.OutSine));
            s.Append(itemPackPanelRef.itemPackTimerLabel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f).SetEase(Ease.OutSine));
            s.Play();
        }
    }

    public void Close()
    {
        Sequence s = DOTween.Sequence();
        // Reuses the slide-in sound for the slide-out.
        s.AppendCallback(PlaySlideInSound);
        s.Append(itemPackPanelRef.itemPackScreenContainer.transform.DOLocalMoveX(screenInitialPosition, 0.5f).SetEase(Ease.InBack));
        // Join makes the fade run at the same time as the slide, so both finish after 0.5s, before
        // UnloadScreen runs.
        s.Join(DOTween.ToAlpha(() => itemPackPanelRef.background.color, x => itemPackPanelRef.background.color = x, 0f, 0.5f));
        s.AppendCallback(UnloadScreen);
        s.Play();
    }

    private void UnloadScreen()
    {
        Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
        Singleton<cViewStack>.Instance.PopView(itemPackView);
        // The reference is cleared after the pop, so the destroy goes through the panel
        // component's GameObject, which is the same instantiated object.
        itemPackView = null;
        UnityEngine.Object.Destroy(itemPackPanelRef.gameObject);
    }
}
