using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references for the chat panel.
/// </summary>
public class rChat : MonoBehaviour
{
   /// <summary>
   /// League badges, indexed by league number counted from 0.
   /// </summary>
   public Sprite[] leagueBadges;

   /// <summary>
   /// Alliance sigils, indexed by sigil id.
   /// </summary>
   public Sprite[] sigils;

   /// <summary>
   /// Menu that opens on another player's message.
   /// </summary>
   public ChatContextMenu contextMenu;

   /// <summary>
   /// Arrow on the button that slides the panel, and its two sprites.
   /// </summary>
   public Image sliderButtonArrow;
   public Sprite openSliderArrow;
   public Sprite closeSliderArrow;

   /// <summary>
   /// Animator of the panel; its "Open" integer is 0 hidden, 1 closed, 2 open.
   /// </summary>
   public Animator chatPanelAnimator;

   /// <summary>
   /// Field where the player types a message.
   /// </summary>
   public InputField messageInputField;

   /// <summary>
   /// Tabs, their labels and the sprites of the selected and the other tab.
   /// </summary>
   public Image globalTab;
   public Image allianceTab;
   public Text globalText;
   public Text allianceText;
   public Sprite activeTabSprite;
   public Sprite inActiveTabSprite;

   /// <summary>
   /// Shown on the alliance tab while the player has no alliance.
   /// </summary>
   public GameObject allianceNotJoined;
   public Text allianceNotJoinedText1;
   public Text allianceNotJoinedText2;

   /// <summary>
   /// Shows the time left of a chat ban.
   /// </summary>
   public BasicInfoCellController banTimerCell;

   /// <summary>
   /// Yes/no cell, used to confirm a report.
   /// </summary>
   public ActionCellController actionCellController;

   /// <summary>
   /// Cell that shows a short notice.
   /// </summary>
   public BasicInfoCellController basicInfoCellController;
}
