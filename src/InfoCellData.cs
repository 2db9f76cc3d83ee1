using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// General info cell for global and alliance chat UI.
/// </summary>
public abstract class InfoCellData : MonoBehaviour
{
   /// <summary>
   /// Message to display.
   /// </summary>
   [SerializeField]
   private Text message;

   /// <summary>
   /// Initializes cell data.
   /// </summary>
   /// <param name="message">To display.</param>
   /// <param name="noText">No button label.</param>
   /// <param name="yesText">Yes button label.</param>
   public virtual void Init(string message, string noText = null, string yesText = null)
   {
      // The base cell uses only the message, and the button labels are ignored unless a subclass
      // overrides this method.
      this.Message.text = message;
   }

   /// <summary>
   /// Gets Message Text field.
   /// </summary>
   public Text Message
   {
      get
      {
         return this.message;
      }
   }
}
