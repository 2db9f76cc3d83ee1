using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell for rendering system message in global and alliance chat.
/// </summary>
public class SystemCell : MessageCell
{
   /// <summary>
   /// Additional text label.
   /// </summary>
   public Text text;

   /// <summary>
   /// Gets message type. e.g: System or Alliance etc.
   /// </summary>
   public override ChatMessageType messageType
   {
      get
      {
         return ChatMessageType.System;
      }
   }

   /// <summary>
   /// To set message data.
   /// </summary>
   /// <param name="message">Message to display.</param>
   public void SetData(string message)
   {
      // The extra text label is not set here.
      this.message.text = message;
   }
}
