/*
 * Handles joining an existing alliance. JoinAlliance blocks players below the minimum join level
 * with a dialog; otherwise it stores the alliance info and sends a Join message through
 * cAllianceMessageServer. JoinAllianceSuccess reads that stored info, so it must come after
 * JoinAlliance. It copies the alliance fields into the player's data as a rank 3 member, sets the
 * search controller's getDataFromServer flag, raises OnAllianceJoined and opens the welcome
 * dialog.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class cJoinAlliance : Singleton<cJoinAlliance>
{
    protected cJoinAlliance() { }

    public UnityEvent OnAllianceJoined;
    private mAllianceDetailInfo allianceInfo;

    private void Awake()
    {
        // Stays null until Awake creates it, so listeners must subscribe after that.
        OnAllianceJoined = new UnityEvent();
    }

    public void JoinAlliance(mAllianceDetailInfo info, string message)
    {
        if (Singleton<cData>.Instance.PlayerData.Level < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMinJoinLevel)
        {
            // Both variables hold text that is already localized, which is why ShowText is used
            // here rather than Show with keys.
            string titleLocaleKey = Singleton<cLocale>.Instance.GetString("KEY_OOPS");
            string descLocaleKey = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_LEVEL_TOO_LOW_TO_JOIN_ALLIANCE",
                                                                                            new Dictionary<string, string> { { "FMT_LEVEL", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMinJoinLevel.ToString() } });
            Singleton<cCommonDialog>.Instance.ShowText(titleLocaleKey, descLocaleKey, cCommonDialog.dialogButtonType.Ok, null);
            return;
        }

        // Stored for JoinAllianceSuccess, which copies its fields into the player data.
        allianceInfo = info;

        Singleton<cAllianceMessageServer>.Instance.SendMessage(AllianceMessageTypes.MessageType.Join, message, null, allianceInfo.AllianceID, null);
    }

    public void JoinAllianceSuccess()
    {
        Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId = allianceInfo.AllianceID;
        Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName = allianceInfo.AllianceName;
        Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil = allianceInfo.SigilId;
        Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceHonorPoints = allianceInfo.AllianceHonorPoints;
        Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceWarPoints = allianceInfo.WarPointsInt;
        // Rank 3 is the member rank, which cAllianceUtills resolves into a tier by war points.
        Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 3;
        Singleton<cSearchAllianceUpdated>.Instance.getDataFromServer = true;
        OnAllianceJoined.Invoke();

        Singleton<cWelcomeToAlliance>.Instance.Open(allianceInfo.AllianceName, cWelcomeToAlliance.DialogType.JoinAlliance);
    }
}
