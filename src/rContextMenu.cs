using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// References for the buttons and labels of the chat context menu. Ignore and report are shown
/// in the global chat, supply in the alliance chat.
/// </summary>
public class rContextMenu : MonoBehaviour
{
   public GameObject ignoreButton;
   public GameObject reportButton;
   public GameObject supplyButton;

   public Text scoutText;
   public Text messageText;
   public Text sendGiftText;
   public Text ignoreText;
   public Text reportText;
   public Text supplyText;
}
