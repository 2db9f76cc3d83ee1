/// <summary>
/// Type of a chat message, read from the message's "i447" value. User, System and Announcement are
/// kChat.GSV_CHAT_MESSAGE_TYPE_GENERAL, _SYSTEM and _ANNOUNCE.
/// </summary>
public enum ChatMessageType
{
    User = 0,
    Alliance = 1,
    System = 2,
    Announcement = 3,
    Greetings = 4
}
