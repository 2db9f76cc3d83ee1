using UnityEngine;

/// <summary>
/// Holds the evolve selection state (target, feeder, cost, server flags) and routes each step
/// between the view, the selector screens and cEvolvePanelServer; the view does the drawing.
/// </summary>
public class cEvolvePanel : Singleton<cEvolvePanel> {
	
	//////////////////////////////////////////
	// Variables 
	//////////////////////////////////////////
	
	// Hero objects
	private mHero preEvolutionHero;
	private mHero evolutionFeeder;
	private mHero postEvolutionHero;
	
	// Cost of evolve ability
	private int evolutionCost;
	
	// Server side enhanced flags 
	private string targetMaxEnhancedFlag;
	private string feederMaxEnhancedFlag;
	
	// Used to tell if we shoudl check after the close of a hero selection screen
	private bool isEvolveScreenOpen;
	
	
	//////////////////////////////////////////
	// End Variables
	//////////////////////////////////////////
	
	
	protected cEvolvePanel() { }
	

	/// <summary>
	/// Show the evolve page
	/// </summary>
    public void Open() {
		Singleton<cEvolvePanelView>.Instance.Open();
    
    }
	
	
	/// <summary>
	/// Close the evolve page
	/// </summary>
	public void Close() {
        Singleton<cEvolvePanelView>.Instance.Close();
	}
	
	/// <summary>
	/// Pause the is animation because we're going to open hero selection screen
	/// </summary>
	public void SelectHeroToBeEvolved() {
		Singleton<cEvolvePanelView>.Instance.PauseAnimation();
		Singleton<cHeroSelectorScreen>.Instance.OpenForHeroToBeEvolved();
	}
	
	/// <summary>
	/// Choosing a new target always drops the feeder, so a feeder picked for an earlier target is
	/// never sent with this one.
	/// </summary>
	public void HeroToBeEvolvedSelected(mHero hero) {		
		preEvolutionHero = hero;
        // If a user de-selects a hero, we need to null out the feeder hero that they already selected.
		evolutionFeeder = null;
		Singleton<cEvolvePanelView>.Instance.UpdateEvolutionViewAfterHeroSelection();
	}
	
	
	/// <summary>
	/// Play the IS animation again since hero selection screen is closed now
	/// </summary>
	public void StartAgainPausedAnimation() {
		Singleton<cEvolvePanelView>.Instance.PlayAnimation();
	}
	
	
	/// <summary>
	/// Pause the IS animation because the feeder hero screen will open
	/// </summary>
	public void SelectFeeder() {
		Singleton<cEvolvePanelView>.Instance.PauseAnimation();
		Singleton<cEvolutionFeederSelectorScreen>.Instance.Open();
	}
	
	public void FeederForEvolutionSelected(mHero hero) {
		evolutionFeeder = hero;
		Singleton<cEvolvePanelView>.Instance.UpdateEvolutionViewAfterFeederSelection();
	}
		
	
	/// <summary>
	/// Gold alone is tried first; the vault dialog is offered only when gold plus bank coins covers
	/// the cost. Example: cost 500, gold 300, bank 250 opens the vault dialog; bank 150 shows the
	/// need-coins dialog.
	/// </summary>
	public void BeginEvolution() {
		if (Singleton<cData>.Instance.PlayerData.Gold >= evolutionCost) {
			StartInitialEvolveAnimation(0);
		}
		else if ((Singleton<cData>.Instance.PlayerData.BankCoins + Singleton<cData>.Instance.PlayerData.Gold) >= evolutionCost) {
			Singleton<cVaultDialogView>.Instance.ShowEnhanceEvolveVaultDialog(evolutionCost, new cVaultDialogView.PurchaseCallback(PurchaseFromVault));
		}
		else {
			Singleton<cNeedCurrency>.Instance.ShowNeedCoinsDlg(false);
		}
	}
	
	/// <summary>
	/// The purchased item is ignored; the vault path only changes the flag to 1.
	/// </summary>
	public void PurchaseFromVault(mIsoObjectExt item) {
		StartInitialEvolveAnimation(1);
	}
	
	/// <summary>
	/// vaultFlag is passed through the view animation and back to
	/// InitialEvolutionAnimationComplete, so it must stay 0 for gold and 1 for vault to match the
	/// server URL.
	/// </summary>
	public void StartInitialEvolveAnimation(int vaultFlag) {
		// Altar buttons stay disabled until UnhideEvolutionResultScreen or ResetEvolutionView
		// turns them back on.
		Singleton<cAltarMainPanel>.Instance.EnableAllAltarButtons(false);
		Singleton<cEvolvePanelView>.Instance.StartInitialEvolveAnimation(vaultFlag);
	}
	
	/// <summary>
	/// Needs both a target and a feeder set; a null either way throws here.
	/// </summary>
	public void InitialEvolutionAnimationComplete(int vaultFlag) {
		Singleton<cEvolvePanelServer>.Instance.EvolveHero(preEvolutionHero.HeroInstanceID, evolutionFeeder.HeroInstanceID, vaultFlag);
	}
		
	public mHero PreEvolutionHero {
		get { return preEvolutionHero; }
	}
	
	public mHero PostEvolutionHero {
		get { return postEvolutionHero; }
	}
	
	public mHero EvolutionFeeder {
		get { return evolutionFeeder; }
	}
	
	public int EvolutionCost {
		get { return evolutionCost; }
	}
	
	/// <summary>
	/// Needs PreEvolutionHero and EvolutionFeeder set. Grades outside 1..5 get a base cost of 0.
	/// Example: base 100, per-level rate 10, levels 20 and 5 give 100 + 200 + 50 = 350.
	/// </summary>
	public void CalculateEvolutionCost() {
		// Calculate the cost of the evolution
		int baseCost = 0;
		
		// Set the base cost for 5*
		if (Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade == 5) {
			baseCost = GenericHelper.GetInt("i3043", Singleton<cData>.Instance.GameData.EvolutionSettings);
		}
		
		// Set the base cost for 4*
		else if (Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade == 4) {
			baseCost = GenericHelper.GetInt("i3042", Singleton<cData>.Instance.GameData.EvolutionSettings);
		}
		
		// Set the base cost for 3*
		else if (Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade == 3) {
			baseCost = GenericHelper.GetInt("i3041", Singleton<cData>.Instance.GameData.EvolutionSettings);
		}
		
		// Set the base cost for 2*
		else if (Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade == 2) {
			baseCost = GenericHelper.GetInt("i3040", Singleton<cData>.Instance.GameData.EvolutionSettings);
		}
		
		// Set the base cost for 1*
		else if (Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade == 1) {
			baseCost = GenericHelper.GetInt("i3039", Singleton<cData>.Instance.GameData.EvolutionSettings);
		}
		
		// Add the base cost for both heroes to the cost
		evolutionCost = baseCost + ((preEvolutionHero.Level * GenericHelper.GetInt("i3044", Singleton<cData>.Instance.GameData.EvolutionSettings)) +
							        (evolutionFeeder.Level * GenericHelper.GetInt("i3044", Singleton<cData>.Instance.GameData.EvolutionSettings)));
	}
	
	public void ShowNotEnoughGoldDialog() {
		Singleton<cCommonDialog>.Instance.Show("KEY_OOPS", "KEY_LOST_COINS", cCommonDialog.dialogButtonType.Ok, ResetEvolutionView);
	}
	
	/// <summary>
	/// The argument names are swapped relative to the server call: the server passes the updated
	/// target first and the newly added hero second, and they are stored as post and pre in that
	/// order.
	/// </summary>
	public void StartPostEvolveAnimation(mHero evolvedHero, mHero heroToBeEvolved, string targetMaxEnhanced, string feederMaxEnhanced) {
		postEvolutionHero = evolvedHero;
		preEvolutionHero = heroToBeEvolved;
		targetMaxEnhancedFlag = targetMaxEnhanced;
		feederMaxEnhancedFlag = feederMaxEnhanced;
		Singleton<cEvolvePanelView>.Instance.StartPostEvolutionAnimation();
	}
	
	public void LoadEvolutionResultScreen() {
		Singleton<cEvolutionResultPanel>.Instance.LoadHidden(postEvolutionHero, preEvolutionHero, targetMaxEnhancedFlag, feederMaxEnhancedFlag);
	}
	
	public void UnhideEvolutionResultScreen() {
		Singleton<cEvolvePanelView>.Instance.UpdateResourceLabels();
		Singleton<cAltarMainPanel>.Instance.EnableAllAltarButtons(true);
		Singleton<cEvolutionResultPanel>.Instance.UnhideEvolutionResultScreen();
	}
	
	public void PostEvolutionResultOpeningAnimation() {
		Singleton<cEvolvePanelView>.Instance.PostEvolutionResultOpeningAnimation();
	}
	
	/// <summary>
	/// Closing then reopening the view rebuilds it from the now-null hero fields.
	/// </summary>
	public void ResetEvolutionView() {
		// Clear heroes
		preEvolutionHero = null;
		postEvolutionHero = null;
		evolutionFeeder = null;
		
		Singleton<cAltarMainPanel>.Instance.EnableAllAltarButtons(true);
		Singleton<cEvolvePanelView>.Instance.Close();
        Singleton<cEvolvePanelView>.Instance.Open();
	}
	
	
	public void FadeAltarHeader(bool shouldHide) {
		Singleton<cAltarMainPanel>.Instance.FadeOutHeader(shouldHide);
	}
	
	public void UpdateResourceLabels() {
		Singleton<cEvolvePanelView>.Instance.UpdateResourceLabels();
	}
	

	public bool IsEvolveScreenOpen {
		get { return isEvolveScreenOpen; }
		set { isEvolveScreenOpen = value; }
	}
}
