/*
 * Turns server JSON into an alliance announcement chat message. The dictionary constructor fills
 * an English template with the first listed user name, picks a color from keywords in the result
 * and converts the numeric timestamp. The other constructor only forwards to the base class,
 * leaving messageColor at its default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class mAllianceMessage : mChatMessage
{
    private const string KickString = "kicked";
    private const string DemoteString = "demoted";
    private const string LeaveString = "left";
    private const string PromoteString = "promoted";
    private const string AppointString = "owner";
    private const string JoinString = "joined";
    private List<object> userNames;
    public Color messageColor;

    public mAllianceMessage(string messageId, string messageContent, DateTime timestamp) : base(messageId, messageContent, timestamp)
    {
    }

    public mAllianceMessage(Dictionary<string, object> jsonData){
        var data = JsonUtils.GetValue<Dictionary<string, object>>(jsonData,
            "i371");


        var messageText = JsonUtils.GetValue<Dictionary<string, object>>(data,
            "i3331");

        userNames = JsonUtils.GetValue<List<object>>(data,
            "i3332");
        
        // Needs at least one user name; only the first fills the template's {0}, so any others are
        // ignored.
        messageContent = string.Format(JsonUtils.GetValue<string>(messageText, kGlobalConstants.LANGUAGE_KEY_ENGLISH), userNames[0]);
        messageColor = SetColor(messageContent);

        double timestampData = JsonUtils.GetValue<double>(jsonData, "i59");
        timestamp = GlobalUtils.ConvertFromUnixEpoch(timestampData);
    }

    public override ChatMessageType messageType
    {
        get { return ChatMessageType.Announcement; }
    }

    Color SetColor(string messageContent){
        // Red keywords are checked first, so text containing both "left" and "joined" ends up red;
        // matching is case-sensitive substring search.
        if (messageContent.Contains(KickString) || messageContent.Contains(DemoteString) || messageContent.Contains(LeaveString))
        {
            return Color.red;
        }
        if (messageContent.Contains(PromoteString) || messageContent.Contains(AppointString) || messageContent.Contains(JoinString))
        {
            return Color.green;
        }

        return Color.white;
    }
}
