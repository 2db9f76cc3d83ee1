using System.Collections.Generic;

/// <summary>
/// A message from the game itself, e.g. how to report a player.
/// </summary>
public class mSystemMessage : mChatMessage
{
    /// <summary>
    /// The text is the English entry of "i371"."i3331", as for the alliance announcements.
    /// </summary>
    public mSystemMessage(Dictionary<string, object> jsonData)
    {
        messageId = GenericHelper.GetString("i780", jsonData);

        var data = JsonUtils.GetValue<Dictionary<string, object>>(jsonData, "i371");
        var messageText = JsonUtils.GetValue<Dictionary<string, object>>(data, "i3331");
        messageContent = JsonUtils.GetValue<string>(messageText, kGlobalConstants.LANGUAGE_KEY_ENGLISH);

        timestamp = GlobalUtils.ConvertFromUnixEpoch(JsonUtils.GetValue<double>(jsonData, "i59"));
    }

    public override ChatMessageType messageType
    {
        get { return ChatMessageType.System; }
    }
}
