using System;
using Tacticsoft;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Generic message cell for alliance and global chat.
/// </summary>
public abstract class MessageCell : TableViewCell
{
   /// <summary>
   /// Serializable so the event can be wired in the Inspector; it passes the row and the new
   /// height.
   /// </summary>
   [Serializable]
   public class CellHeightChangedEvent : UnityEvent<int, float>
   {
   }

   public CellHeightChangedEvent onCellHeightChanged;
   public float baseHeight;
   public LayoutElement layoutElement;

   /// <summary>
   /// Message to display.
   /// </summary>
   public Text message;

   /// <summary>
   /// Gets message type. e.g: System or Alliance etc.
   /// </summary>
   public abstract ChatMessageType messageType { get; }

   /// <summary>
   /// Gets or sets which cell row it is.
   /// </summary>
   public int row { get; set; }

   /// <summary>
   /// Called once per frame.
   /// </summary>
   private void Update()
   {
      this.AdjustHeight();
   }

   /// <summary>
   /// To dynamically adjust height of each message cell.
   /// </summary>
   private void AdjustHeight()
   {
      // Total height is baseHeight plus the text height, e.g. 40 + 62 = 102.
      float height = this.message.rectTransform.rect.height;
      float totalHeight = this.baseHeight + height;

      this.layoutElement.minHeight = totalHeight;
      this.layoutElement.preferredHeight = totalHeight;

      // Fires every frame even when the height has not changed, so listeners should allow for
      // repeated equal values.
      this.onCellHeightChanged.Invoke(this.row, totalHeight);
   }
}
