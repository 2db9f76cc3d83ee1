/// <summary>
/// Cell for rendering global greeting messages.
/// </summary>
public class GreetingsCell : MessageCell
{
   /// <summary>
   /// Gets message type. e.g: System or Alliance etc.
   /// </summary>
   public override ChatMessageType messageType
   {
      get
      {
         // Global greeting cells report Greetings, while AllianceCell reports Announcement.
         return ChatMessageType.Greetings;
      }
   }

   /// <summary>
   /// To set message data.
   /// </summary>
   /// <param name="message">Message to display.</param>
   public void SetData(string message)
   {
      this.message.text = message;
   }
}
