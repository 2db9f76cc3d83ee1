/// <summary>
/// The welcome text shown in the chat.
/// </summary>
public class mGreetingsMessage : mChatMessage
{
    public override ChatMessageType messageType
    {
        get { return ChatMessageType.Greetings; }
    }
}
