/*
 * Sends the create-alliance request and handles the reply. CreateAlliance shows the loader and
 * posts the form fields to guild_manage/create, with CreateAllianceSuccess and
 * CreateAllianceFailed as callbacks. On success, ParseResponse checks the profanity and
 * duplicate-name flags, then stores the alliance name and merges returned user data. The create
 * controller is told only when the player has an alliance name set. Each callback path hides the
 * loader.
 */
using System;
using System.Collections.Generic;

public class cCreateAllianceServerUpdated : Singleton<cCreateAllianceServerUpdated>
{
    protected cCreateAllianceServerUpdated() { }

    private const string CREATE_ALLIANCE_URL_STRING = "guild_manage/create";

    public void CreateAlliance(string name, string desc, string status, string sigilId)
    {
        Singleton<SNSLoader>.Instance.Show(false);
        string url = CREATE_ALLIANCE_URL_STRING;
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("guild_desc", desc);
        dict.Add("guild_sigil_id", sigilId);
        dict.Add("guild_name", name);
        dict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
        dict.Add("guild_status", status);

        Singleton<cServer>.Instance.SendPostRequest(url, dict, CreateAllianceSuccess, CreateAllianceFailed, kServer.REQUEST_TYPE.None, false);
    }

    /// <summary>
    /// The bool from ParseResponse is not used here. The AllianceName check alone decides whether
    /// cCreateAllianceUpdated runs its success step.
    /// </summary>
    public void CreateAllianceSuccess(Dictionary<string, object> respDict)
    {
        ParseResponse(respDict);

        // ensure that alliance details are assigned
        if (Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName != null)
        {
            Singleton<cCreateAllianceUpdated>.Instance.CreateAllianceSuccess();
        }

        Singleton<SNSLoader>.Instance.Hide();
    }

    public void CreateAllianceFailed()
    {
        Singleton<SNSLoader>.Instance.Hide();
    }

    /// <summary>
    /// Profanity is checked before name duplication, so a reply with both flags shows only the
    /// profanity dialog. Either dialog returns false before any player data is written.
    /// </summary>
    private bool ParseResponse(Dictionary<string, object> respDict)
    {
        string profanityFlag = GenericHelper.GetString("i481", respDict);
        string duplicateNameFlag = GenericHelper.GetString("i483", respDict);

        Singleton<SNSLoader>.Instance.Hide();
        if (profanityFlag != null && profanityFlag.Equals("5002"))
        {
            Singleton<cCommonDialog>.Instance.Show("KEY_PROFANITY_ALERT", "KEY_PROFANE_NAME", cCommonDialog.dialogButtonType.Ok, null);
            return false;
        }
        if (duplicateNameFlag != null && duplicateNameFlag.Equals("5002"))
        {
            Singleton<cCommonDialog>.Instance.Show("KEY_NAME_TAKEN", "KEY_THIS_NAME_IS_TAKEN", cCommonDialog.dialogButtonType.Ok, null);
            return false;
        }

        if (respDict.ContainsKey("i452"))
        {
            Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName = GenericHelper.GetString("i452", respDict);
        }

        if (respDict.ContainsKey("i4"))
        {
            // Returned user data under i4 is merged after the alliance name is stored.
            Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary("i4", respDict), true);
        }

        return true;
    }
}
