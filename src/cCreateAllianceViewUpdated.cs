/*
 * Owns the create-alliance panel: it shows and resets the panel and gives the controller access to
 * its inputs, status toggles, warnings and sigil icon. Open must run first because it loads the
 * panel references from cAllianceManager into refs, which every other method uses. Init fills the
 * localized labels, sets input limits, cost labels and gem labels from the alliance settings,
 * clears both inputs, and restores the open toggle and sigil_0 icon that the controller's defaults
 * expect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cCreateAllianceViewUpdated : Singleton<cCreateAllianceViewUpdated>
{
    protected cCreateAllianceViewUpdated() { }

    /// <summary>
    /// Null until Open runs, and the other methods use it without a check.
    /// </summary>
    private rCreateAlliance refs;

    public void Open()
    {
        refs = Singleton<cAllianceManager>.Instance.refs.createAllinaceRefs;
        NGUITools.SetActive(refs.gameObject, true);
        Init();
    }

    public void Init()
    {
        // Activating the panel here too lets Init work when called on its own once refs is set.
        NGUITools.SetActive(refs.gameObject, true);

        Singleton<cLocale>.Instance.SetLabelString("KEY_NAME", refs.allianceNameTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_DESCRIPTION", refs.allianceDescTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_SIGIL", refs.selectSigilLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_CREATE", refs.createBtnLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_OPEN", refs.openLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_CLOSE", refs.closeLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_JOIN_BY_REQUEST", refs.joinByRequestLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_STATUS", refs.statusLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEAVE", refs.leaveBtnLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_SAVE", refs.saveBtnLbl);

        // The character limits use the same maximums that isValidInput checks, so the field itself
        // stops typing past them.
        refs.nameInput.characterLimit = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameLength;
        refs.descInput.characterLimit = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength;

        refs.nameInput.value = string.Empty;
        refs.descInput.value = string.Empty;

        refs.nameInput.defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_NAME");
        refs.descInput.defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_ALLIANCE_DESCRIPTION");

        // The counter starts at 0 because the description was just cleared.
        refs.descCountLbl.text = "0/" + Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength;

        refs.creationCostLbl.text = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceCreateCost.ToString();
        refs.gemsLbl.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
        refs.renamingCostLbl.text = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRenameCost.ToString();

        // One dictionary serves both hints. Clear is needed before the second set of Adds because
        // Dictionary.Add throws on a key that is already present.
        Dictionary<string, string> format = new Dictionary<string, string>(2);
        format.Add("FMT_MIN", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameMinLength.ToString());
        format.Add("FMT_MAX", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameLength.ToString());
        refs.minimumNameLengthLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CHARS_BETWEEN", format);

        format.Clear();
        format.Add("FMT_MIN", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescMinLength.ToString());
        format.Add("FMT_MAX", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength.ToString());
        refs.minimumDescLengthLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CHARS_BETWEEN", format);

        refs.open.Set(true);
        SetSigilImage(Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(0));
        // Both warnings start hidden. In the code shown, only the name warning is toggled later,
        // by isValidInput.
        SetMinNameWarningState(false);
        SetMinDescWarningState(false);
    }

    /// <summary>
    /// Clears all three toggles first, then sets one: "1" selects open, "3" selects closed, and any
    /// other string selects by request. A null argument throws on Equals.
    /// </summary>
    public void SetSelectedAllianceStatus(string allianceStatus)
    {
        refs.open.value = false;
        refs.close.value = false;
        refs.byRequest.value = false;
        if (allianceStatus.Equals("1"))
        {
            refs.open.value = true;
        }
        else if (allianceStatus.Equals("3"))
        {
            refs.close.value = true;
        }
        else
        {
            refs.byRequest.value = true;
        }
    }

    /// <summary>
    /// Open takes priority over closed if both are set. With neither set the result is "2", meaning
    /// by request.
    /// </summary>
    public string GetSelectedAllianceStatus()
    {
        string ret;
        if (refs.open.value)
        {
            ret = "1";
        }
        else if (refs.close.value)
        {
            ret = "3";
        }
        else
        {
            ret = "2";
        }
        return ret;
    }

    public void SetMinNameWarningState(bool state)
    {
        NGUITools.SetActive(refs.minimumNameLengthLbl.gameObject, state);
    }

    public void SetMinDescWarningState(bool state)
    {
        NGUITools.SetActive(refs.minimumDescLengthLbl.gameObject, state);
    }

    public void Close()
    {
        NGUITools.SetActive(refs.gameObject, false);
    }

    public string GetNameInput()
    {
        return refs.nameInput.value;
    }

    public string GetDescInput()
    {
        return refs.descInput.value;
    }

    public rSelectSigil GetSigilSelectionGrpRef()
    {
        return refs.selectSigilGrp;
    }

    public void SetSigilImage(string spriteName)
    {
        refs.sigilIcon.spriteName = spriteName;
    }
}
