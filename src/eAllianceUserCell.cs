using UnityEngine;

/// <summary>
/// To detect player mouse click on cell in alliance list.
/// </summary>
public class eAllianceUserCell : MonoBehaviour
{
   /// <summary>
   /// Reference to this alliance user cell script.
   /// </summary>
   public AllianceUserCell userCell;

   /// <summary>
   /// Called while player clicks on alliance user cell.
   /// </summary>
   public void OnMessageClicked()
   {
      // Only the row is passed; cChat resolves the sender from it, so row must be current for this
      // reused cell.
      Singleton<cChat>.Instance.OpenContextMenu(this.userCell.row);
   }
}
