/*
 * Keeps the in-game inbox: a dictionary of private messages keyed by message id and a list of news
 * items, both loaded from and saved to cData.PlayerData and cPlayerPrefs. It drives the inbox
 * view's two tabs, the read and compose message view, and the confirmation dialogs around them.
 * Incoming server batches enter through AddNewMessages and AddNews, which call LoadMessages first
 * if it has not run, then merge, persist, and refresh either the list on screen or the HUD
 * counter. Certain message types are acted on in ProcessMessageTypes, which updates the stored
 * alliance info and queues notifications even when the sender is ignored. Dialog callbacks take no
 * arguments, so the pending message id, user name or compose view is parked in a field between
 * showing a dialog and receiving its answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using static kServer;

using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// Every other view, HUD and data object is reached the same way, through
/// Singleton&lt;T&gt;.Instance, so each method expects those instances to exist when it runs.
/// </summary>
public class cInbox : Singleton<cInbox>
{
	/// <summary>
	/// Count of stored private messages whose Read flag is false; LoadMessages and SaveMessagePlist
	/// recompute it and DisplayUnreadMessagesTab shows it on the inbox tab badge.
	/// </summary>
	protected int newMailCount = 0;
	/// <summary>
	/// Unread news count, mirrored into PlayerData and cPlayerPrefs by SetNewsUnreadCount and
	/// zeroed whenever the news tab is shown.
	/// </summary>
	protected int unreadNewsCount = 0;
	/// <summary>
	/// Read system-news count, subtracted from GameData.SystemsNewsCounter in
	/// GetSystemNewsUnreadCount and written back only by SaveSystemNewsData.
	/// </summary>
	protected int readSystemNewsCount = 0;
	/// <summary>
	/// Greatest batch key seen by AddNewMessages; it is saved with the messages and passed to the
	/// server clear call.
	/// </summary>
	protected string latestMessageTimeStamp;
	/// <summary>
	/// Last composed message, kept from the moment SendMessage calls the server until
	/// ShowMessageSentDialog or CloseView clears it, so an error reply can reopen the compose view
	/// with the same text.
	/// </summary>
	protected mMessage draftedMessage = null;

	/// <summary>
	/// Parked state for yes/no dialogs: the sender name waiting for the ignore answer and the
	/// message id waiting for the delete answer.
	/// </summary>
	protected string userToIgnore = null;
	protected string messageIdToDelete = null;

	private bool isOpen = false;
	/// <summary>
	/// Private messages keyed by MessageId; values are typed object, but each one stored here is an
	/// mMessage and readers cast back with "as".
	/// </summary>
	protected Dictionary<string, object> privateMessageDict = new Dictionary<string, object>();
	/// <summary>
	/// News items, rebuilt from cPlayerPrefs.News by LoadMessages and AddNews and trimmed by
	/// SaveNewsPlist.
	/// </summary>
	protected List<mNews> currentNewsList = new List<mNews>() ;
	/// <summary>
	/// News id remembered between RevengeClicked and SetNewsItemOnAttack; a second click before
	/// then replaces it.
	/// </summary>
	private string scoutNewsCellId = null;

	/// <summary>
	/// Set by LoadMessages so that incoming batches load the stored inbox once before merging into
	/// it.
	/// </summary>
	protected bool messagesLoaded = false;

	/// <summary>
	/// Compose view held while the unignore-and-send dialog is open, read back by
	/// UnignoreAndSendMessage.
	/// </summary>
	rSocialMessageDisplay tempRefFile = null;
	/// <summary>
	/// Starts as InboxTab.None, the enum's zero value, until a list is shown; AddNewMessages and
	/// AddNews check it to decide whether to redraw the open list.
	/// </summary>
	protected InboxTab currentTab;

	/// <summary>
	/// Created in Awake and raised by ProcessPlayerKickedFromAlliance for each type "10" message,
	/// whether or not a dialog is shown.
	/// </summary>
	public UnityEvent OnPlayerKicked;

	protected enum InboxTab
	{
		None,
		Inbox,
		AttackNews,
		WhatsNew
	}

	protected cInbox()
	{
	}

	public string LatestMessageTimeStamp
	{
		get
		{
			return latestMessageTimeStamp;
		}
		set
		{
			latestMessageTimeStamp = value;
		}
	}

	public mMessage DraftedMessage
	{
		get
		{
			return draftedMessage;
		}
		set
		{
			draftedMessage = value;
		}
	}

	void Awake()
	{
		OnPlayerKicked = new UnityEvent();
	}

	/// <summary>
	/// Reloads stored messages and news on each open, hides the HUD, sets cIso.isUIOpen, and lands
	/// on the news tab; ShowNewsList also zeroes the unread news count.
	/// </summary>
	public void OpenView()
	{
		Singleton<cInboxView>.Instance.Open ();
		LoadMessages ();
		Singleton<cHUD> .Instance.DisableHud();
		Singleton<cIso>.Instance.isUIOpen = true;
		ShowNewsList (true);
		IsOpen = true;
	}

	public void CloseView()
	{
		// The inbox is popped from the view stack before the view closes, the HUD counter is
		// refreshed after IsOpen goes false, and any unsent draft is discarded.
		Singleton<cViewStack>.Instance.PopView (Singleton<cInboxView>.Instance.Inbox);
		Singleton<cInboxView>.Instance.Close ();
		IsOpen = false;
		Singleton<cHUD> .Instance.UpdateNewsCountNotification();
		draftedMessage = null;
		Singleton<cIso>.Instance.isUIOpen = false;
	Singleton<cHUD> .Instance.EnableHud();
		GenericHelper.FreeMemory();
	}

	/// <summary>
	/// Shared empty-state panel; showNoNews and showNoMessages differ only in icon sprite and
	/// localized text key, and ClearDisplay hides the panel again.
	/// </summary>
	public void showNoNews()
	{
		Singleton<cInboxView>.Instance.InboxRef.noNewsBgImg.gameObject.SetActive (true);
		Singleton<cInboxView>.Instance.InboxRef.noNewsIconImg.gameObject.SetActive (true);
		Singleton<cInboxView>.Instance.InboxRef.noNewsIconImg.spriteName = "noRaids";
		Singleton<cInboxView>.Instance.InboxRef.noNewsLbl.gameObject.SetActive (true);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_NO_NEWS", Singleton<cInboxView>.Instance.InboxRef.noNewsLbl);
	}

	public void showNoMessages()
	{
		Singleton<cInboxView>.Instance.InboxRef.noNewsBgImg.gameObject.SetActive (true);
		Singleton<cInboxView>.Instance.InboxRef.noNewsIconImg.gameObject.SetActive (true);
		Singleton<cInboxView>.Instance.InboxRef.noNewsIconImg.spriteName = "envelope";
		Singleton<cInboxView>.Instance.InboxRef.noNewsLbl.gameObject.SetActive (true);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_NO_MESSAGES", Singleton<cInboxView>.Instance.InboxRef.noNewsLbl);
	}

	/// <summary>
	/// Tab button handlers return early when the tab is already current, so clicking the active tab
	/// keeps the list and scroll position instead of rebuilding them.
	/// </summary>
	public void ShowNewsListClicked()
	{
		if(currentTab == InboxTab.AttackNews)
		{	return;	}
		
		ShowNewsList(true);
	}

	public void ShowInboxListClicked()
	{
		if(currentTab == InboxTab.Inbox)
		{	return;	}

		ShowInboxList(true);
	}

	/// <summary>
	/// Clears the shared grid, shows the empty panel if there is no news, then creates one cell per
	/// item in currentNewsList order. Both tabs use the same grid, so the cell height is set per
	/// tab: 150 here, 105 for messages.
	/// </summary>
	public void ShowNewsList(bool resetScroll = true)
	{
		ClearDisplay ();
		if (currentNewsList.Count == 0) {
			showNoNews ();
		}

		currentTab = InboxTab.AttackNews;
		SetTabImages ();	
		// Showing the news tab counts as reading all news, so the unread count and its badge drop
		// to zero.
		SetNewsUnreadCount (0);
		Singleton<cInboxView>.Instance.InboxRef.newsGrid.cellHeight = 150f;
		foreach (mNews newsDetail in currentNewsList) {
			Singleton<cInboxView>.Instance.CreateNewsCell(newsDetail);
		}

		// Callers that append to an already open list pass false to keep the player's scroll
		// position; ClearDisplay has already reset the scroll once either way.
		if(resetScroll)
		{ ResetScrollDisplay(); }
	}

	/// <summary>
	/// Same rebuild as ShowNewsList, but for private messages; the unread message count does not
	/// change here and only drops when a message is opened and saved.
	/// </summary>
	public void ShowInboxList(bool resetScroll = true) 
	{
		ClearDisplay ();
		if (privateMessageDict.Count == 0) {
			showNoMessages ();
		}
		
		currentTab = InboxTab.Inbox;
		SetTabImages ();
		
		Singleton<cInboxView>.Instance.InboxRef.newsGrid.cellHeight = 105f;


		// sort the messages with message ID, latest message ID first.
		
		List<mMessage> sortedList = GenericHelper.SortOnMessageId(privateMessageDict);
		foreach (mMessage messageDetail in sortedList) {
			Singleton<cInboxView>.Instance.CreateInboxCell(messageDetail);
		}

		if(resetScroll)
		{ ResetScrollDisplay(); }
	}

	/// <summary>
	/// Both tab buttons are reset to the unselected sprite first, then the current tab's button and
	/// label are marked; with currentTab None, both stay unselected.
	/// </summary>
	public void SetTabImages()
	{
		Singleton<cInboxView>.Instance.InboxRef.inboxTabImg.GetComponent<UIButton>().normalSprite = "tabUnselected";
		Singleton<cInboxView>.Instance.InboxRef.newsTabImg.GetComponent<UIButton>().normalSprite = "tabUnselected";
		if(currentTab == InboxTab.Inbox)
		{	
			Singleton<cInboxView>.Instance.InboxRef.inboxTabImg.GetComponent<UIButton>().normalSprite = "tabSelected";
			GenericHelper.SetSelectedTabTextColor(Singleton<cInboxView>.Instance.InboxRef.inboxTabLbl);
			GenericHelper.SetUnselectedTabTextColor(Singleton<cInboxView>.Instance.InboxRef.newsTabLbl);
		}
		else if(currentTab == InboxTab.AttackNews)
		{ 
			Singleton<cInboxView>.Instance.InboxRef.newsTabImg.GetComponent<UIButton>().normalSprite = "tabSelected";
			GenericHelper.SetUnselectedTabTextColor(Singleton<cInboxView>.Instance.InboxRef.inboxTabLbl);
			GenericHelper.SetSelectedTabTextColor(Singleton<cInboxView>.Instance.InboxRef.newsTabLbl);
		}
	}

	/// <summary>
	/// Unity's GameObject.Destroy is deferred to the end of the frame, so the old cells are still
	/// children during this call; the grid is asked to reposition through repositionNow, and the
	/// empty-state panel is hidden.
	/// </summary>
	public void ClearDisplay()
	{
		List<Transform> childrenListOfNewsGrid = Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetComponent<UIGrid>().GetChildList ();
		foreach(Transform child in childrenListOfNewsGrid)
		{
			GameObject.Destroy(child.gameObject);
		}

		ResetScrollDisplay ();
		Singleton<cInboxView>.Instance.InboxRef.noNewsBgImg.gameObject.SetActive (false);
		Singleton<cInboxView>.Instance.InboxRef.noNewsIconImg.gameObject.SetActive (false);
		Singleton<cInboxView>.Instance.InboxRef.noNewsLbl.gameObject.SetActive (false);
	}

	public void ResetScrollDisplay()
	{
		Singleton<cInboxView>.Instance.InboxRef.newsGrid.repositionNow = true;
		Singleton<cInboxView>.Instance.InboxRef.newsScroll.ResetPosition();
	}



	/// <summary>
	/// Marks the message read and saves before showing it, so the unread count that
	/// SaveMessagePlist recomputes already excludes it. Type "7" opens the view in alliance join
	/// request mode; any other type opens it as a private message.
	/// </summary>
	public void ShowMessage(string messageId)
	{
		mMessage messageData = SetMessageReadInList(messageId);
		SaveMessagePlist ();
		Singleton<cInboxView>.Instance.ShowMessageRead (messageId);
		
		if(messageData.Type =="7")
		{	Singleton<cSocialMessageView>.Instance.Open(MESSAGE_TYPE.ALLIANCE_JOIN_REQUEST);}
		else
		{	Singleton<cSocialMessageView>.Instance.Open(MESSAGE_TYPE.PM);	}
		Singleton<cSocialMessageView>.Instance.DisplaySocialMessage (messageData);
	}

	/// <summary>
	/// The yes/no callbacks take no arguments, so the id waits in messageIdToDelete until
	/// DeleteConfirmClicked or DeleteNotConfirmed runs.
	/// </summary>
	public void ShowDeleteConfirmationMessage(rSocialMessage refItem)
	{
		messageIdToDelete = refItem.messageId;
		Singleton<cYesNoDialog>.Instance.Show("KEY_CONFIRMATION", "KEY_DELETE_CONFIRM", "KEY_YES", "KEY_NO", DeleteConfirmClicked, DeleteNotConfirmed);
	}

	public void DeleteConfirmClicked()
	{
		if(messageIdToDelete != null)
		{	Singleton<cInbox>.Instance.DeleteMessage(messageIdToDelete);	}
	}

	public void DeleteNotConfirmed()
	{
		messageIdToDelete = null;
	}

	/// <summary>
	/// Removes the message from the dictionary and saves, which recounts unread. It then removes
	/// just that one cell from the view instead of rebuilding the list, and shows the empty panel
	/// once the last message is gone.
	/// </summary>
	public void DeleteMessage(string messageId)
	{
		RemoveMessageFromList (messageId);
		SaveMessagePlist ();
		Singleton<cInboxView>.Instance.RemoveMessage (messageId);
		ResetScrollDisplay ();

		if (privateMessageDict.Count == 0) {
			showNoMessages ();
		}
	}

	/// <summary>
	/// Sets IsViewed to 1 on the stored message and saves; the join request reply handlers call it.
	/// </summary>
	void MarkMessageAsViewed(string messageId)
	{
		JsonUtils.GetValue<mMessage>(privateMessageDict, messageId).IsViewed =  1;
		SaveMessagePlist ();
	}

	/// <summary>
	/// Removes the first stored type "7" message from the named player. The loop returns right
	/// after the removal because changing a Dictionary during foreach makes the next MoveNext throw
	/// InvalidOperationException.
	/// </summary>
	public void DeletePreviousJoinMessage(string username)
	{
		foreach (KeyValuePair<string, object> kvp in privateMessageDict) 
		{
			mMessage messageInfo = kvp.Value as mMessage;
			if(messageInfo.Username.CompareTo(username) == 0)
			{
				if(messageInfo.Type.CompareTo("7") == 0 )
				{
					RemoveMessageFromList(messageInfo.MessageId);
					return;
				}
			}	
		}
	}




	/// <summary>
	/// The reply goes to the original sender and carries the subject over. When the message has a
	/// multilingual body, the subject comes from MultiLingualSubject in the player's language
	/// instead of Subject. The reading view is closed before the compose view opens, and the body
	/// starts empty.
	/// </summary>
	public void ReplyToMessage(string messageId)
	{
		mMessage messageInfo = GenericHelper.GetValue<string,object>(privateMessageDict,messageId) as mMessage;
		string toName = messageInfo.Username;
		string message;
		if(messageInfo.MultiLingualMessage != null)
		{	message = GenericHelper.GetStringFromDictionary(messageInfo.MultiLingualSubject, Singleton<cLocale>.Instance.userLanguage);	}
		else
		{	message = messageInfo.Subject;	}
		
		CloseMessageDisplay ();
		
		Singleton<cSocialMessageView>.Instance.Open (MESSAGE_TYPE.NEW);
		bool isMessageReply = true;
		Singleton<cSocialMessageView>.Instance.DisplayNewMessage (isMessageReply, toName, message, string.Empty);
	}

	/// <summary>
	/// Opens an empty compose view, optionally with the recipient filled in.
	/// </summary>
	public void NewMessage(string username = "")
	{
		Singleton<cSocialMessageView>.Instance.Open (MESSAGE_TYPE.NEW);
		bool isMessageReply = false;
		Singleton<cSocialMessageView>.Instance.DisplayNewMessage (isMessageReply, username, string.Empty, string.Empty);
	}

	/// <summary>
	/// MessageSent uses this as the OK callback of its error dialogs, so after a refused send the
	/// compose view returns with the recipient, subject and body of draftedMessage.
	/// </summary>
	public void ShowDraftedMessage()
	{
		Singleton<cSocialMessageView>.Instance.Open (MESSAGE_TYPE.NEW);
		bool isMessageReply = false;
		if(draftedMessage != null)
		{	Singleton<cSocialMessageView>.Instance.DisplayNewMessage (isMessageReply, draftedMessage.Username, draftedMessage.Subject, draftedMessage.Message);	}
		else
		{	Singleton<cSocialMessageView>.Instance.DisplayNewMessage (isMessageReply, string.Empty, string.Empty, string.Empty);	}
	}

	public void ShowMessageSentDialog()
	{
		Singleton<cMessageSentView>.Instance.Open ();
		draftedMessage = null;
	}

	/// <summary>
	/// refItem is not read; cSocialMessageView recomputes the count itself.
	/// </summary>
	public void UpdateCharCount(rSocialMessageDisplay refItem)
	{
		Singleton<cSocialMessageView>.Instance.UpdateCharCount ();
	}

	/// <summary>
	/// Sends the requesting player's name and the message id to the server; RequestAccepted takes a
	/// response dictionary together with that message id.
	/// </summary>
	public void AcceptJoinRequest(rSocialMessageDisplay refItem)
	{
		mMessage messageInfo = GenericHelper.GetValue<string,object>(privateMessageDict,refItem.messageId) as mMessage;
		string playerName = messageInfo.Username;
		Singleton<cInboxServer>.Instance.AcceptAllianceRequest (playerName,refItem.messageId);
	}

	/// <summary>
	/// Checks the reply keys in a fixed order and stops at the first match. An i8 value of "5004"
	/// returns silently after the view has closed, and any other reply first marks the join message
	/// viewed. After that, i506, i517, i523 or i503 equal to "5002", or i499 equal to "5003", each
	/// show a sorry dialog and return.
	/// </summary>
	public void RequestAccepted(Dictionary<string,object> responseDict, string messageId)
	{
		CloseMessageDisplay ();
			
		string standardError = GenericHelper.GetString ("i8", responseDict);
		if (standardError != null) 
		{
			if(standardError.CompareTo ("5004") == 0)
			{	return;	}
		}
		
		MarkMessageAsViewed (messageId);
		
		string joinerHasAlliance = GenericHelper.GetString ("i506", responseDict);
		if (joinerHasAlliance != null) 
		{
			if(joinerHasAlliance.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_ALREADY_MEMBER_ANOTHER", cCommonDialog.dialogButtonType.Ok);	return;	}
		}
		
		string allianceFull = GenericHelper.GetString ("i517", responseDict);
		if (allianceFull != null) 
		{
			if(allianceFull.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_ALLIANCE_FULL", cCommonDialog.dialogButtonType.Ok);	return;	}
		}
		
		string cancelRequest = GenericHelper.GetString ("i523", responseDict);
		if (cancelRequest != null) 
		{
			if(cancelRequest.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_REQUEST_CANCELLED", cCommonDialog.dialogButtonType.Ok);	return;	}
		}
		
		string permFailed = GenericHelper.GetString ("i503", responseDict);
		if (permFailed != null) 
		{
			if(permFailed.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_PERMISSION_FAILED", cCommonDialog.dialogButtonType.Ok);	return;	}
		}	

		string adminLacksPerm = GenericHelper.GetString ("i499", responseDict);
		if (adminLacksPerm != null) 
		{
			if(adminLacksPerm.CompareTo ("5003") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_PERMISSION_FAILED", cCommonDialog.dialogButtonType.Ok);	return;	}
		}

		// The success dialog appears only when i497 is present with a value other than "5003"; a
		// reply without i497 closes the view and shows nothing.
		string allianceExists = GenericHelper.GetString ("i497", responseDict);
		if (allianceExists != null) {
			if (allianceExists.CompareTo ("5003") == 0)
					{	
						Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_ALLIANCE_DOES_NOT_EXIST", cCommonDialog.dialogButtonType.Ok);		
						return;	
					}

			Singleton<cCommonDialog>.Instance.Show ("KEY_SUCCESS", "KEY_REQUEST_ACCEPTED", cCommonDialog.dialogButtonType.Ok);
		}
		
	}

	public void RejectJoinRequest(rSocialMessageDisplay refItem)
	{
		mMessage messageInfo = GenericHelper.GetValue<string,object>(privateMessageDict,refItem.messageId) as mMessage;
		string playerName = messageInfo.Username;
		Singleton<cInboxServer>.Instance.RejectAllianceRequest (playerName,refItem.messageId);
	}

	/// <summary>
	/// Runs the same checks as RequestAccepted, minus the i517 and i497 keys. Here the message is
	/// marked viewed only on the success path, after every check has passed and the success dialog
	/// has been shown.
	/// </summary>
	public void RequestRejected(Dictionary<string,object> responseDict, string messageId)
	{
		CloseMessageDisplay ();

		string standardError = GenericHelper.GetString ("i8", responseDict);
		if (standardError != null) 
		{
			if(standardError.CompareTo ("5004") == 0)
			{	return;	}
		}
		
		string joinerHasAlliance = GenericHelper.GetString ("i506", responseDict);
		if (joinerHasAlliance != null) 
		{
			if(joinerHasAlliance.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_ALREADY_MEMBER_ANOTHER", cCommonDialog.dialogButtonType.Ok);	return;	}
		}
		
		string cancelRequest = GenericHelper.GetString ("i523", responseDict);
		if (cancelRequest != null) 
		{
			if(cancelRequest.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_REQUEST_CANCELLED", cCommonDialog.dialogButtonType.Ok);	return;	}
		}
		
		string permFailed = GenericHelper.GetString ("i503", responseDict);
		if (permFailed != null) 
		{
			if(permFailed.CompareTo ("5002") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_PERMISSION_FAILED", cCommonDialog.dialogButtonType.Ok);	return;	}
		}
		
		
		string adminLacksPerm = GenericHelper.GetString ("i499", responseDict);
		if (adminLacksPerm != null) 
		{
			if(adminLacksPerm.CompareTo ("5003") == 0)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_PERMISSION_FAILED", cCommonDialog.dialogButtonType.Ok);	return;	}
		}	

		Singleton<cCommonDialog>.Instance.Show ("KEY_SUCCESS", "KEY_REQUEST_REJECTED", cCommonDialog.dialogButtonType.Ok);
		MarkMessageAsViewed (messageId);
	}

	/// <summary>
	/// The name is read from the display label and later used or cleared by IgnoreConfirmClicked or
	/// IgnoreNotConfirmed.
	/// </summary>
	public void IgnoreSender(rSocialMessageDisplay refItem)
	{
		userToIgnore = refItem.receivedFromNameLbl.text;

		string titleString = "KEY_CONFIRMATION";
		string formatStr = GenericHelper.FormatIgnoreConfirmationString(userToIgnore);
		string yesString = "KEY_YES_CAPITALIZED";
		string noString = "KEY_NO_CAPITALIZED";

		Singleton<cYesNoDialog>.Instance.ShowText(titleString, formatStr, yesString, noString, IgnoreConfirmClicked, IgnoreNotConfirmed);
	}

	/// <summary>
	/// The message view closes either way; the success dialog appears only when
	/// AddPlayerToIgnoredPlayersList returns true.
	/// </summary>
	public void IgnoreConfirmClicked()
	{
		if(userToIgnore != null)
		{	
			string nameToIgnore  = userToIgnore;
			bool result = Singleton<cData>.Instance.GameData.AddPlayerToIgnoredPlayersList(nameToIgnore);
			CloseMessageDisplay ();
			if(result)
			{	Singleton<cCommonDialog>.Instance.Show ("KEY_SUCCESS", "KEY_USER_IGNORED", cCommonDialog.dialogButtonType.Ok);	}
		}
	}

	public void IgnoreNotConfirmed()
	{
		userToIgnore = null;
	}

	/// <summary>
	/// playerName is not read; when the player chooses to unignore, the recipient is read back from
	/// tempRefFile.newToNameLbl.
	/// </summary>
	void ShowUnignoreAndSendDialog(rSocialMessageDisplay refFile, string playerName)
	{
		tempRefFile = refFile;
		
		Singleton<cYesNoDialog>.Instance.Show("KEY_SORRY", "KEY_MESSAGING_IGNORED_PLAYER", "KEY_UNIGNORE_AND_SEND", "KEY_CANCEL", UnignoreAndSendMessage, CancelSendMessageToIgnoredPlayer);
	}

	/// <summary>
	/// Removing the name first lets the repeated SendMessage pass its ignore check and go on to the
	/// empty-field checks and the server call.
	/// </summary>
	public void UnignoreAndSendMessage()
	{
		Singleton<cData>.Instance.GameData.RemovePlayerFromIgnoredPlayersList(tempRefFile.newToNameLbl.text);
		SendMessage (tempRefFile);
		tempRefFile = null;
	}

	public void CancelSendMessageToIgnoredPlayer()
	{
		tempRefFile = null;
	}

	/// <summary>
	/// Checks run in this order: ignored recipient, empty recipient, empty body, and the subject
	/// may be empty. An ignored recipient gets the unignore dialog before any field is validated.
	/// </summary>
	public void SendMessage(rSocialMessageDisplay socialMessageRef)
	{
		string userName = socialMessageRef.newToNameLbl.text;


		if(Singleton<cData>.Instance.GameData.IsPlayerIgnored(userName))
		{
			ShowUnignoreAndSendDialog(socialMessageRef, userName);
			return;
		}

		
		if(userName.Equals(string.Empty))
		{
			Singleton<cCommonDialog>.Instance.Show ("KEY_OOPS", "KEY_ENTER_RECIPIENT", cCommonDialog.dialogButtonType.Ok);
			return;
		}
		
		string subject = socialMessageRef.newSubjectContentLbl.text;
		string message = socialMessageRef.newMessageContentLbl.text;
		if(message.Equals(string.Empty))
		{	
			Singleton<cCommonDialog>.Instance.Show ("KEY_OOPS", "KEY_ENTER_TEXT", cCommonDialog.dialogButtonType.Ok);	
			return;	
		}
		
		// The draft is stored before the request, so MessageSent can restore it through
		// ShowDraftedMessage if the server refuses; ShowMessageSentDialog clears it on success.
		draftedMessage = null;
		draftedMessage = new mMessage ();
		draftedMessage.Username = userName;
		draftedMessage.Subject = subject;
		draftedMessage.Message = message;
		Singleton<cInboxServer>.Instance.SendMessage (userName, subject, message);
	}

	/// <summary>
	/// Each display is popped from the view stack before it closes, in the same order CloseView
	/// uses.
	/// </summary>
	public void CloseMessageDisplay()
	{
		Singleton<cViewStack>.Instance.PopView(Singleton<cSocialMessageView>.Instance.message);
		Singleton<cSocialMessageView>.Instance.Close ();
	}

	public void CloseMessageSentDisplay()
	{
		Singleton<cViewStack>.Instance.PopView(Singleton<cMessageSentView>.Instance.message);
		Singleton<cMessageSentView>.Instance.Close ();
	}

	/// <summary>
	/// Merges a batch of incoming private messages. Each entry's key is added to its dictionary
	/// under "i780", and entries without "i435" are skipped. The greatest key becomes the new
	/// latest timestamp.
	/// </summary>
	public void AddNewMessages(Dictionary<string,object> receivedPrivateMessages)
	{
		if(!messagesLoaded)
		{
			LoadMessages();
		}
		string currentTimeStamp = null;
		
		foreach (KeyValuePair<string,object> kvp in receivedPrivateMessages) 
		{
			string key = kvp.Key;
			Dictionary<string,object> dict = kvp.Value as Dictionary<string,object> ;
			dict.Add("i780", kvp.Key);
			string messageType = GenericHelper.GetString("i435",dict);
			string playerName = GenericHelper.GetString("i31",dict);
			if(messageType == null)
			{
				continue;
			}
			
			bool processMessageType = ProcessMessageTypes (messageType, dict);
			
			// Keeps the greatest key by string.CompareTo: for keys "1500" then "1499", "1500"
			// stays. Only entries with a type take part, so a batch without any leaves the
			// timestamp, the server clear and the list refresh untouched, though SaveMessagePlist
			// still runs.
			if(currentTimeStamp == null)
			{
				currentTimeStamp = key;
			}
			else if(currentTimeStamp.CompareTo(key) == -1)
			{
				currentTimeStamp = key;
			}
			
			// Messages from ignored players are dropped, except types that ProcessMessageTypes
			// handles, which are stored whoever sent them.
			bool ignorePlayer = Singleton<cData>.Instance.GameData.IsPlayerIgnored(playerName);
			
			// Allow alliance management messages through, regardless if player is ignored.
			if(processMessageType)
			{	ignorePlayer = false;	}
			
			if(!ignorePlayer)		// don't store message if its from ignored player
			{
				mMessage messageInfo = new mMessage(dict, false);
				// A message id already stored (sent again before its clear reached the server) keeps
				// the stored copy and its read state; the rest of the batch is still stored, saved
				// and cleared.
				if(!privateMessageDict.ContainsKey(messageInfo.MessageId))
				{	privateMessageDict.Add(messageInfo.MessageId, messageInfo);	}
			}
		}

		if (currentTimeStamp != null)
		{
			// The notification sound plays once per batch, not once per message.
			Singleton<cAudioUtilities>.Instance.PlaySfxNotification();
			latestMessageTimeStamp = currentTimeStamp;
		}

		SaveMessagePlist ();

		// ClearMessages is sent only after the local save. If the inbox tab is showing, it is
		// redrawn: with fewer than 5 messages the scroll resets, otherwise the position is kept.
		// In any other state only the HUD counter is refreshed.
		if(currentTimeStamp != null)
		{
			Singleton<cInboxServer>.Instance.ClearMessages(currentTimeStamp);
			if(Singleton<cInboxView>.Instance.InboxRef != null && currentTab == InboxTab.Inbox)
			{

				if(privateMessageDict.Count < 5)
				{
					ShowInboxList();
				}
				else
				{
					ShowInboxList(false);
				}
			}
			else
			{
				Singleton<cHUD>.Instance.UpdateNewsCountNotification();
			}
		}
	}

	/// <summary>
	/// Acts on the types "7", "8", "9", "10", "11", "12", "13" and "15" and returns true for each,
	/// the same set isSystemMessage tests; any other type returns false and is stored as an
	/// ordinary message. Matching is by exact string, so "07" matches nothing.
	/// </summary>
	public bool ProcessMessageTypes(string messageType, Dictionary<string, object> dict)
	{
		if (messageType.CompareTo ("7") == 0) {
			// A new join request from a player replaces their earlier one, so only the latest
			// stays in the inbox.
			string playerName = GenericHelper.GetString ("i31", dict);
			DeletePreviousJoinMessage (playerName);
			return true;
		} 
		else if (messageType.CompareTo ("9") == 0) {
			
			// The alliance id, name and rank from the message are written to PlayerData before the
			// notification and the OnAllianceJoined event.
			string allianceId = GenericHelper.GetString ("i451", dict);
			string allianceName = GenericHelper.GetString ("i452", dict);
			int rank = GenericHelper.GetInt ("i484", dict);
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId = allianceId;
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName = allianceName;
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = rank;
			ProcessAcceptedInAlliance(allianceName);
			return true;
		}
		else if (messageType.CompareTo ("8") == 0) {
			return true;
		}
		else if (messageType.CompareTo ("10") == 0)
		{		// Player Kicked
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId = null;
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName = null;
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 0;
			string allianceName = GenericHelper.GetString ("i452",dict);
			
			ProcessPlayerKickedFromAlliance(allianceName);
			return true;
		}
		else if (messageType.CompareTo ("15") == 0)
		{		// Alliance disbanded
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId = null;
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName = null;
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 0;
			
			string allianceName = GenericHelper.GetString ("i452",dict);
			ProcessAllianceDisbanded(allianceName);
			return true;
		}
		else if (messageType.CompareTo ("11") == 0)
		{		// player promoted
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 2;
			ProcessPlayerPromoted();
			return true;
		}
		else if (messageType.CompareTo ("12") == 0)
		{		// player demoted
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 3;
			ProcessPlayerDemoted();
			return true;
		}
		else if (messageType.CompareTo ("13") == 0)
		{		// Appointment
			Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 1;
			
			ProcessAppointment();
			return true;
		}
		return false;
	}

	/// <summary>
	/// The dialog appears only while the alliance manager is open with
	/// showdisbandOrkickNotification set, and its OK runs the manager's
	/// AllianceDisbandedOrPlayerKicked; OnPlayerKicked is invoked in every case.
	/// </summary>
	void ProcessPlayerKickedFromAlliance(string allianceName)
	{
		if (Singleton<cAllianceManager>.Instance.IsOpen && Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification) 
		{
			string titleString = Singleton<cLocale>.Instance.GetString("KEY_KICKED");
			
			Dictionary<string, string> fmtDict = new Dictionary<string, string>();
			fmtDict.Add("FMT_NAME", allianceName);
			string kickedMessageString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_YOU_HAVE_BEEN_KICKED", fmtDict);
			Singleton<cCommonDialog>.Instance.ShowText(titleString, kickedMessageString, cCommonDialog.dialogButtonType.Ok
			                                           , Singleton<cAllianceManager>.Instance.AllianceDisbandedOrPlayerKicked);
		}
    	OnPlayerKicked.Invoke();
	}


	/// <summary>
	/// Uses the same gate as the kick handler; cManageAllianceUpdated.OnDisbandAlliance is invoked
	/// in every case.
	/// </summary>
	void ProcessAllianceDisbanded(string allianceName)
	{
		if (Singleton<cAllianceManager>.Instance.IsOpen && Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification) 
		{
			string titleString = Singleton<cLocale>.Instance.GetString("KEY_ALLIANCE_DISBANDED");
			
			Dictionary<string, string> fmtDict = new Dictionary<string, string>();
			fmtDict.Add("FMT_NAME", allianceName);
			string kickedMessageString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_ALLIANCE_DISBANDED_DESC", fmtDict);
			Singleton<cCommonDialog>.Instance.ShowText(titleString, kickedMessageString, cCommonDialog.dialogButtonType.Ok
			                                           , Singleton<cAllianceManager>.Instance.AllianceDisbandedOrPlayerKicked);
		}

		Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.Invoke();
	}

	/// <summary>
	/// The localized strings are built now and handed to a coroutine that waits for a quiet moment;
	/// OnAllianceJoined is invoked immediately, not after the wait.
	/// </summary>
	void ProcessAcceptedInAlliance(string allianceName)
	{
		string titleString = Singleton<cLocale>.Instance.GetString("KEY_ACCEPTED_IN_ALLIANCE");
		string buttonString = Singleton<cLocale>.Instance.GetString("KEY_OK");
		Dictionary<string, string> fmtDict = new Dictionary<string, string>();
		fmtDict.Add("FMT_NAME", allianceName);
		string messageString = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_ACCEPTED_IN_ALLIANCE_DESC", fmtDict);
		StartCoroutine(WaitToShowAllianceNotificationDialog(titleString, messageString, buttonString));
		Singleton<cJoinAlliance>.Instance.OnAllianceJoined.Invoke();
	}

	void ProcessAppointment()
	{

		string titleString = Singleton<cLocale>.Instance.GetString("KEY_APPOINTMENT");
		string buttonString = Singleton<cLocale>.Instance.GetString("KEY_OK");
		string messageString = Singleton<cLocale>.Instance.GetString("KEY_APPOINTED_WARLORD_DESC");
		StartCoroutine(WaitToShowAllianceNotificationDialog(titleString, messageString, buttonString));
	}

	void ProcessPlayerPromoted()
	{
		StartCoroutine(WaitToShowDialog("KEY_PROMOTION_IN_ALLIANCE", "KEY_PROMOTED_TO_WARCHIEF"));
	}

	void ProcessPlayerDemoted()
	{
		StartCoroutine(WaitToShowDialog("KEY_DEMOTION_IN_ALLIANCE", "KEY_DEMOTED_FROM_WARCHIEF"));
	}

	/// <summary>
	/// Returns true while a yes/no or common dialog, the market, inventory, vault, stats or raids
	/// screen is open, while the HUD is closed, or while cIso.isUIOpen is set, which OpenView does
	/// for the inbox.
	/// </summary>
	bool UnsafeToShowNotification()
	{
		bool isViewOpen = Singleton<cIso>.Instance.isUIOpen;
		bool dialogOpen = Singleton<cYesNoDialog>.Instance.IsOpen || Singleton<cCommonDialog>.Instance.IsOpen;

		if(dialogOpen || Singleton<cMarket>.Instance.isOpen
		   || Singleton<cInventory>.Instance.isOpen
		   || Singleton<cVaultGold>.Instance.isOpen
		   || Singleton<cStats>.Instance.isOpen
		   || Singleton<cRaids>.Instance.isOpen
		 || !Singleton<cHUD>.Instance.isOpen)
		{	return true;	}

		if(isViewOpen)
		{	return true;	}

		return false;
	}

	/// <summary>
	/// Polls once a second until UnsafeToShowNotification turns false, waits another half second
	/// and checks again. If the state turned unsafe in that gap, a fresh copy of the coroutine
	/// starts and this one ends.
	/// </summary>
	IEnumerator WaitToShowDialog(string titleKey, string textKey)
	{
		while(UnsafeToShowNotification())
		{	yield return new WaitForSeconds(1f);	}

		yield return new WaitForSeconds(0.5f);
		if(!UnsafeToShowNotification())
		{
		}
		else
		{	StartCoroutine(WaitToShowDialog(titleKey, textKey));	}
	}

	/// <summary>
	/// Same wait-and-recheck loop as WaitToShowDialog, carrying title, message and button text that
	/// are already localized.
	/// </summary>
	IEnumerator WaitToShowAllianceNotificationDialog(string title, string message, string buttonText)
	{
		while(UnsafeToShowNotification())
		{	yield return new WaitForSeconds(1f);	}
		
		yield return new WaitForSeconds(0.5f);
		if(!UnsafeToShowNotification())
		{
		}
		else
		{	StartCoroutine(WaitToShowAllianceNotificationDialog(title, message, buttonText));	}
	}


	/// <summary>
	/// Rebuilds currentNewsList from cPlayerPrefs.News, appends the new items and raises unread
	/// news by their count: 3 unread plus 2 new gives 5. With no new items, the rebuilt list is
	/// neither sorted, saved nor redrawn.
	/// </summary>
	public void AddNews(List<object> latestNewsList)
	{
		if(!messagesLoaded)
		{
			LoadMessages();
		}
		
		Dictionary<string, object> newsPrefsDict = Singleton<cPlayerPrefs>.Instance.News;
		currentNewsList.Clear();
		foreach (KeyValuePair<string, object> kvp in newsPrefsDict) 
		{
			mNews newsDetail = new mNews (kvp.Value as Dictionary<string, object>);
			currentNewsList.Add (newsDetail);
		}

		// The foreach's explicit type casts each element, so any element of latestNewsList that is
		// not a Dictionary<string, object> throws InvalidCastException.
		foreach(Dictionary<string, object> dict in latestNewsList)
		{
			mNews newsDetail = new mNews (dict);
			currentNewsList.Add (newsDetail);
		}

		SetNewsUnreadCount (unreadNewsCount + latestNewsList.Count);
		if(latestNewsList.Count > 0)
		{
			Singleton<cAudioUtilities>.Instance.PlaySfxNotification();
			SaveNewsPlist();
			if(Singleton<cInboxView>.Instance.InboxRef != null && currentTab == InboxTab.AttackNews)
			{	ShowNewsList(false);	}
			else
			{
				Singleton<cHUD>.Instance.UpdateNewsCountNotification();
			}
		}
	}

	/// <summary>
	/// All three reply keys are read and the display is closed before any check. An i8 value of
	/// "5004" returns silently, and i437 or i266 equal to "5002" show an error whose OK reopens the
	/// draft. Anything else counts as sent.
	/// </summary>
	public void MessageSent(Dictionary<string, object> responseDict)
	{
		string standardError = GenericHelper.GetString ("i8", responseDict);
		string invalidMessage = GenericHelper.GetString ("i437", responseDict);
		string noPlayerError = GenericHelper.GetString ("i266", responseDict);
		CloseMessageDisplay ();
		if (standardError != null) 
		{
			if(standardError == "5004")
			{	return;	}
		}

		if (invalidMessage != null && invalidMessage == "5002") 
		{	
			Singleton<cCommonDialog>.Instance.Show ("KEY_SORRY", "KEY_PLEASE_DONT_SPAM", cCommonDialog.dialogButtonType.Ok, ShowDraftedMessage);	return;	
		}

		if (noPlayerError != null && noPlayerError == "5002") 
		{
			Singleton<cCommonDialog>.Instance.Show ("KEY_ERROR", "KEY_PLAYERNAME_NOT_FOUND", cCommonDialog.dialogButtonType.Ok, ShowDraftedMessage);	return;	
		}

		ShowMessageSentDialog ();
		Singleton<cAudioUtilities>.Instance.PlaySfxMailSent();
	}

	/// <summary>
	/// Writes the count to the field, PlayerData and cPlayerPrefs without calling SavePrefs, so it
	/// reaches storage on the next SavePrefs call from elsewhere.
	/// </summary>
	public void SetNewsUnreadCount(int newValue)
	{
		unreadNewsCount = newValue;
		Singleton<cData>.Instance.PlayerData.UnreadNewsCount = unreadNewsCount;
		Singleton<cPlayerPrefs>.Instance.UnreadNewsCount = unreadNewsCount;
		DisplayUnreadNewsTab ();
	}

	public int GetNewsUnreadCount()
	{
		return unreadNewsCount;
	}

	/// <summary>
	/// Does nothing while InboxRef is null; otherwise the badge is hidden at zero and shows the
	/// number for any other value.
	/// </summary>
	public void DisplayUnreadNewsTab()
	{
		if(Singleton<cInboxView>.Instance.InboxRef != null)
		{
			if (unreadNewsCount == 0) {
				Singleton<cInboxView>.Instance.InboxRef.newsTagImg.gameObject.SetActive (false);
				Singleton<cInboxView>.Instance.InboxRef.newsTagLbl.gameObject.SetActive (false);
			} else {
				Singleton<cInboxView>.Instance.InboxRef.newsTagImg.gameObject.SetActive (true);
				Singleton<cInboxView>.Instance.InboxRef.newsTagLbl.gameObject.SetActive (true);
				Singleton<cInboxView>.Instance.InboxRef.newsTagLbl.text = unreadNewsCount.ToString ();
			}
		}
	}

	/// <summary>
	/// Only the field and the badge change here; SaveMessagePlist is what persists NewMailCount.
	/// </summary>
	public void SetMessageUnreadCount(int newValue)
	{
		newMailCount = newValue;
		DisplayUnreadMessagesTab ();
	}

	public int GetMessageUnreadCount()
	{
		return newMailCount;
	}

	public void DisplayUnreadMessagesTab()
	{
		if(Singleton<cInboxView>.Instance.InboxRef != null)
		{
			if (newMailCount == 0) {
				Singleton<cInboxView>.Instance.InboxRef.inboxTagImg.gameObject.SetActive (false);
				Singleton<cInboxView>.Instance.InboxRef.inboxTagLbl.gameObject.SetActive (false);
			} else {
				Singleton<cInboxView>.Instance.InboxRef.inboxTagImg.gameObject.SetActive (true);
				Singleton<cInboxView>.Instance.InboxRef.inboxTagLbl.gameObject.SetActive (true);
				Singleton<cInboxView>.Instance.InboxRef.inboxTagLbl.text = newMailCount.ToString ();
			}
		}
	}

	public void SetSystemNewsReadCount(int newValue)
	{
		readSystemNewsCount = newValue;
	}

	/// <summary>
	/// There is no clamping: a counter of 12 with 9 read returns 3, and a read count above the
	/// counter gives a negative result.
	/// </summary>
	public int GetSystemNewsUnreadCount()
	{	
		int systemNewsReadCountIndb = readSystemNewsCount;	// For getting number of system news read from db.
		int systemsNewsCounter = Singleton<cData>.Instance.GameData.SystemsNewsCounter;		// For getting the current count of system news updated on server.
		int result = systemsNewsCounter - systemNewsReadCountIndb;			// To calculate the unread number of system news and return it.
		return result;
	}

	/// <summary>
	/// Sets the loaded flag and merges stored messages without replacing entries already present,
	/// counting unread among the stored copies only. News is rebuilt from cPlayerPrefs and sorted,
	/// and both news counts are taken from PlayerData.
	/// </summary>
	public void LoadMessages()
	{
		messagesLoaded = true;
		int unreadCount = 0;
		Dictionary<string, object> temp = Singleton<cData>.Instance.PlayerData.InboxMessages;
		foreach (KeyValuePair<string, object> kvp in temp) 
		{
			mMessage messageInfo = new mMessage (kvp.Value as Dictionary<string, object>);
			if(!privateMessageDict.ContainsKey(messageInfo.MessageId))
			{	privateMessageDict.Add (messageInfo.MessageId, messageInfo);	}
			if(!messageInfo.Read)
			{	unreadCount +=1;	}
		}

		SetMessageUnreadCount (unreadCount);

		Dictionary<string, object> newsPrefsDict = Singleton<cPlayerPrefs>.Instance.News;
		currentNewsList.Clear();
		foreach (KeyValuePair<string, object> kvp in newsPrefsDict) 
		{
			mNews newsDetail = new mNews (kvp.Value as Dictionary<string, object>);
			currentNewsList.Add (newsDetail);
		}
		currentNewsList = GenericHelper.SortOnTimestamp (currentNewsList);

		SetNewsUnreadCount (Singleton<cData>.Instance.PlayerData.UnreadNewsCount);		// load from server only
		SetSystemNewsReadCount (Singleton<cData>.Instance.PlayerData.ReadSystemNewsCount);	// load from server only
		Singleton<cHUD> .Instance.UpdateNewsCountNotification();
	}

	/// <summary>
	/// Serializes every message under its dictionary key and recounts unread. The result, the
	/// latest timestamp and the unread count go to both PlayerData and cPlayerPrefs before the
	/// prefs are saved.
	/// </summary>
	public void SaveMessagePlist()
	{
		Dictionary<string,object> prefDict = new Dictionary<string, object>();
		int unreadCount = 0;
		foreach (KeyValuePair<string, object> kvp in privateMessageDict) 
		{
			mMessage messageInfo = kvp.Value as mMessage;
			if(!messageInfo.Read)
			{	unreadCount +=1;}
			Dictionary<string,object> newDict = messageInfo.ConvertToDictionary();
			prefDict.Add(kvp.Key, newDict);
		}
		SetMessageUnreadCount (unreadCount);

		Singleton<cData>.Instance.PlayerData.InboxMessages = prefDict;
		Singleton<cData>.Instance.PlayerData.LatestMessageTimestamp = latestMessageTimeStamp;
		Singleton<cData>.Instance.PlayerData.NewMailCount = newMailCount;

		Singleton<cPlayerPrefs>.Instance.InboxMessages = prefDict;
		Singleton<cPlayerPrefs>.Instance.LatestMessageTimestamp = latestMessageTimeStamp;
		Singleton<cPlayerPrefs>.Instance.NewMailCount = newMailCount;

		Singleton<cPlayerPrefs>.Instance.SavePrefs();
	}

	/// <summary>
	/// Writes and saves only when the value differs from PlayerData's, which skips a SavePrefs call
	/// when nothing changed.
	/// </summary>
	public void SaveSystemNewsData()
	{
		if(Singleton<cData>.Instance.PlayerData.ReadSystemNewsCount != readSystemNewsCount)
		{
			Singleton<cData>.Instance.PlayerData.ReadSystemNewsCount = readSystemNewsCount;
			Singleton<cPlayerPrefs>.Instance.ReadSystemNewsCount = readSystemNewsCount;
			Singleton<cPlayerPrefs>.Instance.SavePrefs();
		}
	}

	/// <summary>
	/// The arguments are swapped, comparing y against x, so sorting with it puts greater ids first:
	/// Compare("20", "31") returns the comparison of "31" to "20", a positive value, so "20" goes
	/// after "31". Strings compare by culture rather than numerically, so "9" sorts ahead of "10".
	/// </summary>
	public class SortBasedOnMessageId: IComparer
	{
		int IComparer.Compare( object x, object y )  
		{
			mMessage mX = x as mMessage;
			mMessage mY = y as mMessage;
			return((new CaseInsensitiveComparer()).Compare (mY.MessageId, mX.MessageId));
		}
	}

	/// <summary>
	/// Same reversed, case-insensitive comparison, applied to news Timestamp.
	/// </summary>
	public class SortBasedOnTimestamp: IComparer
	{
		int IComparer.Compare( object x, object y )  
		{
			mNews mX = x as mNews;
			mNews mY = y as mNews;
			return((new CaseInsensitiveComparer()).Compare (mY.Timestamp, mX.Timestamp));
		}	
	}

	/// <summary>
	/// Sorts, records the first item's timestamp as LatestNewsTimestamp, then trims to 20: with 23
	/// items, RemoveRange(20, 3) drops the last three in sorted order. Entries are keyed by NewsId,
	/// so two items with the same id make Dictionary.Add throw.
	/// </summary>
	public void SaveNewsPlist()
	{
		currentNewsList = GenericHelper.SortOnTimestamp (currentNewsList);
		Singleton<cPlayerPrefs>.Instance.LatestNewsTimestamp = currentNewsList [0].Timestamp;

		if(currentNewsList.Count > 20)
		{	currentNewsList.RemoveRange(20, currentNewsList.Count-20);	}

		Dictionary<string,object> prefDict = new Dictionary<string, object>();
		foreach (mNews newsDetail in currentNewsList) 
		{
			Dictionary<string,object> newDict = newsDetail.ConvertToDictionary();
			prefDict.Add(newsDetail.NewsId, newDict);
		}
		
		Singleton<cPlayerPrefs>.Instance.News.Clear ();
		Singleton<cPlayerPrefs>.Instance.News = prefDict;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
	}

	/// <summary>
	/// mMessage is a reference type (it is the target of an "as" cast), so setting Read changes the
	/// stored object and the write-back stores the same reference; callers save afterwards.
	/// </summary>
	public mMessage SetMessageReadInList(string messageId)
	{
		mMessage messageInfo =  GenericHelper.GetValue<string,object>(privateMessageDict,messageId) as mMessage;
		messageInfo.Read = true;
		privateMessageDict[messageId] = messageInfo;
		return messageInfo;
	}

	public void RemoveMessageFromList(string messageId)
	{
		privateMessageDict.Remove (messageId);
	}

	/// <summary>
	/// Marks only the first item with a matching id, and saves even when nothing matched.
	/// </summary>
	public void SetNewsReadInList(string newsId)
	{
		for(int i = 0; i < currentNewsList.Count; i++)
		{
			if(currentNewsList[i].NewsId.Equals(newsId))
			{
				currentNewsList[i].Read = true;
				break;
			}
		}
		SaveNewsPlist ();
	}

	/// <summary>
	/// The news id waits in scoutNewsCellId until SetNewsItemOnAttack marks it read and clears it.
	/// </summary>
	public void RevengeClicked(string playerToAttack, string newsId)
	{
		scoutNewsCellId = newsId;
		Singleton<cIso>.Instance.GetUserInventory (playerToAttack);
	}

	public void SetNewsItemOnAttack()
	{
		if(scoutNewsCellId != null)
		{
			SetNewsReadInList (scoutNewsCellId);
			scoutNewsCellId = null;
		}
	}

	/// <summary>
	/// OpenView already switches to the news tab, so the ShowNewsListClicked call returns early at
	/// its currentTab check.
	/// </summary>
	public void ReOpenMenuAfterBattle()
	{
		Singleton<cHUD> .Instance.DisableHud();
		OpenView ();
		ShowNewsListClicked ();
	}
	/// <summary>
	/// Set by OpenView and CloseView.
	/// </summary>
	public bool IsOpen {
		get {
			return isOpen;
		}
		set {
			isOpen = value;
		}
	}


    /// <summary>
    /// True for exactly the eight types ProcessMessageTypes handles; matching is by exact string,
    /// so " 7" or "07" returns false.
    /// </summary>
    public bool isSystemMessage(string messageType)
    {
        if (messageType.CompareTo("7") == 0 || messageType.CompareTo("9") == 0 || messageType.CompareTo("8") == 0 ||
            messageType.CompareTo("10") == 0 || messageType.CompareTo("11") == 0 || messageType.CompareTo("12") == 0 ||
            messageType.CompareTo("13") == 0 || messageType.CompareTo("15") == 0)
        {
            return true;
        }
        return false;
    }
}
