/*
 * Starts and ends a battle session and gates attack requests. Open parses the incoming dictionary
 * into battleData, opens and loads cBattleView, starts the battle log, and one second later closes
 * the raids view if it is still open. Close tears the view down and clears the stored data.
 * PerformBattle runs the player-facing checks before asking cBattleServer to fight a named player,
 * while CanPerformBattle applies the same checks silently. Button handlers forward to cBattleView,
 * except the army-info button, which goes to cArmyInfoView.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;

public class cBattle : Singleton<cBattle>
{
    /// <summary>
    /// Set by Open and cleared by Close. cArmyInfoView reads it, so it is null between battles.
    /// </summary>
    public mBattle battleData;
    public bool isBattleActive = false;
    /// <summary>
    /// Set by PerformBattle, and only when the checks pass.
    /// </summary>
    public Type uiState;
    public bool isOpen;

    public Dictionary<string, object> battleDictionary; //for saving battle dictionary in cBattleServer class

    public cBattle()
    {
    }

    public void Open(Dictionary<string, object> dictionary)
    {
        // An open raids view is first popped from the view stack. Its full Close follows a second
        // later through CloseRaidsView.
        if (Singleton<cRaids>.Instance.isOpen)
        {
            Singleton<cRaids>.Instance.PopRaidsViewFromViewStack();
        }
        isOpen = true;
        battleData = Singleton<cBattleParser>.Instance.parseBattleDictionary(dictionary);
        Singleton<cBattleView>.Instance.Open();
        Singleton<cBattleView>.Instance.loadBattleView();
        Singleton<cBattleLogView>.Instance.Init();

        if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            Singleton<cTutorialNew>.Instance.BattleStart();
        }
        // A DOTween sequence whose only entry is a callback at 1.0 seconds. CloseRaidsView checks
        // isOpen again, so nothing happens if the raids view closed in the meantime.
        DOTween.Sequence().InsertCallback(1.0f, CloseRaidsView).Play();
    }

    public void PerformBattle(string name, Type state)
    {
        if (CanPerformBattleAndTakeRequiredAction())
        {
            uiState = state;
            Singleton<cBattleServer>.Instance.DoBattleWithPlayer(name);
        }
    }

    public void CloseRaidsView()
    {
        if(Singleton<cRaids>.Instance.isOpen)
        {
           Singleton<cRaids>.Instance.Close(true, true);
        }
    }
    /// <summary>
    /// The same checks, in the same order, as CanPerformBattleAndTakeRequiredAction, but with no
    /// dialogs: prep mode, stamina of zero or less, fewer than one army, and no leader.
    /// </summary>
    public bool CanPerformBattle()
    {
        if (Singleton<cData>.Instance.GameData.IsPrepModeON) return false;
        if (Singleton<cData>.Instance.PlayerData.Stamina <= 0)
            return false;
        else if (Singleton<cData>.Instance.PlayerData.ArmyCount < 1)
            return false;
        else if (Singleton<cData>.Instance.PlayerData.Leader == null)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Returns true only when every check passes. Each failing check shows its own dialog and falls
    /// through to the final false. With no stamina, a player owning no stamina boost gets the
    /// purchase dialog, and one owning at least one boost gets the refill dialog.
    /// </summary>
    public bool CanPerformBattleAndTakeRequiredAction()
    {
        if (Singleton<cData>.Instance.GameData.IsPrepModeON)
        {
            string title = Singleton<cLocale>.Instance.GetString("KEY_OOPS");
            string message = Singleton<cLocale>.Instance.GetString("KEY_PREP_MODE_DESC");
            Singleton<cCommonDialog>.Instance.ShowText(title, message, cCommonDialog.dialogButtonType.Ok);
            return false;
        }
        if (Singleton<cData>.Instance.PlayerData.Stamina <= 0)
        {
            if (Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount <= 0)//No booster owned
                Singleton<cBoostPurchaseDialog>.Instance.Open(cBoostPurchaseDialog.BoostType.Stamina);
            else if (Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount > 0)
                Singleton<cRefillDialogView>.Instance.Open(cRefillDialogView.BoostType.Stamina);
        }
        else if (Singleton<cData>.Instance.PlayerData.ArmyCount < 1)
        {
            string title = Singleton<cLocale>.Instance.GetString("KEY_SORRY");
            string message = Singleton<cLocale>.Instance.GetString("KEY_NOT_ENOUGH_ARMY");
            Singleton<cCommonDialog>.Instance.ShowText(title, message, cCommonDialog.dialogButtonType.Ok);
        }
        else if (Singleton<cData>.Instance.PlayerData.Leader == null)
        {
            string title = Singleton<cLocale>.Instance.GetString("KEY_SORRY");
            string message = Singleton<cLocale>.Instance.GetString("KEY_NOT_ENOUGH_CHAMP");
            // OpenAlarOfHeroes is passed as this dialog's callback, leading to the Altar of Heroes
            // with default options.
            Singleton<cCommonDialog>.Instance.ShowText(title, message,
                                                       cCommonDialog.dialogButtonType.Ok,
                                                       OpenAlarOfHeroes);
        }
        else
            return true;

        return false;
    }

    void OpenAlarOfHeroes()
    {
        Singleton<cAltarMainPanel>.Instance.OpenAltarOfHeroes(false, cAltarMainPanel.CurrentTab.None, false, false);
    }

    public void ArmyInfoBtnClicked()
    {
        // Army info is not opened at all in tutorial mode.
        if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            return;
        }
        Singleton<cArmyInfoView>.Instance.ShowArmyInfoView();
        if(Singleton<cTutorialNew>.Instance.IsTutorialMode()) 
        {
            Singleton<cTutorialNew>.Instance.DisableAttackArrow();
        }
    }

    public void AttackBtnClicked()
    {
        // These handlers only forward to cBattleView.
        Singleton<cBattleView>.Instance.AttackBtnClicked();
    }

    public void FleeBtnClicked()
    {
        Singleton<cBattleView>.Instance.FleeBtnClicked();
    }

    public void CloseFleeBtnClicked()
    {
        Singleton<cBattleView>.Instance.CloseFleeBtnClicked();
    }

    public void ContinueFleeBtnClicked()
    {
        Singleton<cBattleView>.Instance.ContinueFleeBtnClicked();
    }

    public void DoneBtnClicked()
    {
        Singleton<cBattleView>.Instance.DoneBtnClicked();

    }

    public void Close()
    {
        // The view is closed before the battle data and dictionary are cleared.
        Singleton<cBattleView>.Instance.Close();
        isOpen = false;
        battleData = null;
        battleDictionary = null;
    }
}
