using System.Collections.Generic;
using System;

/// <summary>
/// Controller for the player's own alliance screen; caches the last server response so reopening
/// can skip the request.
/// </summary>
public class cMyAllianceUpdated : Singleton<cMyAllianceUpdated>
{
    public UnityEngine.Events.UnityEvent OnAllianceLeave;
    /** Class instances */
    public mAllianceDetailInfo allianceData;

    /** primitive types*/
    public bool isOpen = false;
    /// <summary>
    /// While true, Open always asks the server; it is cleared only after a response confirms the
    /// player is still a member.
    /// </summary>
    public bool getDataFromServer = true;

    protected cMyAllianceUpdated() { }

    void Awake()
    {
        OnAllianceLeave = new UnityEngine.Events.UnityEvent();
    }

    /// <summary>
    /// Method is used to open the View
    /// </summary>
    public void Open(string allianceID)
    {
        // A null cache forces a request even when the flag is false, so the view never opens
        // without data.
        if (getDataFromServer || allianceData == null)
        {
            Singleton<SNSLoader>.Instance.Show(false);
            Singleton<cMyAllianceServerUpdated>.Instance.GetAllianceInfo(allianceID);
        }
        else
        {
            Singleton<cMyAllianceViewUpdated>.Instance.Open(allianceData);
        }

        // Set before the server answers, so isOpen is true while the request is still in flight.
        isOpen = true;
    }

    /// <summary>
    /// Method is used to check whether logged in player is present in the current alliance member list
    /// </summary>
    public void MyAllianceInfoComplete(Dictionary<string,object> responseDict)
    {
        // The cache is replaced before the membership check, so a non-member response still
        // overwrites allianceData.
        allianceData = new mAllianceDetailInfo(responseDict);

        // If the player's name is missing from the fresh member list, they were kicked or the
        // alliance was disbanded.
        if(AmIMemberOfTheAlliance(allianceData.MembersList))
        {
            Singleton<cMyAllianceViewUpdated>.Instance.Open(allianceData);
            Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName = allianceData.AllianceName;
            Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId = allianceData.AllianceID;
            Singleton<cData>.Instance.PlayerData.AllianceInfo.WarchiefCount = allianceData.WarchiefCount;
            // Only a confirmed membership lets later opens reuse the cache.
            getDataFromServer = false;
        }
        else
        {
            // Cleared so the kicked or disbanded notice is not shown a second time by the manager.
            Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
            string title = Singleton<cLocale>.Instance.GetString("KEY_KICKED");
            Dictionary<string, string> dicParameter = new Dictionary<string, string>();
            // Uses the locally stored alliance name, which still holds the old alliance at this
            // point.
            dicParameter.Add("FMT_NAME", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName);
            string desc = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_YOU_HAVE_BEEN_KICKED", dicParameter);

            Singleton<cCommonDialog>.Instance.ShowText(title, desc, cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceManager>.Instance.AllianceDisbandedOrPlayerKicked);
            isOpen = false;
        }
    }

    /// <summary>
    /// Method is used to check whether the logged in palyer is present in member list
    /// </summary>
    private bool AmIMemberOfTheAlliance(List<mAllianceMemberInfo> membersList)
    {
        // Matches members by exact, case-sensitive player name; an empty list means not a member.
        foreach (mAllianceMemberInfo info in membersList)
        {
            if (info.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Called when the kick API responds with the data
    /// </summary>
    public void KickComplete()
    {
        Singleton<cAllianceManager>.Instance.ReloadAlliance();
    }

    /// <summary>
    /// Called when the Promote or Demote API responds with data
    /// </summary>
    public void PromoteOrDemoteComplete()
    {
        Singleton<cAllianceManager>.Instance.ReloadAlliance();
    }

    /// <summary>
    /// Called when the appoint leader API responds with data
    /// </summary>
    public void AppointLeaderComplete()
    {
        Singleton<cAllianceManager>.Instance.ReloadAlliance();
    }

    /// <summary>
    /// Close the View
    /// </summary>
    public void Close()
    {
        Singleton<cMyAllianceViewUpdated>.Instance.Close();
        isOpen = false;
    }

    /// <summary>
    /// Called when announcement button is clicked
    /// </summary>
    public void AnnounceClicked()
    {
        // Only warlords and warchiefs may broadcast; other ranks get no response from this click.
        if (Singleton<cAllianceUtills>.Instance.IsWarlord(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank) || 
            Singleton<cAllianceUtills>.Instance.IsWarChief(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank))
        {
            Singleton<cSendAllianceMessage>.Instance.Open(AllianceMessageTypes.MessageType.BroadCast, allianceData.AllianceName, null);
        }
    }

    /// <summary>
    /// Called when SupplyBtn is clicked
    /// </summary>
    public void SendSupply(string playerName)
    {
        // Sends only while the limit minus supplies already sent is above zero, e.g. limit 5 with
        // 5 sent shows the no-supplies dialog.
        if (Singleton<cAllianceUtills>.Instance.GetSupplyLimit() - Singleton<cData>.Instance.PlayerData.SuppliesSentCount > 0)
        {
            Singleton<cMyAllianceServerUpdated>.Instance.SendSuppliesToPlayer(playerName);
        }
        else
        {
            Singleton<cCommonDialog>.Instance.Show("KEY_SUPPLY", "KEY_NO_MORE_SUPPLIES_LEFT", cCommonDialog.dialogButtonType.Ok, null);
        }
    }

    /// <summary>
    /// Hide Loader on complete SendSupplies API success
    /// </summary>
    public void SendSupplyComplete()
    {
        Singleton<SNSLoader>.Instance.Hide();
    }

    /// <summary>
    /// Called when More button is clicked
    /// </summary>
    /// <param name="info"></param>
    public void OpenMoreOptions(mAllianceMemberInfo info)
    {
        Singleton<cAllianceSubMenu>.Instance.Open(info);
    }

    /// <summary>
    /// Called when LeaveAlliance button is clicked
    /// </summary>
    public void LeaveAllianceClicked()
    {
        if (Singleton<cAllianceUtills>.Instance.IsWarlord(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank))
        {
            // A warlord may leave only as the last member, which disbands the alliance; otherwise
            // a new leader must be appointed first.
            if(allianceData.MemberCount <= 1)
            {
                Singleton<cYesNoDialog>.Instance.Show("KEY_DISBAND_ALLIANCE", "KEY_WARLORD_LEAVE_TEXT", "KEY_YES", "KEY_NO",
                new cYesNoDialog.CallBackYesDelegate(LeaveAllianceConfirmed),
                new cYesNoDialog.CallBackNoDelegate(LeaveAllianceRejected));
            }
            else
            {
                Singleton<cCommonDialog>.Instance.Show("KEY_LEAVE_ALLIANCE", "KEY_APPOINT_LEADER_TO_LEAVE", cCommonDialog.dialogButtonType.Ok, null);
            }
        }
        else
        {
            Singleton<cYesNoDialog>.Instance.Show("KEY_LEAVE_ALLIANCE", "KEY_SURE_WANT_TO_LEAVE", "KEY_YES", "KEY_NO",
                new cYesNoDialog.CallBackYesDelegate(LeaveAllianceConfirmed),
                new cYesNoDialog.CallBackNoDelegate(LeaveAllianceRejected));
        }
    }

    /// <summary>
    /// Called when player clicks yes on leave alliance dialog
    /// </summary>
    public void LeaveAllianceConfirmed()
    {
        Singleton<cMyAllianceServerUpdated>.Instance.LeaveAlliance();
    }

    /// <summary>
    /// Called when player clicks on no of leave alliance dialog
    /// </summary>
    public void LeaveAllianceRejected() { }

    /// <summary>
    /// Callled when the leave alliance API responds with data Success
    /// </summary>
    public void LeaveAllianceSuccess()
    {
        Singleton<cCommonDialog>.Instance.Show("KEY_LEAVE_ALLIANCE", "KEY_LEAVE_SUCCESSFUL", cCommonDialog.dialogButtonType.Ok, AllianceLeft);
        // Local alliance info is reset before listeners run, so handlers of OnAllianceLeave see
        // the player as alliance-less.
        Singleton<cData>.Instance.PlayerData.AllianceInfo.ResetData();        
        // The search list is marked stale so the join screen refetches instead of showing the
        // cached page.
        Singleton<cSearchAllianceUpdated>.Instance.getDataFromServer = true;

        Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;       

        OnAllianceLeave.Invoke();
    }

    /// <summary>
    /// Called when the player acknowledges the leave alliance success dialog
    /// </summary>
    public void AllianceLeft()
    {
        // Runs only after the player dismisses the success dialog, so the screen stays until
        // acknowledged.
        Close();
        Singleton<cSearchAllianceUpdated>.Instance.getDataFromServer = true;
        Singleton<cAllianceManager>.Instance.LoadJoinView();
    }

    /// <summary>
    /// Enables the MyAllianceSubview
    /// </summary>
    public void SetMyAllianceViewState(bool state)
    {
        Singleton<cMyAllianceViewUpdated>.Instance.SetMyAllianceViewState(state);
    }

    /// <summary>
    /// Called when a player applies new changes to the Announcement
    /// </summary>
    public void ApplyAllianceEdition(string desc , string status, int sigilId)
    {
        // Changes only the cached model; the view is not refreshed here.
        allianceData.AllianceDesc = desc;
        allianceData.SigilId = sigilId;
        allianceData.AllianceStatus = status;
    }

    public void HelpClicked()
    {
        Singleton<cAllianceGuideView>.Instance.Open();
    }

    /// <summary>
    /// Called when a player cancel changes that he have did on the Announcement
    /// </summary>
    public void RevertAllianceEdition(string desc, string status, int sigilId)
    {
        allianceData.AllianceDesc = desc;
        allianceData.SigilId = sigilId;
        allianceData.AllianceStatus = status;
        // Reopening shows the restored values from the cache if getDataFromServer is false, else
        // refetches from the server.
        Open(allianceData.AllianceID);
    }

    /// <summary>
    /// Called when a player applies new changes to the Announcement Data only in view
    /// </summary>
    public void UpdateDescription(string desc)
    {
        allianceData.AllianceDesc = desc;
        Singleton<cMyAllianceViewUpdated>.Instance.UpdateDescription(desc);
    }

    /// <summary>
    /// Update the Sypply Count in the View
    /// </summary>
    public void UpdateSuppliesCount()
    {
        Singleton<cMyAllianceViewUpdated>.Instance.UpdateSuppliesCount();
    }
}
