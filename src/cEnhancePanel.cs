/*
 * Drives the hero enhancement flow as a singleton controller. It holds the chosen hero, the
 * feeders and the cost, and leaves display to cEnhancePanelView and the network call to
 * cEnhancePanelServer. Open must run first, because it creates the feeder dictionary and list that
 * the later steps clear and fill. A typical pass goes like this: pick a hero, pick feeders (which
 * flattens them into a list and recomputes the cost), begin enhancement, and wait for the view's
 * first animation. The request is then sent, and the server result comes back through
 * StartPostEnhancementAnimation, which hands it to the result panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using fastJSON;

public class cEnhancePanel : Singleton<cEnhancePanel>
{
	#region PRIVATE_MEMBER_VARIABLES

	private mHero preEnhancementHero;
	private mHero postEnhancementHero;
	
	private string pureEnhancementFlag;
	private string orderAlignmentFlag;

	/// <summary>
	/// Maps selector keys to lists of heroes copied from cFeederSelectorScreen.
	/// FillUpFeederListAndUpdateView flattens its values into enhancementFeederList.
	/// </summary>
	private Dictionary<string, object> enhancementFeederDictionary;
	private List<mHero> enhancementFeederList;

	private bool isEnhanceScreenOpen;

	private int enhancementCost;
	private int sacrficedFeederCount;

	/// <summary>
	/// Set when any sent feeder has the Purity skill. Only Open and Close set it back to false, so
	/// it carries over between enhancements made in between.
	/// </summary>
	private bool isFeederWithPuritySkill;

	#endregion

	#region CONSTRUCTORS

	protected cEnhancePanel()
	{

	}

	#endregion

	#region PUBLIC_API

	/// <summary>
	/// Starts each session with fresh, empty feeder collections, which the other methods assume
	/// already exist.
	/// </summary>
	public void Open()
	{
		isFeederWithPuritySkill = false;
		enhancementFeederDictionary = new Dictionary<string, object>();
		enhancementFeederList = new List<mHero>();

		Singleton<cEnhancePanelView>.Instance.Open();
	}

	public void Close()
	{
		isFeederWithPuritySkill = false;

		Singleton<cEnhancePanelView>.Instance.Close();
	}
	
	public void SelectHeroToBeEnhanced()
	{
		Singleton<cEnhancePanelView>.Instance.PauseAnimation();
		Singleton<cHeroSelectorScreen>.Instance.OpenForHeroToBeEnhanced();
	}
	
	public void HeroToBeEnhancedSelected(mHero hero)
	{
		preEnhancementHero = hero;
		
		// Changing the target hero drops any feeders chosen for the previous one.
		if (enhancementFeederDictionary != null) {
			enhancementFeederDictionary.Clear();
		}
			
		Singleton<cEnhancePanelView>.Instance.UpdateEnhancementViewAfterHeroSelection();
	}
	
	public void StartAgainPausedAnimation()
	{
		Singleton<cEnhancePanelView>.Instance.PlayAnimation();
	}
	
	public void SelectFeedersForEnhancement()
	{
		Singleton<cEnhancePanelView>.Instance.KillAnimation("ENHANCEMENT_FEEDER_ANIMATION");
		Singleton<cEnhancePanelView>.Instance.KillAnimation("ENHANCE_BUTTON_ANIMATION");
		Singleton<cFeederSelectorScreen>.Instance.Open(preEnhancementHero);
	}
	
	public void FeedersForEnhancementSelected()
	{
		// Replaces the feeders with the selector's current choice. The clear comes first so that
		// Add never meets a key left over from an earlier pick.
		if (enhancementFeederDictionary != null) {
			enhancementFeederDictionary.Clear();
		}

		foreach (KeyValuePair<string, object> kvp in Singleton<cFeederSelectorScreen>.Instance.SelectedFeederDictionary) {
			enhancementFeederDictionary.Add(kvp.Key, kvp.Value);
		}
		
		FillUpFeederListAndUpdateView();
	}
	
	/// <summary>
	/// A reset empties the choice, while a plain close keeps it. Either way the list and cost are
	/// rebuilt.
	/// </summary>
	public void FeedersForEnhancementResetOrClosed(bool isReset)
	{
		if (isReset) {
			enhancementFeederDictionary.Clear();
		}
		
		FillUpFeederListAndUpdateView();
	}

	/// <summary>
	/// Rebuilds the flat feeder list and the cost. The cost is the i3020 setting plus the i3021
	/// setting times hero level times feeder count, rounded up. With 100, 5, level 10 and 3 feeders
	/// it is 100 + 150 = 250. Needs preEnhancementHero to be set, since its level is read.
	/// </summary>
	private void FillUpFeederListAndUpdateView()
	{
		enhancementFeederList.Clear();

		if (enhancementFeederDictionary.Count > 0) {
			// Each value is cast to List<mHero> and appended, so the list is all groups joined in
			// dictionary order.
			foreach (KeyValuePair<string, object> kvp in enhancementFeederDictionary) {
				List<mHero> hList = kvp.Value as List<mHero>;
				enhancementFeederList.AddRange(hList);
			}
		}

		// Update the cost of enhancement
		enhancementCost = (int)Mathf.Ceil(GenericHelper.GetInt("i3020", Singleton<cData>.Instance.GameData.EnhancementSettings) + (GenericHelper.GetInt("i3021", Singleton<cData>.Instance.GameData.EnhancementSettings) * preEnhancementHero.Level * enhancementFeederList.Count));

		Singleton<cEnhancePanelView>.Instance.UpdateEnhancementViewAfterFeedersSelection();
	}
	
	/// <summary>
	/// Chooses a payment path. If gold alone covers the cost, enhancement starts with vault flag 0.
	/// If gold plus bank coins covers it, the vault dialog opens, and its purchase callback starts
	/// with flag 1. Otherwise the need-coins dialog shows and nothing starts. Example: cost 250,
	/// gold 200 and bank 100 take the vault path.
	/// </summary>
	public void BeginEnhancement()
	{
		if (Singleton<cData>.Instance.PlayerData.Gold >= enhancementCost) {
			StartInitialEnhancementAnimation(0);
		} else if (Singleton<cData>.Instance.PlayerData.BankCoins + Singleton<cData>.Instance.PlayerData.Gold >= enhancementCost) {
			Singleton<cVaultDialogView>.Instance.ShowEnhanceEvolveVaultDialog(enhancementCost, new cVaultDialogView.PurchaseCallback(PurchaseFromVault));
		} else {
			Singleton<cNeedCurrency>.Instance.ShowNeedCoinsDlg(false);
		}
	}

	/// <summary>
	/// The purchased item argument is not read; only the vault flag 1 is passed on.
	/// </summary>
	public void PurchaseFromVault(mIsoObjectExt item)
	{
		StartInitialEnhancementAnimation(1);
	}
	
	public void StartInitialEnhancementAnimation(int vaultFlag)
	{
		// Altar buttons stay disabled until the result screen is unhidden or the view is reset.
		Singleton<cAltarMainPanel>.Instance.EnableAllAltarButtons(false);
		Singleton<cEnhancePanelView>.Instance.StartInitialEnhancementAnimation(vaultFlag);
	}
	
	/// <summary>
	/// Runs after the first animation. It collects feeder instance IDs into a JSON array for the
	/// server and passes the vault flag through unchanged.
	/// </summary>
	public void InitialEnhancementAnimationComplete(int vaultFlag)
	{
		List<string> feederHeroInstanceIdList = new List<string>();

		foreach (mHero hero in enhancementFeederList) {
			if (hero.GetHeroSkillType() == kHeroSkill.Purity) {
				isFeederWithPuritySkill = true;
			}

			feederHeroInstanceIdList.Add(hero.HeroInstanceID);
		}

		string heroInstanceIdListJSON = JSON.ToJSON(feederHeroInstanceIdList);
		Singleton<cEnhancePanelServer>.Instance.EnhanceHero(preEnhancementHero.HeroInstanceID, heroInstanceIdListJSON, vaultFlag);
	}

	/// <summary>
	/// Server callback. It stores the results so that LoadEnhancementResultScreen can pass them on,
	/// and it replaces preEnhancementHero with the hero the caller passes.
	/// </summary>
	public void StartPostEnhancementAnimation(mHero enhancedHero, mHero heroToBeEnhanced, string pureEnhancement, string orderAlignment, int removedFeederCount)
	{
		postEnhancementHero = enhancedHero;
		preEnhancementHero = heroToBeEnhanced;
		pureEnhancementFlag = pureEnhancement;
		orderAlignmentFlag = orderAlignment;
		sacrficedFeederCount = removedFeederCount;

		Singleton<cEnhancePanelView>.Instance.StartPostEnhancementAnimation();
	}

	public void ShowNotEnoughGoldDialog()
	{
		// Confirming the dialog runs ResetEnhancementView, which re-enables the altar buttons that
		// were disabled at the start.
		Singleton<cCommonDialog>.Instance.Show ("KEY_OOPS", "KEY_LOST_COINS", cCommonDialog.dialogButtonType.Ok, ResetEnhancementView);
	}

	public void LoadEnhancementResultScreen()
	{
		Singleton<cEnhancementResultPanel>.Instance.LoadHidden(postEnhancementHero, preEnhancementHero, pureEnhancementFlag, orderAlignmentFlag, sacrficedFeederCount, isFeederWithPuritySkill);
	}

	public void UnhideEnhancementResultScreen()
	{
		Singleton<cEnhancePanelView>.Instance.UpdateResourceLabels();
		Singleton<cAltarMainPanel>.Instance.EnableAllAltarButtons(true);
		Singleton<cEnhancementResultPanel>.Instance.UnhideEnhancementResultScreen();
	}

	public void PostEnhancementResultOpeningAnimation()
	{
		Singleton<cEnhancePanelView>.Instance.PostEnhancementResultOpeningAnimation();
	}

	/// <summary>
	/// Leaves enhancementFeederDictionary untouched; HeroToBeEnhancedSelected clears it on the next
	/// pick. Closing and then opening the view redraws it from the cleared state.
	/// </summary>
	public void ResetEnhancementView()
	{
		preEnhancementHero = null;
		postEnhancementHero = null;

		if (enhancementFeederList != null) {
			enhancementFeederList.Clear();
		}

		Singleton<cAltarMainPanel>.Instance.EnableAllAltarButtons(true);

		Singleton<cEnhancePanelView>.Instance.Close();
		Singleton<cEnhancePanelView>.Instance.Open();
	}

	public void FadeAltarHeader(bool shouldHide)
	{
		Singleton<cAltarMainPanel>.Instance.FadeOutHeader(shouldHide);
	}

	public void UpdateResourceLabels()
	{
		Singleton<cEnhancePanelView>.Instance.UpdateResourceLabels();
	}

	#endregion

	#region PUBLIC_MEMBER_PROPERTIES

	public mHero PreEnhancementHero
	{
		get{ return preEnhancementHero; }
	}

	public mHero PostEnhancementHero
	{
		get {return postEnhancementHero; }
	}

	/// <summary>
	/// The setter swaps the list object, and later rebuilds clear and refill whichever list is
	/// held.
	/// </summary>
	public List<mHero> EnhancementFeederList {
		get { return enhancementFeederList; }
		set { enhancementFeederList = value; }
	}

	public int EnhancementCost
	{
		get { return enhancementCost; }
	}

	public Dictionary<string, object> EnhancementFeederDictionary
	{
		get { return enhancementFeederDictionary; }
	}

	public bool IsEnhanceScreenOpen {
		get { return isEnhanceScreenOpen; }
		set { isEnhanceScreenOpen = value; }
	}
	#endregion
}
