using UnityEngine;

/// <summary>
/// To detect player's click event on cell in global chat list.
/// </summary>
public class eUserCell : MonoBehaviour
{
   /// <summary>
   /// Reference to this user cell script.
   /// </summary>
   public UserCell userCell;

   /// <summary>
   /// Called while player clicks on user cell.
   /// </summary>
   public void OnMessageClicked()
   {
      // The row identifies the message, so cell rows must match the table data.
      Singleton<cChat>.Instance.OpenContextMenu(this.userCell.row);
   }
}
