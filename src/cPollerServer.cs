/*
 * Builds the poll request path and relays the server's answer to cPoller. A successful response is
 * forwarded only when its return code equals a fixed value, and a failed request clears the
 * pending flag and shows an error dialog.
 */
using UnityEngine;
using System;
using System.Text;
using fastJSON;
using System.Collections.Generic;

public class cPollerServer : Singleton<cPollerServer>
{
    private const string POLL_URL_STRING = "pl/f/";

    protected cPollerServer() { }

    public void Poll()
    {
        //all data in single url             
        string completeServerString = POLL_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + Singleton<cGifts>.Instance.LatestSupplyTimeStamp + "/"
            + Singleton<cGifts>.Instance.LatestGiftTimeStamp + "/" + Singleton<cGifts>.Instance.GetGiftWindowSizeToRetrieve()
            + "/" + Singleton<cPlayerPrefs>.Instance.LatestNewsTimestamp;
        Singleton<cServer>.Instance.SendGetRequest(completeServerString, new cServer.CallBackSuccessDelegate(PollComplete), new cServer.CallBackErrorDelegate(PollFailed), kServer.REQUEST_TYPE.Poller, false);
    }

    public void PollComplete(Dictionary<string, object> responseDict)
    {
        string returnCode = GenericHelper.GetString("i8", responseDict);
        if (returnCode.Equals("5005"))
        {
            Singleton<cPoller>.Instance.PollComplete(responseDict);
        }
    }
    public void PollFailed()
    {
        Singleton<cPoller>.Instance.PollFailed();
        // Clears the pending flag before showing the dialog, so polling can resume whether or not
        // the dialog is dismissed.
        Singleton<cCommonDialog>.Instance.Show(Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the poller?", cCommonDialog.dialogButtonType.Ok, null);
    }

    
}
