/*
 * Button handlers for the HUD. Each public method is wired to a UI button and forwards to a
 * singleton. Many of them first call cIso.Instance.ResetModes(), then open the related screen
 * through cHUD or another manager. The goals, inventory, grid-adjust, gift, summon, alliance, item
 * pack and event handlers skip the reset, and JobsClicked resets only on its second path.
 */
using UnityEngine; 

public class eHUDClick : MonoBehaviour {
	
	public void GoalsButtonClicked()
	{
		cGoals.Instance.OpenGoalsPanel ();	
	}
	
	public void inventoryBtnClicked()
	{
		cHUD.Instance.inventoryClicked();
	}
	
	public void PlusBtnClicked()
	{
		cHUD.Instance.PlusClicked();
	}
	
	public void MinusBtnClicked()
	{
		cHUD.Instance.MinusClicked();
	}

    /// <summary>
    /// The offset, row and column handlers forward straight to cHUD without resetting iso modes.
    /// </summary>
    public void PlusXOffsetBtnClicked()
    {
        cHUD.Instance.PlusOffsetXClicked();
    }

    public void MinusXOffsetBtnClicked()
    {
        cHUD.Instance.MinusOffsetXClicked();
    }

    public void PlusYOffsetBtnClicked()
    {
        cHUD.Instance.PlusOffsetYClicked();
    }

    public void MinusYOffsetBtnClicked()
    {
        cHUD.Instance.MinusOffsetYClicked();
    }

    public void PlusRowsBtnClicked()
    {
        cHUD.Instance.PlusRowsClicked();
    }

    public void MinusRowsBtnClicked()
    {
        cHUD.Instance.MinusRowsClicked();
    }

    public void PlusColumnBtnClicked()
    {
        cHUD.Instance.PlusColumnsClicked();
    }

    public void MinusColumnBtnClicked()
    {
        cHUD.Instance.MinusColumnsClicked();
    }

	/// <summary>
	/// Iso modes are reset before any market opens.
	/// </summary>
	public void MenuBtnClicked()
	{
		cIso.Instance.ResetModes();

		// In tutorial mode the tutorial opens the market itself. Otherwise the main market dialog
		// opens and, if an item pack is enabled and its removal flag in the player prefs is not
		// set, jumps straight to that pack.
		if (cTutorialNew.Instance.IsTutorialMode())
 			cTutorialNew.Instance.OpenMarket();
		else
		{
			cMarket.Instance.Open (cMarket.MarketType.mainDialog);
			if (cData.Instance.GameData.CurrentlyEnabledItemPack != null && !cPlayerPrefs.Instance.IsItemPackRemovedFromMarket)
				cMarket.Instance.ItemPackTapped ();
		}
	}

	public void MoreBtnClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.MoreBtnClicked();
		
	}

	public void DominionBtnClicked()
	{
		cIso.Instance.ResetModes();
		
		cDominion.Instance.Open();
	}
	
	/// <summary>
	/// The gift button only runs the level-up check.
	/// </summary>
	public void GiftBtnClicked()
	{
		cLevelUp.Instance.CheckForLevelUp();
	}
	
	public void CoinsClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.CoinsClicked();
	}
	
	public void DiamondsClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.DiamondsClicked();
	}
	
	public void LevelClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.LevelClicked();
	}
	
	public void EnergyClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.EnergyClicked();
	}
	
	public void ReputationClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.ReputationClicked();
	}
	
	public void StaminaClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.StaminaClicked();
	}
	
	public void InboxClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.InboxClicked();
	}

	public void UserFeedbackClicked()
	{
		cIso.Instance.ResetModes();
		cUserFeedback.Instance.OnShowConversationClick();
	}
	
	/// <summary>
	/// The quest and chat handlers only reset iso modes and open nothing.
	/// </summary>
	public void QuestClicked()
	{
		cIso.Instance.ResetModes();
	}

	public void LeaderboardClicked()
	{
		cIso.Instance.ResetModes();
        cHUD.Instance.LeaderboardClicked();
	}
	
	public void JobsClicked()
	{
        // A player whose gender is still Unknown, outside the tutorial, is sent to avatar
        // selection first. On this path iso modes are not reset.
        if (cData.Instance.PlayerData.Gender == (int)GenderEnum.Unknown && 
			!cTutorialNew.Instance.IsTutorialMode())        
		{
			cAvatarSelection.Instance.Open ();			
		}
		else
		{
			cIso.Instance.ResetModes();
			cHUD.Instance.JobsClicked();
		}
	}
	
	public void AttackClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.RaidsClicked();
	}
	
	public void VaultClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.VaultClicked();
	}
	
	public void SettingsClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.SettingsClicked();
	}

	public void StatBtnClicked()
	{
		cIso.Instance.ResetModes();
		cHUD.Instance.StatClicked();
	}
	
	public void ChatClicked()
	{
		cIso.Instance.ResetModes();
	}

	public void FreeSummonClicked()
	{
		// The free summon and summon tier buttons both open the Summon tab of the altar. They
		// differ only in the third argument, true here and false below.
		cAltarMainPanel.Instance.OpenAltarOfHeroes (false, cAltarMainPanel.CurrentTab.Summon, true, true);
	}

	public void SummonTierClicked()
	{
		cAltarMainPanel.Instance.OpenAltarOfHeroes (false, cAltarMainPanel.CurrentTab.Summon, false, true);
	}
	
	public void AllianceEmbassyClicked()
	{
		cHUD.Instance.AlliancesClicked();
	}

	
	public void OpenItemPack(){
		cHUD.Instance.ItemPackClicked();
	}

	/// <summary>
	/// Loads the live ops event through cEvent.
	/// </summary>
	public void LiveOpsEventClick(){
		cEvent.Instance.LoadEvent();
	}
	
}
