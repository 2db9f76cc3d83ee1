using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell that contains two buttons.
/// </summary>
public class ActionInfoCell : InfoCellData
{
   /// <summary>
   /// Back button label.
   /// </summary>
   [SerializeField]
   private Text noText;

   /// <summary>
   /// Yes button label.
   /// </summary>
   [SerializeField]
   private Text yesText;

   /// <summary>
   /// Initializes cell data.
   /// </summary>
   /// <param name="message">Message to display.</param>
   /// <param name="noText">No button label.</param>
   /// <param name="yesText">Yes button label.</param>
   public override void Init(string message, string noText, string yesText)
   {
      // Labels go through the locale, so noText and yesText are keys such as "KEY_NO", not display
      // text.
      this.Message.text = message;
      Singleton<cLocale>.Instance.SetLabelString(noText, this.NoText);
      Singleton<cLocale>.Instance.SetLabelString(yesText, this.YesText);
   }

   /// <summary>
   /// Gets Back button Text field.
   /// </summary>
   public Text NoText
   {
      get
      {
         return this.noText;
      }
   }

   /// <summary>
   /// Gets Yes Button Text field.
   /// </summary>
   public Text YesText
   {
      get
      {
         return this.yesText;
      }
   }
}
