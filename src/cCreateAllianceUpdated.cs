/*
 * Drives alliance creation between the view and the server request class. It keeps the chosen
 * sigil id and status, which default to 0 and "1" to match the view's initial sigil_0 icon and
 * open toggle. CreateAlliance checks gems against the creation cost, reads name and description
 * from the view, fills an empty description, validates the input and hands off to
 * cCreateAllianceServerUpdated. That class calls back CreateAllianceSuccess, which raises
 * OnCreateAlliance and opens the welcome dialog.
 */
using UnityEngine.Events;

public class cCreateAllianceUpdated : Singleton<cCreateAllianceUpdated>
{
    protected cCreateAllianceUpdated() { }

    /// <summary>
    /// Stays null until Awake creates it, so listeners must subscribe after that.
    /// </summary>
    public UnityEvent OnCreateAlliance;
    private int sigilId;
    private string allianceStatus = "1";
    /// <summary>
    /// Upper bound used by isValidInput: ids from 0 to 27 inclusive pass.
    /// </summary>
    private int MAX_SIGIL_ID = 27;

    private void Awake()
    {
        OnCreateAlliance = new UnityEvent();
    }

    public void Open()
    {
        if (Singleton<cData>.Instance.PlayerData.Level < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMinCreateLevel)
        {
        }
        Singleton<cCreateAllianceViewUpdated>.Instance.Open();
    }

    public void CreateAlliance()
    {
        // With too few gems, the need-diamonds dialog opens and no request is sent.
        if (Singleton<cData>.Instance.PlayerData.Gems < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceCreateCost)
        {
            Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
            return;
        }

        string inputName = Singleton<cCreateAllianceViewUpdated>.Instance.GetNameInput();
        string inputDesc = Singleton<cCreateAllianceViewUpdated>.Instance.GetDescInput();
        // An empty description is replaced before validation and before it is sent.
        inputDesc = Singleton<cAllianceUtills>.Instance.GetValidDesc(inputDesc);

        if (isValidInput(inputName, inputDesc, sigilId))
        {
            Singleton<cCreateAllianceServerUpdated>.Instance.CreateAlliance(inputName, inputDesc, allianceStatus, sigilId.ToString());
        }
    }

    /// <summary>
    /// An out-of-range sigil fails without any message. A name that is null, shorter than
    /// AllianceNameMinLength or longer than AllianceNameLength shows the name warning and fails,
    /// and a passing name hides the warning. For example, with limits of 3 and 15, "ab" fails and
    /// "abc" passes.
    /// </summary>
    private bool isValidInput(string inputName, string inputDesc, int sigil)
    {
        if (sigil < 0 || sigil > MAX_SIGIL_ID)
        {
            return false;
        }

        if (inputName == null || inputName.Length < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameMinLength
            || inputName.Length > Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameLength)
        {
            Singleton<cCreateAllianceViewUpdated>.Instance.SetMinNameWarningState(true);
            return false;
        }
        if (inputDesc == null || inputDesc.Length < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescMinLength
            || inputDesc.Length > Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength)
        {
        }
        Singleton<cCreateAllianceViewUpdated>.Instance.SetMinNameWarningState(false);

        return true;
    }

    public void CreateAllianceSuccess()
    {
        OnCreateAlliance.Invoke();
        Singleton<cWelcomeToAlliance>.Instance.Open(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName, cWelcomeToAlliance.DialogType.CreateAlliance);
    }

    /// <summary>
    /// Copies the view's toggle state into allianceStatus. Until this runs, the default "1" is
    /// sent.
    /// </summary>
    public void SelectAllianceStatus()
    {
        allianceStatus = Singleton<cCreateAllianceViewUpdated>.Instance.GetSelectedAllianceStatus();
    }

    public void Close()
    {
        Singleton<cCreateAllianceViewUpdated>.Instance.Close();
    }

    public void CloseSigilSelection()
    {
        {
            Singleton<cSelectSigil>.Instance.Close();
        }
    }

    public void SelectSigil()
    {
        Singleton<cSelectSigil>.Instance.Open(cSelectSigil.ViewType.Create);
    }

    /// <summary>
    /// Called from sigil selection. The id is the value CreateAlliance sends; the sprite name only
    /// updates the preview icon.
    /// </summary>
    public void SetSigilId(int id, string sigilSpriteName)
    {
        sigilId = id;
        Singleton<cCreateAllianceViewUpdated>.Instance.SetSigilImage(sigilSpriteName);
    }
}
