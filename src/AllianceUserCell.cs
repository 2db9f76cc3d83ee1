using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell used for alliance user messages.
/// </summary>
public class AllianceUserCell : MessageCell
{
   /// <summary>
   /// VIP badge.
   /// </summary>
   public Image vipBadge;

   /// <summary>
   /// To display league number for each user.
   /// </summary>
   public Text leagueDivision;

   /// <summary>
   /// League badge.
   /// </summary>
   public Image leagueBadge;

   /// <summary>
   /// Username label.
   /// </summary>
   public Text username;

   /// <summary>
   /// Messege timestamp.
   /// </summary>
   public Text timestamp;

   /// <summary>
   /// To display alliance rank.
   /// </summary>
   public Text rank;

   /// <summary>
   /// To know whether target user is my user or not.
   /// </summary>
   public bool isMine;

   /// <summary>
   /// Context menu button.
   /// </summary>
   public Button button;

   /// <summary>
   /// Gets reference to chat view script.
   /// </summary>
   private rChat chatRef { get; set; }

   /// <summary>
   /// Gets message type. e.g: System or Alliance etc.
   /// </summary>
   public override ChatMessageType messageType
   {
      get
      {
         return ChatMessageType.Alliance;
      }
   }

   /// <summary>
   /// To set all data for this cell.
   /// </summary>
   /// <param name="message">Message to display.</param>
   /// <param name="username">Username of the player who sent this message.</param>
   /// <param name="vipTier">VIP tier of the player.</param>
   /// <param name="leagueNumber">League number of the player.</param>
   /// <param name="leagueDivision">League division of the player.</param>
   /// <param name="timestamp">Time when player sent the message.</param>
   /// <param name="rank">Rank of the player.</param>
   public void SetData(string message, string username, int vipTier, int leagueNumber, int leagueDivision, string timestamp, string rank)
   {
      this.message.text = message;
      // isMine must be set before SetData, because both the label and the colour are picked from
      // it.
      this.username.text = this.isMine ? "You" : username;
      this.username.color = this.isMine ? kChat.IS_MINE_USERNAME_COLOR : kChat.USERNAME_COLOR;

      // A negative league number means no league; the badge and division are then left as they
      // were on the reused cell.
      if (leagueNumber >= 0)
      {
         // Both arrays are indexed directly, so the league number must be inside leagueBadges and
         // the division inside ROMAN_NUMERALS.
         this.leagueBadge.sprite = this.chatRef.leagueBadges[leagueNumber];
         this.leagueDivision.text = kChat.ROMAN_NUMERALS[leagueDivision];
      }

      this.timestamp.text = timestamp;
      this.rank.text = rank;

      // The context-menu button is turned off on the player's own messages.
      this.button.enabled = !this.isMine;
   }

   /// <summary>
   /// Unity's API. get Called when this script is enabled for first time.
   /// </summary>
   private void Awake()
   {
      this.Init();
   }

   /// <summary>
   /// Initializes reference to chat view script.
   /// </summary>
   private void Init()
   {
      // Looked up in Awake, so an rChat must already be in the scene when this cell is created.
      this.chatRef = GameObject.FindObjectOfType<rChat>();
   }
}
