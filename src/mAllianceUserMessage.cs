using System;
using System.Collections.Generic;

/// <summary>
/// A member's message in the alliance chat; it shows the sender's alliance title instead of the
/// alliance name.
/// </summary>
public class mAllianceUserMessage : mChatMessage
{
    public string username;
    public string rankTitle;
    public int level;
    /// <summary>
    /// League category and division counted from 0; -1 when the sender has no league.
    /// </summary>
    public int leagueNumber;
    public int leagueDivision;
    public int vipTier;
    public bool isMine;

    public mAllianceUserMessage(string messageId, string username, string rankTitle, int level, int leagueNumber, int leagueDivision, int vipTier, string messageContent, DateTime timestamp, bool isMine) : base(messageId, messageContent, timestamp)
    {
        this.username = username;
        this.rankTitle = rankTitle;
        this.level = level;
        this.leagueNumber = leagueNumber;
        this.leagueDivision = leagueDivision;
        this.vipTier = vipTier;
        this.isMine = isMine;
    }

    /// <summary>
    /// Reads one message object of the "i534" list. The title is worked out from the sender's
    /// alliance rank ("i484") and honour points ("i3245") the same way as the own title.
    /// </summary>
    public mAllianceUserMessage(Dictionary<string, object> jsonData) : base(jsonData)
    {
        username = JsonUtils.GetValue<string>(jsonData, "i31");

        level = GenericHelper.GetInt("i28", jsonData);
        vipTier = GenericHelper.GetInt("i3290", jsonData);
        rankTitle = Singleton<cAllianceUtills>.Instance.GetRankTitle(GenericHelper.GetInt("i484", jsonData), GenericHelper.GetInt("i3245", jsonData));

        mLeague league = GetSenderLeague(jsonData);
        leagueNumber = (league != null) ? league.Category - 1 : -1;
        leagueDivision = (league != null) ? league.Division - 1 : -1;
    }

    public override ChatMessageType messageType
    {
        get { return ChatMessageType.Alliance; }
    }
}
