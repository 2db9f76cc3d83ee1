using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// View for the chat panel.
/// </summary>
public class cChatView : Singleton<cChatView>
{
   /// <summary>
   /// Gets or sets reference to chat view script.
   /// </summary>
   public rChat chatRef { get; set; }

   /// <summary>
   /// Whether the player is currently banned from chat.
   /// </summary>
   private bool ischatBanned;

   /// <summary>
   /// Chat ban time in seconds.
   /// </summary>
   private int banTime;

   /// <summary>
   /// Username of the user which player wants to ignore.
   /// </summary>
   private string _userToIgnore;

   /// <summary>
   /// Current active chat type.
   /// </summary>
   private SNS.ChatType activeChat;

   /// <summary>
   /// Reference to Context Menu script.
   /// </summary>
   private rContextMenu contextMenuRef;

   /// <summary>
   /// Initializes chat view.
   /// </summary>
   public void Init()
   {
      // Takes the first rChat found in the loaded scene, so Init must run after that object
      // exists; every later member of this view reads chatRef.
      chatRef = GameObject.FindObjectOfType<rChat>();
      contextMenuRef = chatRef.contextMenu.GetComponent<rContextMenu>();
      // Runs before the first tab switch, so the input field already has its limit when a tab
      // first unlocks it.
      this.SetInputMessageCharacterLimit();
      // Global is the starting tab, so a later click on the Global tab returns early and does not
      // call SwitchTab.
      this.activeChat = SNS.ChatType.Global;
      this.LocalizeLabels();
   }

   /// <summary>
   /// To register for events.
   /// </summary>
   private void OnEnable()
   {
      // The ban listener is added here but not removed in OnDisable, so it stays on cChat's event
      // after this view is disabled.
      Singleton<cChat>.Instance.OnChatBanEvent.AddListener(this.OnChatBan);
      // Leaving, being kicked and disbanding all share one handler, and joining and creating share
      // another.
      Singleton<cMyAllianceUpdated>.Instance.OnAllianceLeave.AddListener(this.OnAllianceLeftDisbandedKicked);
      Singleton<cInbox>.Instance.OnPlayerKicked.AddListener(this.OnAllianceLeftDisbandedKicked);

      Singleton<cJoinAlliance>.Instance.OnAllianceJoined.AddListener(this.OnAllianceJoinedOrCreated);
      Singleton<cCreateAllianceUpdated>.Instance.OnCreateAlliance.AddListener(this.OnAllianceJoinedOrCreated);
      Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.AddListener(this.OnAllianceLeftDisbandedKicked);
   }

   /// <summary>
   /// Removes added event listeners.
   /// </summary>
   private void OnDisable()
   {
      Singleton<cMyAllianceUpdated>.Instance.OnAllianceLeave.RemoveListener(this.OnAllianceLeftDisbandedKicked);
      Singleton<cInbox>.Instance.OnPlayerKicked.RemoveListener(this.OnAllianceLeftDisbandedKicked);
      Singleton<cJoinAlliance>.Instance.OnAllianceJoined.RemoveListener(this.OnAllianceJoinedOrCreated);
      Singleton<cCreateAllianceUpdated>.Instance.OnCreateAlliance.RemoveListener(this.OnAllianceJoinedOrCreated);
      Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.RemoveListener(this.OnAllianceLeftDisbandedKicked);
   }

   /// <summary>
   /// To open chat panel.
   /// </summary>
   public void OpenChatPanel()
   {
      this.chatRef.sliderButtonArrow.sprite = this.chatRef.closeSliderArrow;
      // Animator parameter "Open": 2 is open, 1 is closed and 0 is hidden, matching the three
      // methods.
      this.chatRef.chatPanelAnimator.SetInteger("Open", 2);
   }

   /// <summary>
   /// To close chat panel.
   /// </summary>
   public void CloseChatPanel()
   {
      this.chatRef.sliderButtonArrow.sprite = this.chatRef.openSliderArrow;
      this.chatRef.chatPanelAnimator.SetInteger("Open", 1);
   }

   /// <summary>
   /// To hide chat panel.
   /// </summary>
   public void HideChatPanel()
   {
      this.chatRef.sliderButtonArrow.sprite = this.chatRef.closeSliderArrow;
      this.chatRef.chatPanelAnimator.SetInteger("Open", 0);
   }

   /// <summary>
   /// Sets the character limit of the message input field.
   /// </summary>
   public void SetInputMessageCharacterLimit()
   {
      this.chatRef.messageInputField.characterLimit = ChatUtils.inputMessageCharacterLimit;
   }

   /// <summary>
   /// On user input chat tab get clicked this function invoked.
   /// </summary>
   public void ChatTabClicked(SNS.ChatType type)
   {
      // Clicking the tab that is already active does nothing, so the sibling-index moves below are
      // never applied twice in a row from here.
      if (this.activeChat == type)
      {
         return;
      }

      this.activeChat = type;
      this.SwitchTab();
   }

   /// <summary>
   /// To switch between alliance and global tab.
   /// </summary>
   private void SwitchTab()
   {
      if (this.activeChat == SNS.ChatType.Alliance)
      {
         this.chatRef.allianceTab.sprite = this.chatRef.activeTabSprite;
         this.chatRef.globalTab.sprite = this.chatRef.inActiveTabSprite;

         // Dark text for the selected tab, gold text for the other one; the Global branch swaps
         // these two colours.
         this.chatRef.allianceText.color = new Color(45.0f / 255, 39.0f / 255, 20.0f / 255, 1.0f);
         this.chatRef.globalText.color = new Color(242.0f / 255, 188.0f / 255, 76.0f / 255, 1.0f);

         // Moves the input field's parent and the inactive tab back in the sibling order; the
         // steps are relative to the current index, so they rely on the layout left by the
         // previous switch.
         int messageInputFieldSiblingIndex = this.chatRef.messageInputField.transform.parent.GetSiblingIndex();
         this.chatRef.messageInputField.transform.parent.SetSiblingIndex(messageInputFieldSiblingIndex - 1);

         int globalTabSiblingIndex = this.chatRef.globalTab.transform.GetSiblingIndex();
         this.chatRef.globalTab.transform.SetSiblingIndex(globalTabSiblingIndex - 2);

         this.contextMenuRef.ignoreButton.SetActive(false);
         this.contextMenuRef.reportButton.SetActive(false);
         this.contextMenuRef.supplyButton.SetActive(true);
         this.chatRef.allianceNotJoined.SetActive(false);

         this.SetInputFieldInteractable(true);
         // An empty or null AllianceId means no alliance, so the input stays locked and the join
         // prompt is shown.
         if (string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId))
         {
            this.SetInputFieldInteractable(false);
            this.chatRef.allianceNotJoined.SetActive(true);
         }
      }
      else if (this.activeChat == SNS.ChatType.Global)
      {
         this.chatRef.allianceTab.sprite = this.chatRef.inActiveTabSprite;
         this.chatRef.globalTab.sprite = this.chatRef.activeTabSprite;

         this.chatRef.allianceText.color = new Color(242.0f / 255, 188.0f / 255, 76.0f / 255, 1.0f);
         this.chatRef.globalText.color = new Color(45.0f / 255, 39.0f / 255, 20.0f / 255, 1.0f);

         int messageInputFieldSiblingIndex = this.chatRef.messageInputField.transform.parent.GetSiblingIndex();
         this.chatRef.messageInputField.transform.parent.SetSiblingIndex(messageInputFieldSiblingIndex - 1);

         int allianceTabSiblingIndex = this.chatRef.allianceTab.transform.GetSiblingIndex();
         this.chatRef.allianceTab.transform.SetSiblingIndex(allianceTabSiblingIndex - 2);

         this.contextMenuRef.ignoreButton.SetActive(true);
         this.contextMenuRef.reportButton.SetActive(true);
         this.contextMenuRef.supplyButton.SetActive(false);

         // Unlock first, then lock again if a ban is running, so the global tab keeps the ban
         // state across tab changes.
         this.SetInputFieldInteractable(true);
         if (this.ischatBanned)
         {
            this.chatRef.banTimerCell.Show(ChatUtils.FormatTime(this.banTime));
            this.SetInputFieldInteractable(false);
         }
      }
   }

   /// <summary>
   /// Called when the player left an alliance, the alliance was disbanded or the player was kicked.
   /// Locks the input field while the alliance tab is active.
   /// </summary>
   private void OnAllianceLeftDisbandedKicked()
   {
      // Only the alliance tab is locked here; on the global tab the alliance state is checked
      // again in SwitchTab when the player returns.
      if (this.activeChat == SNS.ChatType.Alliance)
      {
         this.SetInputFieldInteractable(false);
         this.chatRef.allianceNotJoined.SetActive(true);
      }
   }

   /// <summary>
   /// Called when the player joined or created an alliance.
   /// Unlocks the input field.
   /// </summary>
   private void OnAllianceJoinedOrCreated()
   {
      // Runs on either tab; the input field stays locked on the global tab while a chat ban is active.
      if (!(this.activeChat == SNS.ChatType.Global && this.ischatBanned))
      {
         this.SetInputFieldInteractable(true);
      }
      this.chatRef.allianceNotJoined.SetActive(false);
   }

   /// <summary>
   /// To open context menu.
   /// </summary>
   public void OpenContextMenu(string username, int level)
   {
      // A context menu is not opened while a confirm or info cell is showing, so the two never
      // overlap.
      if (this.chatRef.actionCellController.IsOpen || this.chatRef.basicInfoCellController.IsOpen)
      {
         return;
      }

      ChatContextMenu contextMenu = this.chatRef.contextMenu;
      contextMenu.gameObject.SetActive(true);
      contextMenu.SetData(username, level);
   }

   /// <summary>
   /// To close context menu.
   /// </summary>
   public void CloseContextMenu()
   {
      ChatContextMenu contextMenu = this.chatRef.contextMenu;
      contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called on user presses scout button in context menu.
   /// </summary>
   /// <param name="username">Username of target user.</param>
   public void OnScoutButtonClicked(string username)
   {
      Singleton<cIso>.Instance.GetUserInventory(username);
   }

   /// <summary>
   /// Called on user presses message button in context menu.
   /// </summary>
   /// <param name="username">Username of target user.</param>
   public void OnMessageButtonClicked(string username)
   {
      Singleton<cInbox>.Instance.NewMessage(username);
   }

   /// <summary>
   /// Called on user presses supply button in context menu.
   /// </summary>
   /// <param name="userName">Username of target user.</param>
   public void OnSupplyButtonClicked(string userName)
   {
      Singleton<cMyAllianceUpdated>.Instance.SendSupply(userName);
   }

   /// <summary>
   /// Called on user presses send gift button in context menu.
   /// </summary>
   /// <param name="username">Username of target user.</param>
   public void OnSendGiftButtonClicked(string username)
   {
      // Gifts left for this player, e.g. a max of 5 with 5 already sent gives 0 and shows the
      // limit dialog.
      var limit = Singleton<cData>.Instance.GameData.MaxGiftSendAllowed - Singleton<cData>.Instance.PlayerData.SendGiftCount;
      if (limit > 0)
      {
         Singleton<cGifts>.Instance.SendGift(username);
      }
      else
      {
         Singleton<cCommonDialog>.Instance.Show("KEY_UNABLE_TO_SEND_GIFT", "KEY_CHAT_GIFT_LIMIT_REACHED", cCommonDialog.dialogButtonType.Ok, null);
      }
   }

   /// <summary>
   /// Called on user presses ignore button in context menu.
   /// </summary>
   /// <param name="username">Username of target user.</param>
   public void OnIgnoreButtonClicked(string username)
   {
      // Kept in a field because the ignore confirm callback takes no arguments and reads the name
      // from here.
      this._userToIgnore = username;
      string confirmationMessage = GenericHelper.FormatIgnoreConfirmationString(username);

      this.StartCoroutine(this.chatRef.basicInfoCellController.Show(confirmationMessage, Singleton<cData>.Instance.GameData.ChatDisplayTime, callback: this.IgnoreUserConfirmed));
   }

   /// <summary>
   /// Called on user presses report button in context menu.
   /// </summary>
   /// <param name="username">Username of target user.</param>
   public void OnReportButtonClicked(string username)
   {
      string confirmationMessage = GenericHelper.FormatReportConfirmationString(username);

      this.chatRef.actionCellController.Show(confirmationMessage, "KEY_NO", "KEY_YES", this.ReportUserConfirmed);
   }

   /// <summary>
   /// Called on user reported successfully, then server responds with some data and this callback function get called with it.
   /// </summary>
   /// <param name="jsonData">Response received from server.</param>
   public void OnReportUserSuccess(Dictionary<string, object> jsonData)
   {
      string confirmationMessage = null;
      // Keys are checked in this order, so the limit message wins over the already-reported one;
      // if none is present, null is passed on to Show.
      if (jsonData.ContainsKey("i3343"))
      {
         confirmationMessage = "Your daily reporting limit has been exceeded";
      }
      else if (jsonData.ContainsKey("i3342"))
      {
         confirmationMessage = "You have already rerpoted this user";
      }
      else if (jsonData.ContainsKey("i8"))
      {
         confirmationMessage = "User Reported";
      }

      this.StartCoroutine(this.chatRef.basicInfoCellController.Show(confirmationMessage, Singleton<cData>.Instance.GameData.ChatDisplayTime));
   }

   /// <summary>
   /// Called on user confirmed to report.
   /// </summary>
   private void ReportUserConfirmed()
   {
      Singleton<cChat>.Instance.ReportUserConfirmed();
   }

   /// <summary>
   /// Called on user ignore someone successfully.
   /// </summary>
   public void IgnoreUserConfirmed()
   {
      Singleton<cData>.Instance.GameData.AddPlayerToIgnoredPlayersList(this._userToIgnore);

      this.StartCoroutine(this.chatRef.basicInfoCellController.Show(Singleton<cLocale>.Instance.GetString("KEY_USER_IGNORED"), Singleton<cData>.Instance.GameData.ChatDisplayTime));
   }

   /// <summary>
   /// To localize all labels during start.
   /// </summary>
   private void LocalizeLabels()
   {
      this.chatRef.allianceText.text = Singleton<cLocale>.Instance.GetString("KEY_ALLIANCE");
      this.chatRef.globalText.text = Singleton<cLocale>.Instance.GetString("KEY_GLOBAL");
      this.chatRef.allianceNotJoinedText1.text = Singleton<cLocale>.Instance.GetString("KEY_JOIN_AN_ALLIANCE");
      this.chatRef.allianceNotJoinedText2.text = Singleton<cLocale>.Instance.GetString("KEY_NOT_IN_ANY_ALLIANCE2");

      this.contextMenuRef.scoutText.text = Singleton<cLocale>.Instance.GetString("KEY_SCOUT");
      this.contextMenuRef.messageText.text = Singleton<cLocale>.Instance.GetString("KEY_MESSAGE");
      this.contextMenuRef.sendGiftText.text = Singleton<cLocale>.Instance.GetString("KEY_SEND_GIFT");
      this.contextMenuRef.ignoreText.text = Singleton<cLocale>.Instance.GetString("KEY_IGNORE");
      this.contextMenuRef.reportText.text = Singleton<cLocale>.Instance.GetString("KEY_REPORT");
      this.contextMenuRef.supplyText.text = Singleton<cLocale>.Instance.GetString("KEY_SUPPLY");
   }

   /// <summary>
   /// To lock or unlock input field.
   /// </summary>
   private void SetInputFieldInteractable(bool isInteractable)
   {
      // Every lock or unlock also clears any text the player had typed.
      this.chatRef.messageInputField.text = string.Empty;
      this.chatRef.messageInputField.interactable = isInteractable;
   }

   /// <summary>
   /// On User ban event count down starts and chat text field is locked.
   /// </summary>
   /// <param name="seconds">Chat ban time in seconds.</param>
   private void OnChatBan(int seconds)
   {
      // A value of zero or below ends the ban; ChatBanTimer calls this method with 0 when the
      // countdown ends.
      if (seconds > 0)
      {
         this.ischatBanned = true;
         // The coroutine sets banTime right away, before its first yield, so the Show call below
         // gets the full ban length.
         this.StartCoroutine(this.ChatBanTimer(seconds));
         this.chatRef.banTimerCell.Show(ChatUtils.FormatTime(this.banTime));
         this.SetInputFieldInteractable(false);
      }
      else
      {
         this.ischatBanned = false;
         this.chatRef.banTimerCell.Hide();
         this.SetInputFieldInteractable(true);
      }
   }

   /// <summary>
   /// Starts count down of chat ban timer.
   /// </summary>
   /// <param name="seconds">Time in seconds.</param>
   /// <returns>IEnumerator.</returns>
   private IEnumerator ChatBanTimer(int seconds)
   {
      this.banTime = seconds;
      while (this.banTime > 0)
      {
         yield return new WaitForSeconds(1);
         // Post-decrement shows the value before it drops, e.g. a 3 second ban shows 3, 2, 1, and
         // the loop then ends at 0.
         this.chatRef.banTimerCell.Edit(ChatUtils.FormatTime(this.banTime--));
      }

      this.OnChatBan(this.banTime);
   }
}
