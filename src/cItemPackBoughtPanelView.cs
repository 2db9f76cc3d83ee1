/*
 * Shows a dialog after a purchase that presents gold, gems, heroes and items one after another,
 * each with a scale-in, a punch and a spinning glow. Open stores the rewards, builds the panel
 * from a prefab under the HUD camera, pushes it on the view stack and calls ScaleDialog.
 * ScaleDialog starts a chain: ShowRewardGold, ShowRewardGem, ShowRewardedHero, CheckForReward and
 * ShowRewardItem, each moving on when its reward is empty. Heroes and items are stepped through by
 * rewardHeroNumber and rewardItemNumber, which advance only when an animation ends and its close
 * button is enabled again. Close removes the panel and runs the callback given to Open.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// The class is a singleton, so its fields are shared and persist from one Open call to the next.
/// </summary>
public class cItemPackBoughtPanelView : Singleton<cItemPackBoughtPanelView> {

		/// <summary>
		/// Set in Open and set to null in Close, so null means no panel is open.
		/// </summary>
		private rItemPackBoughtPanel itemPackBoughtPanelRef;	
		private int rewardedGems;
		private int rewardedGold;
		/// <summary>
		/// Index into rewardedItemList of the item to show next. Open resets it to 0 and
		/// EnableButtonUpdateRewardItemNumber advances it.
		/// </summary>
		private int rewardItemNumber;
		/// <summary>
		/// Index into rewardedHeroList of the hero to show next. Open resets it to 0 and
		/// EnableButtonUpdateRewardHeroNumber advances it.
		/// </summary>
		private int rewardHeroNumber;
		private List<mHero> rewardedHeroList;
		private GameObject itemPackBoughtPanelView;
		/// <summary>
		/// The reward steps set these two fields. The next step hides this container and disables
		/// this button before it switches to its own.
		/// </summary>
		private GameObject currentItemContainer;
		private UIButton currentButton;
		private List<mIsoObjectExt> rewardedItemList;
		public delegate void CallBackDelegate();
		/// <summary>
		/// Runs at the end of Close. It may be null.
		/// </summary>
		CallBackDelegate Callback;

	/// <summary>
	/// Must run before any other method here, because every step reads itemPackBoughtPanelRef,
	/// which only Open assigns.
	/// </summary>
	public void Open (int rewardGold,int rewardGems, List<mHero> rewardHeroList, List<mIsoObjectExt> rewardItems,CallBackDelegate callback = null) {
			Callback = callback;
			this.rewardedGems = rewardGems;
			this.rewardedHeroList = rewardHeroList;
			this.rewardedGold = rewardGold;
			this.rewardedItemList = rewardItems;
			this.rewardItemNumber = 0;
			this.rewardHeroNumber = 0;
			
			itemPackBoughtPanelView = Instantiate(Resources.Load("ItemPackBoughtPanel")) as GameObject;
	 		// Setting transform.parent keeps the world transform, so the local position and scale
	 		// are reset to sit the panel at the camera origin at its prefab size.
	 		itemPackBoughtPanelView.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
    		itemPackBoughtPanelView.transform.localPosition = Vector3.zero;
    		itemPackBoughtPanelView.transform.localScale = Vector3.one;

			itemPackBoughtPanelRef = itemPackBoughtPanelView.GetComponent<rItemPackBoughtPanel>();
			// Registers Close as the handler for this view, so the view stack can close the dialog
			// as well.
			Singleton<cViewStack>.Instance.PushView(itemPackBoughtPanelView, Close, ViewScreen.Dialog);

			// All three close buttons start disabled, so none can be pressed before the first
			// reward animation finishes.
			itemPackBoughtPanelRef.rewardGemCloseButton.isEnabled = false;
			itemPackBoughtPanelRef.rewardHeroCloseButton.isEnabled = false;
			itemPackBoughtPanelRef.rewardItemCloseButton.isEnabled = false;
			
			ScaleDialog();
	}


		/// <summary>
		/// The background starts transparent and the glow at zero scale, so the dialog sequence in
		/// ShowRewardGold can fade the background and grow the glow into view.
		/// </summary>
		private void ScaleDialog() {
				itemPackBoughtPanelRef.background.alpha = 0;
				itemPackBoughtPanelRef.glow.transform.localScale = Vector3.zero;

				NGUITools.SetActive(itemPackBoughtPanelRef.background.gameObject,true);
				NGUITools.SetActive(itemPackBoughtPanelRef.glow.gameObject,true);

				Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletion();

				// Show Rewards
				ShowRewardGold();
		}

		/// <summary>
		/// With gold of zero or less, control passes straight to ShowRewardGem. Otherwise the gold
		/// reward is shown in the gem container.
		/// </summary>
		private void ShowRewardGold() {
			
			if(rewardedGold <= 0){
				ShowRewardGem();
			} else {
			
			// Setup
			this.currentItemContainer = itemPackBoughtPanelRef.rewardGemItemContainer.gameObject;
			// Gold reuses the gem container and gem close button, with the gold texture and label
			// swapped in.
			this.currentButton = itemPackBoughtPanelRef.rewardGemCloseButton;
			itemPackBoughtPanelRef.rewardGemItemContainer.transform.localScale = Vector3.zero;
			NGUITools.SetActive(itemPackBoughtPanelRef.rewardGemItemContainer.gameObject,true);
			NGUITools.SetActive(itemPackBoughtPanelRef.rewardGemItemContainer.amountPlaceholder.gameObject,true);
			
			itemPackBoughtPanelRef.rewardGemItemContainer.amountLabel.text =  rewardedGold.ToString();
			Singleton<cLocale>.Instance.SetLabelString("KEY_GOLD", itemPackBoughtPanelRef.rewardGemItemContainer.itemNameLabel);
			itemPackBoughtPanelRef.rewardGemItemContainer.itemImage.mainTexture = Resources.Load("goldBag") as Texture;
			
			// Play SFX
			Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletionRewardGem();	
			
			// Animation
			var sequence = DOTween.Sequence();
			// The container scales from zero to full over 0.5s with InExpo easing, then punches by
			// (15,15) for 0.25s with vibrato 50. Its glow then starts spinning, and only after
			// that is the button enabled.
			sequence.Append(itemPackBoughtPanelRef.rewardGemItemContainer.transform.DOScale(Vector3.one, .5f).SetEase(Ease.InExpo))
					.Append(itemPackBoughtPanelRef.rewardGemItemContainer.transform.DOPunchPosition(new Vector3(15,15,0), 0.25f, 50, 1))
							.AppendCallback(() => {
									RotateGlow(this.itemPackBoughtPanelRef.rewardGemItemContainer.rewardGlow);
							})
					.AppendCallback(() => {
							EnableButton(currentButton, true);
					}).Play();
			}


			// With nothing to show, the chain above has already closed the panel.
			if(itemPackBoughtPanelRef == null) {
				return;
			}

			// Starts at the same time as the reward animation: the glow grows over 0.55s, then the
			// background alpha goes to 1 over 0.5s, then the glow spins.
			var dialogSquence = DOTween.Sequence();
			dialogSquence.Append(itemPackBoughtPanelRef.glow.transform.DOScale(Vector3.one, .55f))
						 .Append(DOTween.ToAlpha(()=> itemPackBoughtPanelRef.background.color,
			                                    x => itemPackBoughtPanelRef.background.color = x, 1, .5f))
						 .AppendCallback(() => {
							RotateGlow(itemPackBoughtPanelRef.glow);
						 }).Play();
		}

		/// <summary>
		/// With gems of zero or less, control passes on to ShowRewardedHero. Otherwise the gem
		/// amount, name and texture fill the gem container, which is animated the same way as gold.
		/// </summary>
		public void ShowRewardGem() {
			if(this.rewardedGems <= 0){
					ShowRewardedHero();
					return;
			}

			this.currentItemContainer = itemPackBoughtPanelRef.rewardGemItemContainer.gameObject;
			this.currentButton = itemPackBoughtPanelRef.rewardGemCloseButton;

			this.itemPackBoughtPanelRef.rewardGemItemContainer.transform.localScale = Vector3.zero;
			NGUITools.SetActive(this.itemPackBoughtPanelRef.rewardGemItemContainer.gameObject,true);
			NGUITools.SetActive(this.itemPackBoughtPanelRef.rewardGemItemContainer.amountPlaceholder.gameObject,true);


			this.itemPackBoughtPanelRef.rewardGemItemContainer.amountLabel.text =  this.rewardedGems.ToString();

			Singleton<cLocale>.Instance.SetLabelString("KEY_GEMS", this.itemPackBoughtPanelRef.rewardGemItemContainer.itemNameLabel);
			this.itemPackBoughtPanelRef.rewardGemItemContainer.itemImage.mainTexture = Resources.Load("gemBag") as Texture;
			Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletionRewardGem();	

			var sequence = DOTween.Sequence();
			sequence.Append(this.itemPackBoughtPanelRef.rewardGemItemContainer.transform.DOScale(Vector3.one, .5f).SetEase(Ease.InExpo))
					.Append(this.itemPackBoughtPanelRef.rewardGemItemContainer.transform.DOPunchPosition(new Vector3(15,15,0), 0.25f, 50, 1))
							.AppendCallback(() => {
									RotateGlow(this.itemPackBoughtPanelRef.rewardGemItemContainer.rewardGlow);
							})
					.AppendCallback(() => {
							EnableButton(currentButton, true);
					}).Play();

			// Make sure it will not reuse the reward
			this.rewardedGems = 0;
		}

		/// <summary>
		/// currentButton can be null before any reward step has set it, so a null button is
		/// ignored.
		/// </summary>
		private void EnableButton(UIButton button, bool state) {
			if(button != null) {
					button.isEnabled = state;
			}
		}

		/// <summary>
		/// Only checks that the list is non-empty; the index bounds check is done by
		/// CheckForHeroReward. With no heroes, control goes to CheckForReward, which moves on to
		/// items.
		/// </summary>
		public void ShowRewardedHero() {

			if(rewardedHeroList != null && rewardedHeroList.Count > 0)
			{
				// Reset Reward Item
				ResetRewardItem();
				// Disables the previous step's button before currentButton is switched to the hero
				// button.
				EnableButton(currentButton, false);

				this.currentItemContainer = this.itemPackBoughtPanelRef.rewardHeroItemContainer.gameObject;
				this.currentButton = this.itemPackBoughtPanelRef.rewardHeroCloseButton;
				// Set colors
				SetColors();

				// localize labels
				LocalizeAllLabels();

				UpdateHeroData();

				Singleton<cAudioUtilities>.Instance.PlaySfxQuestGetHero();

				itemPackBoughtPanelRef.rewardHeroItemContainer.transform.localScale = Vector3.zero;
				NGUITools.SetActive(itemPackBoughtPanelRef.rewardHeroItemContainer.gameObject,true);

				// Both halves of the hero card are recentred here, so the slide in
				// AnimateHeroReward starts from the middle each time.
				itemPackBoughtPanelRef.rewardHeroItemContainer.heroCardFrameContainer.transform.localPosition = Vector3.zero;
				itemPackBoughtPanelRef.rewardHeroItemContainer.paperBackgroundContainer.transform.localPosition = Vector3.zero;

				AnimateHeroReward();
				return;
			} 

			CheckForReward();
			return;
		
		}
		private void SetColors() {
			// Grade is 1-based. A hero of Grade 3 uses index 2 of the colour arrays.
			this.itemPackBoughtPanelRef.rewardHeroItemContainer.paperBackgroundContainer.color = kAltarOfHeroes.GLOW_COLORS[ this.rewardedHeroList[rewardHeroNumber].Grade - 1];
			this.itemPackBoughtPanelRef.rewardHeroItemContainer.paperBackgroundBase.color = kAltarOfHeroes.BASE_COLORS[this.rewardedHeroList[rewardHeroNumber].Grade - 1];
			this.itemPackBoughtPanelRef.rewardHeroItemContainer.heroCardFrameContainer.color = kAltarOfHeroes.BASE_COLORS[ this.rewardedHeroList[rewardHeroNumber].Grade - 1];
		}

		
		public void LocalizeAllLabels () {
				itemPackBoughtPanelRef.rewardHeroItemContainer.evoGradeTextLabel.text =  Singleton<cLocale>.Instance.GetString("KEY_EVO_GRADE") + ":";
				itemPackBoughtPanelRef.rewardHeroItemContainer.skillTextLabel.text =  Singleton<cLocale>.Instance.GetString("KEY_SKILL") + ":";
				Singleton<cLocale>.Instance.SetLabelString("KEY_STORY", itemPackBoughtPanelRef.rewardHeroItemContainer.storyTextLabel);
				Singleton<cLocale>.Instance.SetLabelString("KEY_MASTERY", itemPackBoughtPanelRef.rewardHeroItemContainer.masteryTextLabel);
		}

		/// <summary>
		/// Scale-in and punch as for gold, then the glow spins, then the card frame and paper
		/// background slide apart.
		/// </summary>
		private void AnimateHeroReward() {

			var sequence = DOTween.Sequence();
			sequence.Append(itemPackBoughtPanelRef.rewardHeroItemContainer.transform.DOScale(Vector3.one, .5f).SetEase(Ease.InExpo))
					.Append(itemPackBoughtPanelRef.rewardHeroItemContainer.transform.DOPunchPosition(new Vector3(15,15,0), 0.25f, 50, 1))
							.AppendCallback(() => {
									RotateGlow(this.itemPackBoughtPanelRef.rewardHeroItemContainer.rewardGlow);
							})
					.Append(this.itemPackBoughtPanelRef.rewardHeroItemContainer.heroCardFrameContainer.transform.DOLocalMoveX(-157,.25f, false).SetEase(Ease.OutCirc))
					.Join(this.itemPackBoughtPanelRef.rewardHeroItemContainer.paperBackgroundContainer.transform.DOLocalMoveX(228,.25f, false).SetEase(Ease.OutCirc))
					.AppendCallback(() => {
							EnableButton(currentButton, true);
					})
					.AppendCallback(EnableButtonUpdateRewardHeroNumber)
					.AppendInterval(3)
					.Play();
					

		}	

		/// <summary>
		/// Fills every hero label from the hero at rewardHeroNumber, then its order icon, image and
		/// evolution stars.
		/// </summary>
		private void UpdateHeroData() {
			mHero hero = this.rewardedHeroList[rewardHeroNumber];

			itemPackBoughtPanelRef.rewardHeroItemContainer.heroNameLabel.text = hero.GetModifiedHeroName();
			itemPackBoughtPanelRef.rewardHeroItemContainer.attackLabel.text = hero.Attack.ToString();
			itemPackBoughtPanelRef.rewardHeroItemContainer.defenseLabel.text = hero.Defense.ToString();
		
			// Level 0 leaves the level, experience and progress bar untouched.
			if(hero.Level != 0) {
				int expCap = 0;
				int currentExp = 0;
				if(hero.Level != 1) {
					// Shows progress within the current level. For example, with caps of 300 at
					// level 3 and 150 at level 2 and Exp of 200, the bar shows 50/150, a fill of
					// about 0.33.
					expCap = hero.GetExpCap(hero.Level.ToString()) - hero.GetExpCap((hero.Level - 1).ToString());
					currentExp = hero.Exp -  hero.GetExpCap((hero.Level - 1).ToString());
				} else {
					// At level 1 there is no lower cap to subtract, so the raw Exp is shown
					// against the level 1 cap.
					expCap = hero.GetExpCap(hero.Level.ToString());
					currentExp = hero.Exp;
				}
				NGUITools.SetActive(itemPackBoughtPanelRef.rewardHeroItemContainer.progressBarPlaceholder.gameObject,true);
				itemPackBoughtPanelRef.rewardHeroItemContainer.levelLabel.text = hero.Level.ToString();
				itemPackBoughtPanelRef.rewardHeroItemContainer.progressBar.fillAmount = (float)currentExp / (float)expCap;
				itemPackBoughtPanelRef.rewardHeroItemContainer.expLabel.text = currentExp.ToString() + "/" + expCap.ToString();

			}

			itemPackBoughtPanelRef.rewardHeroItemContainer.rarityTypeLabel.text = hero.GetGradeName();
					
			itemPackBoughtPanelRef.rewardHeroItemContainer.evoGradeLabel.text = hero.GetHeroEvoGradeName();
			itemPackBoughtPanelRef.rewardHeroItemContainer.orderLabel.text = hero.GetOrderName();
			itemPackBoughtPanelRef.rewardHeroItemContainer.skillLabel.text = hero.GetHeroSkillName();
			itemPackBoughtPanelRef.rewardHeroItemContainer.skillDescriptionLabel.text = hero.GetHeroSkillDescription();
			itemPackBoughtPanelRef.rewardHeroItemContainer.heroDescriptionLabel.text = hero.GetHeroDescription();
			
			// The mastery label and its caption are shown only when the hero has a skill, though
			// the mastery text is filled in either case.
			if(hero.Skill == null) {
				NGUITools.SetActive(this.itemPackBoughtPanelRef.rewardHeroItemContainer.masteryLabel.gameObject,false);
				NGUITools.SetActive(this.itemPackBoughtPanelRef.rewardHeroItemContainer.masteryTextLabel.gameObject, false);
			} else {
				NGUITools.SetActive(this.itemPackBoughtPanelRef.rewardHeroItemContainer.masteryLabel.gameObject,true);
				NGUITools.SetActive(this.itemPackBoughtPanelRef.rewardHeroItemContainer.masteryTextLabel.gameObject, true);
			}
			this.itemPackBoughtPanelRef.rewardHeroItemContainer.masteryLabel.text = this.rewardedHeroList[rewardHeroNumber].Mastery.ToString() + "/" + this.rewardedHeroList[rewardHeroNumber].GetMasteryCap();
						
			// Order is 1-based in the same way as Grade. Icons of an earlier hero are switched
			// off before the matching icon is switched on.
			foreach(var orderIcon in itemPackBoughtPanelRef.rewardHeroItemContainer.orderIconList) {
				NGUITools.SetActive(orderIcon.gameObject, false);
			}
			// A hero with Order 2 lights orderIconList[1].
			NGUITools.SetActive(itemPackBoughtPanelRef.rewardHeroItemContainer.orderIconList[hero.Order - 1].gameObject, true);

			itemPackBoughtPanelRef.rewardHeroItemContainer.heroImage.mainTexture = hero.GetImageNameAccToEvolution();	
			LoadEvolutionStars();
		}

		/// <summary>
		/// Turns on the first Evolution stars; for example, Evolution 2 lights stars 0 and 1.
		/// </summary>
		private void LoadEvolutionStars () {

			// Evolution must not exceed the number of stars in evolutionStarList. Stars of an
			// earlier hero are switched off first.
			foreach(var star in itemPackBoughtPanelRef.rewardHeroItemContainer.evolutionStarList) {
				NGUITools.SetActive(star.gameObject, false);
			}
			for(int i = 0; i < rewardedHeroList[rewardHeroNumber].Evolution; i++) {
				NGUITools.SetActive(itemPackBoughtPanelRef.rewardHeroItemContainer.evolutionStarList[i].gameObject, true);
			}
			
		}


		/// <summary>
		/// Hides whichever container the last step showed.
		/// </summary>
		private void ResetRewardItem () {
			NGUITools.SetActive(this.currentItemContainer, false);
		}

		/// <summary>
		/// Hides the current reward and disables its button, then shows the next item while
		/// rewardItemNumber is still in range. Once the items run out, or with no items at all, it
		/// closes the dialog.
		/// </summary>
		public void CheckForReward() {

			ResetRewardItem();
			
			EnableButton(currentButton, false);

			if(rewardedItemList != null && rewardItemNumber < rewardedItemList.Count) {
				ShowRewardItem();
				return;
			}

			Close();
		}

		/// <summary>
		/// Same pattern as CheckForReward, but for heroes. When the heroes run out, control falls
		/// through to ShowRewardItem.
		/// </summary>
		public void CheckForHeroReward() {
					

			ResetRewardItem();

			EnableButton(currentButton, false);

			if(rewardedHeroList != null && rewardHeroNumber < rewardedHeroList.Count) {

				
				ShowRewardedHero();
				return;
			}



			ShowRewardItem();
		}

		/// <summary>
		/// Shows the item at rewardItemNumber. An empty or null list closes the dialog instead.
		/// </summary>
		public void ShowRewardItem() {
			
			if(rewardedItemList != null && rewardedItemList.Count > 0 ){
				
				this.currentItemContainer = itemPackBoughtPanelRef.rewardItemContainer.gameObject;
				this.currentButton = itemPackBoughtPanelRef.rewardItemCloseButton;

				NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.gameObject,true);

				itemPackBoughtPanelRef.rewardItemContainer.transform.localScale = Vector3.zero;
				itemPackBoughtPanelRef.rewardItemContainer.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(rewardedItemList[rewardItemNumber], itemPackBoughtPanelRef.rewardItemContainer.itemImage);
				// Multiplies the image's current local scale by the factor
				// GenericHelper.GetImageScale returns for a 200 by 200 box and the texture's width
				// and height.
				itemPackBoughtPanelRef.rewardItemContainer.itemImage.transform.localScale *= GenericHelper.GetImageScale(200,200, itemPackBoughtPanelRef.rewardItemContainer.itemImage.width,itemPackBoughtPanelRef.rewardItemContainer.itemImage.height, true);
				itemPackBoughtPanelRef.rewardItemContainer.itemNameLabel.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(rewardedItemList[rewardItemNumber].MultiLingualItemName,rewardedItemList[rewardItemNumber].ItemName);

				// Boost items show only an amount. Every other type shows a count with an x prefix
				// plus attack and defense.
				if(rewardedItemList[rewardItemNumber].ItemType == kServer.TYPE_BOOSTS) {
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.itemCountLabel.gameObject,false);
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.attackPlaceholder.gameObject,false);
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.defensePlaceholder.gameObject,false);
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.amountPlaceholder.gameObject,true);
					itemPackBoughtPanelRef.rewardItemContainer.amountLabel.text = rewardedItemList[rewardItemNumber].OwnedCount.ToString();	
										
				} else {
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.itemCountLabel.gameObject,true);
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.attackPlaceholder.gameObject,true);
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.defensePlaceholder.gameObject,true);
					NGUITools.SetActive(itemPackBoughtPanelRef.rewardItemContainer.amountPlaceholder.gameObject,false);
					itemPackBoughtPanelRef.rewardItemContainer.itemCountLabel.text ="x" +  rewardedItemList[rewardItemNumber].OwnedCount.ToString();

					itemPackBoughtPanelRef.rewardItemContainer.attackLabel.text = rewardedItemList[rewardItemNumber].Attack.ToString();
					itemPackBoughtPanelRef.rewardItemContainer.defenseLabel.text = rewardedItemList[rewardItemNumber].Defense.ToString();

				}


				Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletionRewardItem();


		
				// Animation
				var sequence = DOTween.Sequence();
				sequence.Append(itemPackBoughtPanelRef.rewardItemContainer.transform.DOScale(Vector3.one, .5f).SetEase(Ease.InExpo))
						.Append(itemPackBoughtPanelRef.rewardItemContainer.transform.DOPunchPosition(new Vector3(15,15,0), 0.25f, 50, 1))
								.AppendCallback(() => {
										RotateGlow(this.itemPackBoughtPanelRef.rewardItemContainer.rewardGlow);
								})
						.AppendInterval(.5f)
						.AppendCallback(EnableButtonUpdateRewardItemNumber)
						.Play();
				
				return;
			}

			Close();

		}


		/// <summary>
		/// Enabling the button and advancing the index together means a press during the animation
		/// cannot happen, and a later check sees the next item.
		/// </summary>
		private void EnableButtonUpdateRewardItemNumber() {
			EnableButton(currentButton, true);
			rewardItemNumber++;
		}

		private void EnableButtonUpdateRewardHeroNumber() {
			EnableButton(currentButton, true);
			rewardHeroNumber++;
		}

		/// <summary>
		/// Adds -360 degrees on the local z axis every 25s with linear easing. SetLoops(-1) repeats
		/// it without end.
		/// </summary>
		private void RotateGlow(UITexture glow) {
				var sequence = DOTween.Sequence();
				sequence.Append(glow.transform.DORotate(new Vector3(0,0,-360), 25f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
						sequence.SetLoops(-1);
						sequence.Play();

		}

		/// <summary>
		/// Pops and destroys the panel and sets both references to null before running the
		/// callback. The null reference is what the check in ShowRewardGold relies on when the
		/// chain closes the dialog at once.
		/// </summary>
		public void Close () {
			Singleton<cViewStack>.Instance.PopView(itemPackBoughtPanelView);
			itemPackBoughtPanelView = null;
			Destroy(itemPackBoughtPanelRef.gameObject); 
			itemPackBoughtPanelRef = null;
			
			if(Callback != null) {
					Callback();
			}
		}

}
