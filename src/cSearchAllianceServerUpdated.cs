/*
 * Sends the alliance list and search requests through cServer and passes the replies to
 * cSearchAllianceUpdated and its view. List requests show the loader themselves and hide it on
 * both success and failure. Search requests rely on cSearchAllianceUpdated.SearchAlliance having
 * shown the loader, and both search callbacks hide it.
 */
using System.Collections.Generic;

public class cSearchAllianceServerUpdated : Singleton<cSearchAllianceServerUpdated>
{
    /** Token String */

    private const string SEARCH_ALLIANCE_STRING = "guild_info/search";
    private const string GET_ALLIANCE_LIST_STRING = "guild_info/get_list";

    protected cSearchAllianceServerUpdated() { }

    /// <summary>
    /// Method is used to fetch list of alliances from server
    /// </summary>

    public void GetAlliancesList(int pageNumber)
    {
        Singleton<SNSLoader>.Instance.Show(false);

        int UID = 0;

        // The path is base/UniqueId/page/UID, so page 2 gives
        // "guild_info/get_list/<UniqueId>/2/0", since UID is always 0 here.
        string token = GET_ALLIANCE_LIST_STRING + "/" + Singleton<cData>.Instance.GameData.UniqueId + "/" + pageNumber + "/" + UID;

        Singleton<cServer>.Instance.SendGetRequest(token, new cServer.CallBackSuccessDelegate(GetAlliancesListComplete), new cServer.CallBackErrorDelegate(GetAlliancesListFailed), kServer.REQUEST_TYPE.None, false);
    }

    // Called when the server request is finished with data
    public void GetAlliancesListComplete(Dictionary<string, object> resDict)
    {
        // The controller handles the data before the loader is hidden.
        Singleton<cSearchAllianceUpdated>.Instance.GetAlliancesComplete(resDict);
        Singleton<SNSLoader>.Instance.Hide();
    }

    // Called if the server request does not go through
    public void GetAlliancesListFailed()
    {
        Singleton<SNSLoader>.Instance.Hide();
    }

    public void SearchAlliances(string searchString)
    {
        string token = SEARCH_ALLIANCE_STRING;

        Dictionary<string, string> dic = new Dictionary<string, string>();

        dic.Add("guild_name", searchString);
        dic.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);

        Singleton<cServer>.Instance.SendPostRequest(token, dic, new cServer.CallBackSuccessDelegate(SearchAllianceComplete), new cServer.CallBackErrorDelegate(SearchAllianceFailed), kServer.REQUEST_TYPE.None, false);
    }

    private void SearchAllianceComplete(Dictionary<string, object> resDict)
    {
        Singleton<SNSLoader>.Instance.Hide();
        // Results are read from the same key as the paged list reply, so both give LoadAlliances a
        // dictionary of the same shape.
        Dictionary<string, object> tempDict = GenericHelper.GetDictionary("i490", resDict);
        if (tempDict != null && tempDict.Count > 0)
        {
            Singleton<cSearchAllianceUpdated>.Instance.SearchAllianceCompleted(tempDict);
            Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(false);
        }
        else
        {
            Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(true);
        }
        // Runs for both found and empty results, so the player can always cancel back to the
        // cached default list.
        Singleton<cSearchAllianceViewUpdated>.Instance.SetCancelSearchState(true);
    }

    private void SearchAllianceFailed()
    {
        Singleton<SNSLoader>.Instance.Hide();
        // A failed search shows an error dialog and leaves the current list and cancel button as
        // they were.
        Singleton<cCommonDialog>.Instance.Show("KEY_ERROR","KEY_NO_GUILD_FOUND",cCommonDialog.dialogButtonType.Ok,null);
    }
}
