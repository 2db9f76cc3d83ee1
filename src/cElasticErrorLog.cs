/*
 * Posts a client error report to a remote collector. It gathers the user id, player name, OS,
 * device model, build version and the caller's error data into a JSON message body and sends it as
 * a form POST. The request is started and never awaited, so nothing here learns whether it
 * arrived.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class cElasticErrorLog : Singleton<cElasticErrorLog>
{
    public cElasticErrorLog()
    {
    }

    public void SendError(string logString, string stackTrace, string errorType, string json = "")
    {
        string url = "http://errors.example/000000000000/ClientErrors";
        string playerName = string.Empty;
        string stackTraceString = string.Format("Stack Trace: {0}, {1}", logString, stackTrace);
        string userId = "none";
        // Without game data, the built-in url and the user id "none" are kept; without player
        // data, the name stays empty.
        if (Singleton<cData>.Instance.GameData != null)
        {
            if (Singleton<cData>.Instance.GameData.ElasticUrl != null)
            {
                url = Singleton<cData>.Instance.GameData.ElasticUrl;
            }

            if (Singleton<cData>.Instance.GameData.UniqueId != null)
            {
                userId = Singleton<cData>.Instance.GameData.UniqueId;
            }
        }

        if (Singleton<cData>.Instance.PlayerData != null)
        {
            playerName = Singleton<cData>.Instance.PlayerData.PlayerName;
        }

        WWWForm panel = new WWWForm();
        Dictionary<string, object> errorMessage = new Dictionary<string, object>();
        errorMessage.Add("UserID", userId);
        errorMessage.Add("UserName", playerName);
        errorMessage.Add("OS", SystemInfo.operatingSystem);
        errorMessage.Add("Platform", "GooglePlay");
        errorMessage.Add("DeviceType", SystemInfo.deviceModel);
        errorMessage.Add("ClientVersion", config.DISPLAY_BUILD_VERSION);
        errorMessage.Add("ErrorCode", errorType);
        errorMessage.Add("CrashDump", stackTraceString);
        errorMessage.Add("CustomJSON", json);
        // The JSON report travels in the MessageBody field, next to the fixed Action and Version
        // fields.
        panel.AddField("Action", "SendMessage");
        panel.AddField("Version", "2012-11-05");
        panel.AddField("MessageBody", GenericHelper.ConvertDictionaryToJSON(errorMessage));
        WWW www = new WWW(url, panel);
    }
}
