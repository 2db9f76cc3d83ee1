using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Context menu that appears when player press on other player's message.
/// </summary>
public class ChatContextMenu : MonoBehaviour
{
   /// <summary>
   /// To display name of the other player.
   /// </summary>
   public Text username;

   /// <summary>
   /// To display level of the other player.
   /// </summary>
   public Text level;

   /// <summary>
   /// To initialize Context menu in ui.
   /// </summary>
   public void SetData(string username, int level)
   {
      this.username.text = username;
      // Only the given level is shown; no localization is applied.
      this.level.text = level.ToString();
   }
}
