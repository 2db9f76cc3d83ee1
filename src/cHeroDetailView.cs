/*
 * Shows an animated detail popup for one hero. Open instantiates the popup from Resources,
 * registers it on the view stack together with PackupDetails, parents it to the HUD camera and
 * starts it at the caller's position and scale. Init fills in labels, colors and stats, then grows
 * the popup to full size at the center and slides the card and paper apart. PackupDetails plays
 * this in reverse and ends with Close, which destroys the popup and pops it from the view stack.
 * The shared fields track only one popup at a time.
 */
using DG.Tweening;

public class cHeroDetailView : Singleton<cHeroDetailView>
{	
	private rHeroDetailView heroDetailViewRef;
    private UnityEngine.GameObject heroDetailView;
	private mHero hero;
	/// <summary>
	/// Kept from Open so PackupDetails can shrink the popup and move it back to where it came from;
	/// Open's default arguments make both zero.
	/// </summary>
	private UnityEngine.Vector3 startingPosition = UnityEngine.Vector3.zero;
	private UnityEngine.Vector3 scalingValue = UnityEngine.Vector3.zero;

	protected cHeroDetailView() {}
	
	public void Open(mHero heroTapped, UnityEngine.Vector3 startPosition = new UnityEngine.Vector3(), UnityEngine.Vector3 scaleValue = new UnityEngine.Vector3())
	{
		startingPosition = startPosition;
		scalingValue = scaleValue;
		// A null hero leaves the position and scale stored but creates nothing.
		if(heroTapped != null)
		{
			heroDetailView = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("HeroDetailViewPanel"))as UnityEngine.GameObject;
			
			cViewStack.Instance.PushView(heroDetailView, PackupDetails, ViewScreen.Dialog);
			
			heroDetailView.transform.parent =  cHUD.Instance.hudRefs.camera.transform;
			heroDetailView.transform.localPosition = startPosition;
			heroDetailView.transform.localScale = UnityEngine.Vector3.one;
			
			heroDetailViewRef = heroDetailView.GetComponent<rHeroDetailView>();
			// The container starts at the caller's scale, and Init tweens it up to one.
			heroDetailViewRef.popupItemContainer.transform.localScale = scalingValue;
			
			// Kept disabled until the opening sequence ends, so a close tap cannot start
			// PackupDetails while the popup is still animating in.
			heroDetailViewRef.closeButton.isEnabled = false;
			
			hero = heroTapped;
			Init();
		}
	}
	
	public void Init()
	{
		// Both backgrounds start transparent and fade in only after the popup reaches full size.
		heroDetailViewRef.background1.alpha = 0;
		heroDetailViewRef.background2.alpha = 0;

		LocalizeAllLabels();
		
		SetColors();
		
		FillUpHeroData();
		
		// animate in
		DG.Tweening.Sequence seq = DG.Tweening.DOTween.Sequence();
		// Scaling to one and moving to local zero run together for 0.4 seconds; the background
		// fade and card slide start only when both have finished.
		seq.Append(heroDetailViewRef.popupItemContainer.transform.DOScale(UnityEngine.Vector3.one, 0.4f).SetEase(DG.Tweening.Ease.OutCubic))
		   .Join(heroDetailView.transform.DOLocalMove(UnityEngine.Vector3.zero, 0.4f).SetEase(DG.Tweening.Ease.OutCubic))
		   .AppendCallback(this.FadeInBackgroundAndOpenHeroDetails)
		   .Play();
	}

	private void FadeInBackgroundAndOpenHeroDetails()
	{
		DG.Tweening.Sequence seq = DG.Tweening.DOTween.Sequence();
		
		// After a 0.25 second pause the two backgrounds fade to full alpha over 0.5 seconds while
		// the card frame slides to x -157 and the paper to x 228. The sound is inserted at time
		// zero, and the close button is enabled once everything has played.
		seq.AppendInterval(0.25f)
			.Append( DG.Tweening.DOTween.ToAlpha(() => heroDetailViewRef.background1.color, x => heroDetailViewRef.background1.color = x, 1, 0.5f) )
			.Join( DG.Tweening.DOTween.ToAlpha(() => heroDetailViewRef.background2.color, x => heroDetailViewRef.background2.color = x, 1, 0.5f) )
			
			.InsertCallback(0, Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen)
			.Join(heroDetailViewRef.heroCardFrame.transform.DOLocalMoveX( -157.0f, 0.25f).SetEase( DG.Tweening.Ease.OutCirc ))
			.Join(heroDetailViewRef.paperBackground.transform.DOLocalMoveX( 228.0f, 0.25f).SetEase( DG.Tweening.Ease.OutCirc ))
			.AppendCallback(() => this.EnableCloseButton(true))
			.Play();
	}
	
	private void EnableCloseButton(bool state)
	{
		heroDetailViewRef.closeButton.isEnabled = state;
	}
	
	/// <summary>
	/// Reverses the card slide and the background fade in the same way as the first half of
	/// PackupDetails, but neither shrinks the popup nor calls Close.
	/// </summary>
	private void FadeOutBackgroundAndCloseHeroDetails()
	{
		DG.Tweening.Sequence seq = DG.Tweening.DOTween.Sequence();
		
		seq.Append(heroDetailViewRef.heroCardFrame.transform.DOLocalMoveX(0.0f, 0.25f).SetEase(DG.Tweening.Ease.InCubic))
			.Join(heroDetailViewRef.paperBackground.transform.DOLocalMoveX(0.0f, 0.25f).SetEase( DG.Tweening.Ease.InCubic ))
			.InsertCallback(0, Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen)
			.Join( DG.Tweening.DOTween.ToAlpha(() => heroDetailViewRef.background1.color, x => heroDetailViewRef.background1.color = x, 0, 0.5f) )
			.Join( DG.Tweening.DOTween.ToAlpha(() => heroDetailViewRef.background2.color, x => heroDetailViewRef.background2.color = x, 0, 0.5f) )
			.Play();
	}
	
	private void SetColors()
	{
		// The color tables are indexed by Grade minus one, so Grade 3 uses entry 2; the grade must
		// be at least 1 and within the length of each table.
		heroDetailViewRef.paperBackground.color = kAltarOfHeroes.GLOW_COLORS[(hero.Grade - 1)];
		heroDetailViewRef.paperBackgroundBase.color = kAltarOfHeroes.BASE_COLORS[(hero.Grade - 1)];
		heroDetailViewRef.heroCardFrame.color = kAltarOfHeroes.BASE_COLORS[(hero.Grade - 1)];
		heroDetailViewRef.championTypeSlotBackground.color = kAltarOfHeroes.BASE_COLORS[(hero.Grade - 1)];
		heroDetailViewRef.maxEnhancedSeal.color = kAltarOfHeroes.GLOW_COLORS[(hero.Grade - 1)];
	}
	
	private void LocalizeAllLabels()
	{
		heroDetailViewRef.evoGradeTextLabel.text = cLocale.Instance.GetString("KEY_EVO_GRADE") + ":";
		heroDetailViewRef.skillTextLabel.text = cLocale.Instance.GetString("KEY_SKILL") + ":";
		cLocale.Instance.SetLabelString("KEY_STORY", heroDetailViewRef.storyTextLabel);
		cLocale.Instance.SetLabelString("KEY_MASTERY", heroDetailViewRef.masteryTextLabel);
	}
	
	private void FillUpHeroData()
	{
		heroDetailViewRef.heroNameLabel.text = hero.GetModifiedHeroName();
		heroDetailViewRef.attackLabel.text = hero.Attack.ToString();
		heroDetailViewRef.defenseLabel.text = hero.Defense.ToString();
		
		if(hero.IsChampion)
		{
			NGUITools.SetActive(heroDetailViewRef.championTypeStamp.gameObject, true);
			heroDetailViewRef.championTypeLabel.text = hero.GetChampionName();
		}
		
		// A level of 0 hides the level bubble, the progress bar and the max seal altogether.
		if(hero.Level != 0)
		{
			// SUMMON-371 feature
			if(hero.Level != hero.GetMaxLevel())
			{
				// Progress is measured within the current level. For level 3, with caps of 300 at
				// level 2 and 700 at level 3 and Exp of 450, the max is 400 and the current value
				// is 150, so the bar fills to 0.375 and the label reads "150/400".
				int CAPMaxValue = 0;
				int CAPCurrentValue = 0;
				
				if(hero.Level != 1)
				{
					CAPMaxValue = hero.GetExpCap(hero.Level.ToString()) - hero.GetExpCap((hero.Level - 1).ToString());
					CAPCurrentValue = hero.Exp - hero.GetExpCap((hero.Level - 1).ToString());
				}
				else
				{
					// Level 1 has no lower cap, so the raw cap and the raw Exp are used.
					CAPMaxValue = hero.GetExpCap(hero.Level.ToString());
					CAPCurrentValue = hero.Exp;
				}
				
				NGUITools.SetActive(heroDetailViewRef.progressBarPlaceholder.gameObject, true);
				NGUITools.SetActive(heroDetailViewRef.maxEnhancedSeal.gameObject, false);
				
				// Casting the divisor to float makes this a float division, so the fill is not
				// truncated to zero.
				heroDetailViewRef.progressBar.fillAmount = (float)(CAPCurrentValue / (float)CAPMaxValue );
				heroDetailViewRef.expLabel.text = CAPCurrentValue.ToString() + "/" + CAPMaxValue.ToString();
			}
			// SUMMON-371 feature
			else
			{
				// At max level the progress bar is replaced by the localized max-enhanced seal.
				NGUITools.SetActive(heroDetailViewRef.progressBarPlaceholder.gameObject, false);
				NGUITools.SetActive(heroDetailViewRef.maxEnhancedSeal.gameObject, true);
				
				cLocale.Instance.SetLabelString("KEY_MAX_ENHANCED",heroDetailViewRef.maxEnhancedLabel);
			}
			
			heroDetailViewRef.levelLabel.text = hero.Level.ToString();
		}
		else
		{
			NGUITools.SetActive(heroDetailViewRef.progressBarPlaceholder.gameObject, false);
			NGUITools.SetActive(heroDetailViewRef.maxEnhancedSeal.gameObject, false);
			NGUITools.SetActive(heroDetailViewRef.levelBubble.gameObject, false);
		}
		
		heroDetailViewRef.rarityTypeLabel.text = hero.GetGradeName();
		heroDetailViewRef.evoGradeLabel.text = hero.GetHeroEvoGradeName();
		heroDetailViewRef.orderLabel.text = hero.GetOrderName();
		heroDetailViewRef.skillLabel.text = hero.GetHeroSkillName();
		heroDetailViewRef.skillDescriptionLabel.text = hero.GetHeroSkillDescription();
		heroDetailViewRef.heroDescriptionLabel.text = hero.GetHeroDescription();
		
		// Heroes without a skill have both mastery labels hidden.
		if(hero.Skill == null)
		{
			NGUITools.SetActive(heroDetailViewRef.masteryLabel.gameObject, false);
			NGUITools.SetActive(heroDetailViewRef.masteryTextLabel.gameObject, false);
		}
		
		heroDetailViewRef.masteryLabel.text = hero.Mastery.ToString() + "/" + hero.GetMasteryCap();
		
		// Order is one-based here, so Order 1 shows the first icon.
		NGUITools.SetActive(heroDetailViewRef.orderIconList[(hero.Order - 1)].gameObject, true);
		
		heroDetailViewRef.heroImage.mainTexture = hero.GetImageNameAccToEvolution();
		
		LoadEvolutionStars();
	}
	
	private void LoadEvolutionStars()
	{
		// Activates the first Evolution stars in the list, so the list needs at least that many
		// entries.
		for(int i = 0; i < hero.Evolution; i++)
		{
			NGUITools.SetActive(heroDetailViewRef.evolutionStarList[i].gameObject, true);
		}
	}
	
	public void PackupDetails()
	{
		DG.Tweening.Sequence seq = DG.Tweening.DOTween.Sequence();
		
		// The close button is disabled first so repeated taps cannot restart the sequence. The
		// card and paper slide back and the backgrounds fade out; then the popup shrinks to
		// scalingValue over 0.38 seconds and returns to startingPosition over 0.4 seconds before
		// Close runs.
		seq.AppendCallback( () => this.EnableCloseButton(false) )
           .Append(heroDetailViewRef.heroCardFrame.transform.DOLocalMoveX(0.0f, 0.25f).SetEase(DG.Tweening.Ease.InCubic))
           .Join(heroDetailViewRef.paperBackground.transform.DOLocalMoveX(0.0f, 0.25f).SetEase( DG.Tweening.Ease.InCubic ))
           .InsertCallback(0, Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen)
           .Join( DG.Tweening.DOTween.ToAlpha(() => heroDetailViewRef.background1.color, x => heroDetailViewRef.background1.color = x, 0, 0.5f) )
           .Join( DG.Tweening.DOTween.ToAlpha(() => heroDetailViewRef.background2.color, x => heroDetailViewRef.background2.color = x, 0, 0.5f) )
           .AppendCallback(Singleton<cAudioUtilities>.Instance.PlaySfxSummonSlideIn)
		   .Append(heroDetailViewRef.popupItemContainer.transform.DOScale(scalingValue, 0.38f).SetEase(DG.Tweening.Ease.InCubic))
		   .Join(heroDetailView.transform.DOLocalMove(startingPosition, 0.4f).SetEase(DG.Tweening.Ease.InCubic))
		   .AppendCallback(this.Close)
		   .Play();
	}
	
	private void FadeAnimation()
	{
		
	}
	
	public void Close()
	{
		// The null check makes a second Close do nothing once the popup has been destroyed.
		if(heroDetailViewRef != null)
		{
			UnityEngine.Object.Destroy(heroDetailViewRef.gameObject);
			
			cViewStack.Instance.PopView(heroDetailView);
			
			// Clearing both references marks that no popup is open.
			heroDetailView = null;
			heroDetailViewRef = null;
		}
	}	
}
