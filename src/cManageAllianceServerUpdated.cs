/*
 * Sends alliance edit and disband requests and routes the replies. EditAlliance posts the
 * description, sigil and status to guild_manage/edit_alliance. Its success handler merges returned
 * user data before passing the reply to cManageAllianceUpdated, and both edit callbacks hide the
 * loader. DisbandAlliance shows the loader and posts only the uid to guild_manage/disband.
 * DisbandComplete then checks the error flags and the result flag, and calls DisbandCompleted only
 * on success.
 */
using System.Collections.Generic;

public class cManageAllianceServerUpdated : Singleton<cManageAllianceServerUpdated>
{
    protected cManageAllianceServerUpdated() { }

    private const string EDIT_ALLIANCE_URL_STRING = "guild_manage/edit_alliance";
    private string DISBAND_URL = "guild_manage/disband";

    public void EditAlliance(string desc, string status, string sigilId)
    {
        string url = EDIT_ALLIANCE_URL_STRING;
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("guild_desc", desc);
        dict.Add("guild_sigil_id", sigilId);
        dict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
        dict.Add("guild_status", status);

        Singleton<cServer>.Instance.SendPostRequest(url, dict, EditAllianceSuccess, EditAllianceFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void EditAllianceSuccess(Dictionary<string, object> respDict)
    {
        Singleton<SNSLoader>.Instance.Hide();

        // User data is updated first so that cManageAllianceUpdated sees the new values when it
        // handles the reply.
        if (respDict.ContainsKey("i4"))
        {
            Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary("i4", respDict), true);
        }

        Singleton<cManageAllianceUpdated>.Instance.EditAllianceSuccess(respDict);
    }

    public void EditAllianceFailed()
    {
        Singleton<SNSLoader>.Instance.Hide();
        Singleton<cManageAllianceUpdated>.Instance.EditAllianceFailed();
    }

    /// <summary>
    /// The reply goes to DisbandComplete, and a failed request goes to DisbandError.
    /// </summary>
    public void DisbandAlliance()
    {
        Singleton<SNSLoader>.Instance.Show(false);
        string url = DISBAND_URL;
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);

        Singleton<cServer>.Instance.SendPostRequest(url, dict, DisbandComplete, DisbandError, kServer.REQUEST_TYPE.None, false);
    }

    /// <summary>
    /// Error flags are checked in order and the first match shows its dialog and returns. The
    /// result flag i497 is read only after that: "5003" means no guild was found and "5002" means
    /// success. An absent i497 only hides the loader.
    /// </summary>
    private void DisbandComplete(Dictionary<string, object> resDict)
    {
        // i512 is checked first, so its server-busy dialog is the one shown when several flags are
        // set.
        if (Singleton<cAllianceUtills>.Instance.IsTrue("i512", resDict))
        {
            Singleton<SNSLoader>.Instance.Hide();
            Singleton<cCommonDialog>.Instance.Show("KEY_SERVER_BUSY", "KEY_SERVER_BUSY_LONG", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        // i503 and i525 lead to the same not-authorised dialog.
        if (Singleton<cAllianceUtills>.Instance.IsTrue("i503", resDict))
        {
            Singleton<SNSLoader>.Instance.Hide();
            Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_NOT_AUTHORISED", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        if (Singleton<cAllianceUtills>.Instance.IsTrue("i525", resDict))
        {
            Singleton<SNSLoader>.Instance.Hide();
            Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_NOT_AUTHORISED", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        if (Singleton<cAllianceUtills>.Instance.IsTrue("i580", resDict))
        {
            Singleton<SNSLoader>.Instance.Hide();
            Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_ACTION_DISALLOWED_DURING_WAR", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        if (Singleton<cAllianceUtills>.Instance.IsFalse("i497", resDict))
        {
            Singleton<SNSLoader>.Instance.Hide();
            Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_NO_GUILD_FOUND", cCommonDialog.dialogButtonType.Ok, null);
        }
        else if (Singleton<cAllianceUtills>.Instance.IsTrue("i497", resDict))
        {
            // DisbandCompleted runs while the loader is still showing, and the loader is hidden
            // only after it returns.
            Singleton<cManageAllianceUpdated>.Instance.DisbandCompleted();
            Singleton<SNSLoader>.Instance.Hide();
        }
        else
        {
            Singleton<SNSLoader>.Instance.Hide();
        }
    }

    /// <summary>
    /// Shows a generic error dialog whose title and body both use KEY_ERROR.
    /// </summary>
    private void DisbandError()
    {
        Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_ERROR", cCommonDialog.dialogButtonType.Ok, null);
    }
}
