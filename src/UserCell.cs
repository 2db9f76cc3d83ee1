using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cell for rendering user's message in alliance or global chat UI.
/// </summary>
public class UserCell : MessageCell
{
   /// <summary>
   /// Vip badge.
   /// </summary>
   public Image vipBadge;

   /// <summary>
   /// League badge.
   /// </summary>
   public Image leagueBadge;

   /// <summary>
   /// Sigil of alliance which user has joined.
   /// </summary>
   public Image sigil;

   /// <summary>
   /// To display league division.
   /// </summary>
   public Text leagueDivision;

   /// <summary>
   /// Username of the player.
   /// </summary>
   public Text username;

   /// <summary>
   /// Alliance name of the player.
   /// </summary>
   public Text allianceName;

   /// <summary>
   /// Timestamp when player sent message.
   /// </summary>
   public Text timestamp;

   /// <summary>
   /// Context menu button.
   /// </summary>
   public Button button;

   /// <summary>
   /// To know whether target user is my user or not.
   /// </summary>
   public bool isMine;

   /// <summary>
   /// Association between joined alliance name and sigil.
   /// </summary>
   public GameObject allianceInfo;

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
         return ChatMessageType.User;
      }
   }

   /// <summary>
   /// To set message and user data.
   /// </summary>
   /// <param name="message">Message to display.</param>
   /// <param name="username">Username of the player who sent this message.</param>
   /// <param name="allianceName">Name of the alliance which user has joined.</param>
   /// <param name="vipTier">VIP tier of the player.</param>
   /// <param name="sigilId">Sigil id of the alliance which user has joined.</param>
   /// <param name="leagueNumber">League number of the player.</param>
   /// <param name="leagueDivision">League division of the player.</param>
   /// <param name="timestamp">Time when player sent the message.</param>
   public void SetData(string message, string username, string allianceName, int vipTier, int sigilId, int leagueNumber, int leagueDivision, string timestamp)
   {
      this.message.text = message;
      this.username.text = this.isMine ? "You" : username;
      this.username.color = this.isMine ? kChat.IS_MINE_USERNAME_COLOR : kChat.USERNAME_COLOR;

      // An empty alliance name hides the sigil and name, so sigilId is only read when a name is
      // present.
      if (string.IsNullOrEmpty(allianceName))
      {
         this.allianceInfo.SetActive(false);
      }
      else
      {
         this.allianceInfo.SetActive(true);
         this.allianceName.text = allianceName;
         // sigilId must be a valid index into chatRef.sigils.
         this.sigil.sprite = this.chatRef.sigils[sigilId];
      }

      // A negative league number leaves the badge and division from the cell's previous use.
      if (leagueNumber >= 0)
      {
         this.leagueBadge.sprite = this.chatRef.leagueBadges[leagueNumber];
         this.leagueDivision.text = kChat.ROMAN_NUMERALS[leagueDivision];
      }

      this.timestamp.text = timestamp;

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
      // Same scene lookup as AllianceUserCell; chatRef stays null if no rChat exists yet.
      this.chatRef = GameObject.FindObjectOfType<rChat>();
   }
}
