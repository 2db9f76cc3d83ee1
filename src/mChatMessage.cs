using System;
using System.Collections.Generic;

/// <summary>
/// Base of every chat message; the message type picks the cell that shows it.
/// </summary>
public abstract class mChatMessage
{
    public string messageId;
    public string messageContent;
    /// <summary>
    /// UTC time the message was sent.
    /// </summary>
    public DateTime timestamp;

    protected mChatMessage()
    {
    }

    protected mChatMessage(string messageId, string messageContent, DateTime timestamp)
    {
        this.messageId = messageId;
        this.messageContent = messageContent;
        this.timestamp = timestamp;
    }

    /// <summary>
    /// Reads the id ("i780"), text ("i371") and time ("i59") of a player's message; the text and
    /// time must be present.
    /// </summary>
    protected mChatMessage(Dictionary<string, object> jsonData)
    {
        messageId = GenericHelper.GetString("i780", jsonData);
        messageContent = JsonUtils.GetValue<string>(jsonData, "i371");
        timestamp = GlobalUtils.ConvertFromUnixEpoch(JsonUtils.GetValue<double>(jsonData, "i59"));
    }

    public abstract ChatMessageType messageType { get; }

    /// <summary>
    /// The sender's league, from the league id ("i3461") of the message; null when the message has
    /// none or the id is not in the league data.
    /// </summary>
    protected static mLeague GetSenderLeague(Dictionary<string, object> jsonData)
    {
        string leagueId = GenericHelper.GetString("i3461", jsonData);
        if (string.IsNullOrEmpty(leagueId) || !Singleton<cData>.Instance.GameData.LeaguesData.ContainsKey(leagueId))
        {
            return null;
        }
        return GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, leagueId);
    }
}
