using System;
using System.Collections.Generic;

/// <summary>
/// A player's message in the global chat.
/// </summary>
public class mUserMessage : mChatMessage
{
    public string username;
    public string allianceName;
    public int level;
    /// <summary>
    /// League category and division counted from 0, as ChatUtils gives them for the own player;
    /// -1 when the sender has no league.
    /// </summary>
    public int leagueNumber;
    public int leagueDivision;
    public int sigilId;
    public int vipTier;
    public bool isMine;

    public mUserMessage(string messageId, string username, string allianceName, int level, int leagueNumber, int leagueDivision, int sigilId, int vipTier, string messageContent, DateTime timestamp, bool isMine) : base(messageId, messageContent, timestamp)
    {
        this.username = username;
        this.allianceName = allianceName;
        this.level = level;
        this.leagueNumber = leagueNumber;
        this.leagueDivision = leagueDivision;
        this.sigilId = sigilId;
        this.vipTier = vipTier;
        this.isMine = isMine;
    }

    /// <summary>
    /// Reads one message object of the "i372" list. The name, text and time must be present;
    /// a sender without an alliance has no "i452" name, which hides the alliance in the cell.
    /// </summary>
    public mUserMessage(Dictionary<string, object> jsonData) : base(jsonData)
    {
        username = JsonUtils.GetValue<string>(jsonData, "i31");

        level = GenericHelper.GetInt("i28", jsonData);
        vipTier = GenericHelper.GetInt("i3290", jsonData);
        allianceName = GenericHelper.GetString("i452", jsonData);
        sigilId = GenericHelper.GetInt("i3457", jsonData);

        mLeague league = GetSenderLeague(jsonData);
        leagueNumber = (league != null) ? league.Category - 1 : -1;
        leagueDivision = (league != null) ? league.Division - 1 : -1;
    }

    public override ChatMessageType messageType
    {
        get { return ChatMessageType.User; }
    }
}
