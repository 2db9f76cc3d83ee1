using System.Collections.Generic;

/// <summary>
/// Chat model: messages parsed from the last poll wait in the undisplayed lists until cChat moves
/// them to the displayed lists, which keep only the newest messages.
/// </summary>
public class mChat
{
    public SizeLimitedList<mChatMessage> displayedGlobalMessages;
    public SizeLimitedList<mChatMessage> displayedAllianceMessages;

    public List<mChatMessage> undisplayedGlobalMessages;
    public List<mChatMessage> undisplayedAllianceMessages;

    /// <summary>
    /// maxMessageCount is the size limit of each displayed list.
    /// </summary>
    public mChat(int maxMessageCount)
    {
        displayedGlobalMessages = new SizeLimitedList<mChatMessage>(maxMessageCount);
        displayedAllianceMessages = new SizeLimitedList<mChatMessage>(maxMessageCount);

        undisplayedGlobalMessages = new List<mChatMessage>();
        undisplayedAllianceMessages = new List<mChatMessage>();
    }
}
