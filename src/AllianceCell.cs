using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell used for alliance greeting messages.
/// </summary>
public class AllianceCell : MessageCell
{
   /// <summary>
   /// Badge of alliance.
   /// </summary>
   public Image badge;

   /// <summary>
   /// Gets message type. e.g: System or Alliance etc.
   /// </summary>
   public override ChatMessageType messageType
   {
      get
      {
         return ChatMessageType.Announcement;
      }
   }

   /// <summary>
   /// Called on setting message data and color.
   /// </summary>
   /// <param name="message">Message to display.</param>
   /// <param name="color">Color to display message in.</param>
   public void SetData(string message, Color color)
   {
      // The colour is set for each message because the cell is reused for messages in different
      // colours.
      this.message.text = message;
      this.message.color = color;
   }
}
