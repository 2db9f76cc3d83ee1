/*
 * Central chat controller. It owns the chat and context-menu models, tracks the active channel and
 * panel state, relays button actions to cChatView and server calls to cChatService. Awake calls
 * Init, which builds the models and starts the services in the order the first poll depends on.
 * Server replies come back through cChatService and are parsed into an undisplayed buffer per
 * channel. They are then moved into the displayed list, and the shared TableView reloads when the
 * changed channel is on screen. Sent messages are appended locally at once instead of waiting for
 * the server.
 */
using System.Collections.Generic;
using UnityEngine;
using SNS;

using Tacticsoft;

using UnityEngine.Events;

public class cChat : Singleton<cChat>
{
	// controller
	public ChatPanelState chatPanelState;

	// events
	public OneIntEvent OnChatBanEvent;

	// not a controller, but not sure where to put it
	public TableView tableView { get; set; }


	/// <summary>
	/// Kept separately from ChatTableViewController's copy; both are set from
	/// eChat.OnChatTabClicked.
	/// </summary>
	ChatType activeChat;

	// model
	mChat _chatModel;
	/// <summary>
	/// Holds the user picked in the context menu, so the later button handlers know whom to act on.
	/// </summary>
	mContextMenu _contextMenuModel;
	public mChat chatModel { get { return _chatModel; } }

	///////////////////////////////////////////////////////////////////////////
	/// Initialize
	///////////////////////////////////////////////////////////////////////////

	public void Init()
	{
		// instantiate MVC
		_chatModel = new mChat(100);
		_contextMenuModel = new mContextMenu();

		// create events
		OnChatBanEvent = new OneIntEvent();

		activeChat = ChatType.Global;

		// initialize services
		Singleton<cChatRequestQueue>.Instance.Init();
		Singleton<cChatService>.Instance.Init();
		// Must come after cChatRequestQueue.Init: it enqueues the first receive request
		// immediately, and that request needs the queues created there.
		Singleton<cChatPollService>.Instance.Init();

		// initialize view
		Singleton<cChatView>.Instance.Init();

		// event handlers
		cViewStack.onViewStackEmpty.AddListener( OnViewStackEmpty );
		// Together these close the panel when the last view leaves the stack and hide it when the
		// first view is pushed.
		cViewStack.onViewStackFirstPush.AddListener( OnViewStackFirstPush );

		eChat.OnChatTabClicked.AddListener( OnChatTabClicked );

		// The panel is hidden while the loader shows; OnLoaderHide moves it to closed only under
		// the conditions checked there.
		SNSLoader.onShow.AddListener( OnLoaderShow );
		SNSLoader.onHide.AddListener( OnLoaderHide );
	}

	#region chat panel state management
	///////////////////////////////////////////////////////////////////////////
	/// Tab Open/Close
	///////////////////////////////////////////////////////////////////////////

	public void OpenChatPanel()
	{
		chatPanelState = ChatPanelState.Open;

		// signal to view to show the chat panel
		Singleton<cChatView>.Instance.OpenChatPanel();
	}

	public void CloseChatPanel()
	{
		chatPanelState = ChatPanelState.Close;

		// signal to view to close the chat panel
		Singleton<cChatView>.Instance.CloseChatPanel();
	}

	/// <summary>
	/// Used when leaving chat for another screen: the scout, message, gift and supply buttons, the
	/// loader, and the first pushed view.
	/// </summary>
	public void HideChatPanel()
	{
		chatPanelState = ChatPanelState.Hidden;

		// signal to view to close without sliding
		Singleton<cChatView>.Instance.HideChatPanel();
	}
	#endregion chat panel state management

	// called when user click chatTableView cell
	public void OpenContextMenu(int cellRow) {
		SizeLimitedList<mChatMessage> chatMessageList = GetActiveChatMessageList();
		// cellRow is the message index the cell stored, not a table row, so it indexes the list
		// directly. Any message that is not a user message is read as an alliance user message.
		if( chatMessageList[cellRow] is mUserMessage ) {
			mUserMessage model = chatMessageList[cellRow] as mUserMessage;
			// Stored so the scout, message, gift, supply, ignore and report handlers act on this
			// user after the menu closes.
			_contextMenuModel.username = model.username;
			_contextMenuModel.level = model.level;
			Singleton<cChatView>.Instance.OpenContextMenu( model.username, model.level );
		} else {
			mAllianceUserMessage model = chatMessageList[cellRow] as mAllianceUserMessage;
			_contextMenuModel.username = model.username;
			_contextMenuModel.level = model.level;
			Singleton<cChatView>.Instance.OpenContextMenu( model.username, model.level );
		}

	}

	public void CloseContextMenu()
	{
		Singleton<cChatView>.Instance.CloseContextMenu();
	}

	public void OnScoutButtonClicked()
	{
		HideChatPanel();

		string username = _contextMenuModel.username;
		Singleton<cChatView>.Instance.OnScoutButtonClicked( username );
	}

	public void OnMessageButtonClicked()
	{
		HideChatPanel();

		string username = _contextMenuModel.username;
		Singleton<cChatView>.Instance.OnMessageButtonClicked( username );
	}

	public void OnSendGiftButtonClicked()
	{
		HideChatPanel();

		string username = _contextMenuModel.username;
		Singleton<cChatView>.Instance.OnSendGiftButtonClicked( username );
	}

	public void OnSupplyButtonClicked()
	{
		HideChatPanel();

		string username = _contextMenuModel.username;
		Singleton<cChatView>.Instance.OnSupplyButtonClicked( username );
	}

	/// <summary>
	/// Unlike the navigation buttons, ignore and report leave the panel state unchanged.
	/// </summary>
	public void OnIgnoreButtonClicked()
	{
		string username = _contextMenuModel.username;
		Singleton<cChatView>.Instance.OnIgnoreButtonClicked( username );
	}

	public void OnReportButtonClicked()
	{
		Singleton<cChatView>.Instance.OnReportButtonClicked( _contextMenuModel.username );
	}

	public void SendChatMessage( string message )
	{
		// check if valid message
		if( string.IsNullOrEmpty(message) )
			return;

		// The message is shown locally before the request is sent, so it appears without waiting
		// for the server.
		UpdateSentMessages(activeChat,message);


		// send message to server
		Singleton<cChatService>.Instance.SendMessages( activeChat, message );
	}

	public void ReportUserConfirmed()
	{
		Singleton<cChatService>.Instance.ReportUser( _contextMenuModel.username );
	}

	///////////////////////////////////////////////////////////////////////////
	/// OnRequestSuccess
	///////////////////////////////////////////////////////////////////////////
	public void OnReportUserSuccess( Dictionary<string, object> jsonData )
	{
		Singleton<cChatView>.Instance.OnReportUserSuccess( jsonData );
	}

	///////////////////////////////////////////////////////////////////////////
	/// Show message
	///////////////////////////////////////////////////////////////////////////
	public void ProcessReceivedMessagesForFirstRequest(Dictionary<string, object> jsonData)
	{
		var globalChatNode = JsonUtils.GetValue<List<System.Object>>(jsonData, "i372");
		bool hasGlobalMessage = (globalChatNode != null && globalChatNode.Count > 0);
		// Invoked on every first response, before any message is parsed, with the integer read
		// from the response.
		OnChatBanEvent.Invoke((int)JsonUtils.GetValue<System.Int64>(jsonData, "i444"));

		// The table reloads only if this channel is on screen; the other channel's list is still
		// updated.
		if( hasGlobalMessage )
		{
			ParseMessages( globalChatNode, _chatModel.undisplayedGlobalMessages );
			// The first request moves every parsed message into the displayed list without
			// filtering out the player's own or ignored users, unlike the polled path.
			UpdateGlobalMessagesForFirstRequest();

			// Update UI
			if( activeChat == ChatType.Global )
				tableView.ReloadData();
		}

		var allianceChatNode = JsonUtils.GetValue<List<System.Object>>(jsonData, "i534");
		bool hasAllianceMessage = (allianceChatNode != null && allianceChatNode.Count > 0);
		if( hasAllianceMessage )
		{
			ParseMessages( allianceChatNode, _chatModel.undisplayedAllianceMessages );
			UpdateAllianceMessagesForFirstRequest();

			// Update UI
			if( activeChat == ChatType.Alliance )
				tableView.ReloadData();
		}

	}

	/// <summary>
	/// Polled counterpart of the first-request handler; here messages go through
	/// UpdateGlobalMessages and UpdateAllianceMessages, which filter them.
	/// </summary>
	public void ProcessReceivedMessages( Dictionary<string, object> jsonData )
	{
		var globalChatNode = JsonUtils.GetValue<List<System.Object>>(jsonData, "i372");

		bool hasGlobalMessage = (globalChatNode != null && globalChatNode.Count > 0);
		if( hasGlobalMessage )
		{
			ParseMessages( globalChatNode, _chatModel.undisplayedGlobalMessages );
			UpdateGlobalMessages();

			//Update UI
			if( activeChat == ChatType.Global )
				tableView.ReloadData();

		}

		var allianceChatNode = JsonUtils.GetValue<List<System.Object>>(jsonData, "i534");
		bool hasAllianceMessage = (allianceChatNode != null && allianceChatNode.Count > 0);
		if( hasAllianceMessage )
		{
			ParseMessages( allianceChatNode, _chatModel.undisplayedAllianceMessages );
			UpdateAllianceMessages();

			//Update UI
			if( activeChat == ChatType.Alliance )
				tableView.ReloadData();
		}
	}

	public void ProcessSentMessages( Dictionary<string, object> jsonData )
	{

	}

	public void UpdateGlobalMessagesForFirstRequest()
	{
		List<mChatMessage> undisplayedChatMessages = _chatModel.undisplayedGlobalMessages;
		SizeLimitedList<mChatMessage> displayedGlobalMessages = _chatModel.displayedGlobalMessages;

		displayedGlobalMessages.AddRange(undisplayedChatMessages);
		undisplayedChatMessages.Clear();
	}

	public void UpdateAllianceMessagesForFirstRequest()
	{
		List<mChatMessage> undisplayedChatMessages = _chatModel.undisplayedAllianceMessages;
		SizeLimitedList<mChatMessage> displayedAllianceMessages = _chatModel.displayedAllianceMessages;

		displayedAllianceMessages.AddRange(undisplayedChatMessages);
		undisplayedChatMessages.Clear();
	}

	public void UpdateGlobalMessages()
	{
		// copy undisplayed messages into displayed list
		List<mChatMessage> undisplayedGlobalMessages = _chatModel.undisplayedGlobalMessages;
		SizeLimitedList<mChatMessage> displayedGlobalMessages = _chatModel.displayedGlobalMessages;

		// Each message is added, then removed again if it is the player's own or comes from an
		// ignored player. Own messages are dropped because UpdateSentMessages already appended
		// them when they were sent.
		foreach( mChatMessage message in undisplayedGlobalMessages )
		{
			displayedGlobalMessages.Add(message);

			if( message.messageType == ChatMessageType.User )
			{

				if( ChatUtils.IsOwnUsername( (message as mUserMessage).username ) || Singleton<cData>.Instance.GameData.IsPlayerIgnored((message as mUserMessage).username) )
				{
					displayedGlobalMessages.Remove(message);
				}

			}
		}

		// Cleared after the copy, so the next response starts from an empty buffer.
		undisplayedGlobalMessages.Clear();
	}

	public void UpdateAllianceMessages()
	{
		// copy undisplayed messages into displayed list
		List<mChatMessage> undisplayedAllianceMessages = _chatModel.undisplayedAllianceMessages;
		SizeLimitedList<mChatMessage> displayedAllianceMessages = _chatModel.displayedAllianceMessages;
		foreach( mChatMessage message in undisplayedAllianceMessages )
		{
			displayedAllianceMessages.Add(message);

			// Only the player's own messages are dropped here; alliance chat does not check
			// ignored players.
			if( message.messageType == ChatMessageType.Alliance && ChatUtils.IsOwnUsername((message as mAllianceUserMessage).username) )
			{
				displayedAllianceMessages.Remove(message);
			}
		}

		undisplayedAllianceMessages.Clear();
	}

	void Awake()
	{
		Init();
	}

	void ParseMessages( List<System.Object> messages, List<mChatMessage> undisplayedMessages )
	{
		// Each element is cast to a string-keyed dictionary, and the models are appended to the
		// undisplayed buffer in response order.
		foreach (Dictionary<string, object> messageJsonData in messages)
		{
			mChatMessage message = GetMessageModelFromJsonData( messageJsonData );
			undisplayedMessages.Add(message);
		}
	}

	mChatMessage GetMessageModelFromJsonData(Dictionary<string, object> jsonData )
	{
		// The type field is read and compared in each branch. System, User, Alliance and
		// Announcement map to their model classes, and both user-message models are flagged as the
		// player's own by username.
		if( (int)(JsonUtils.GetValue<System.Int64>(jsonData, "i447")) == (int)ChatMessageType.System )
		{
			return new mSystemMessage(jsonData);
		}
		else if( (int)(JsonUtils.GetValue<System.Int64>(jsonData, "i447")) == (int)ChatMessageType.User )
		{
			mUserMessage model = new mUserMessage(jsonData);
			model.isMine = ChatUtils.IsOwnUsername(model.username);
			return model;
		}
		else if( (int)(JsonUtils.GetValue<System.Int64>(jsonData, "i447")) == (int)ChatMessageType.Alliance )
		{
			mAllianceUserMessage model = new mAllianceUserMessage(jsonData);
			model.isMine = ChatUtils.IsOwnUsername(model.username);
			return model;
		}
		else if( (int)(JsonUtils.GetValue<System.Int64>(jsonData, "i447")) == (int)ChatMessageType.Announcement )
		{
			return new mAllianceMessage(jsonData);
		}

		// Should not reach this place
		return null;
	}

	void UpdateSentMessages(ChatType type, string message)
	{

		// append messages
		if( type == ChatType.Global )
		{
			// Built from the player's cached profile in ChatUtils with the current UTC time and
			// the own flag set, so the cell renders as the player's own.
			mUserMessage userMessage = new mUserMessage( "chat_0", ChatUtils.ownUsername, ChatUtils.ownAllainceName, ChatUtils.ownLevel, ChatUtils.ownLeagueNumber, ChatUtils.ownLeagueDivision, ChatUtils.ownSigilId, ChatUtils.ownVipTier, message, System.DateTime.UtcNow, true );
			_chatModel.displayedGlobalMessages.Add( userMessage );
		}
		else
		{
			mAllianceUserMessage userMessage = new mAllianceUserMessage( "chat_0", ChatUtils.ownUsername, ChatUtils.ownRankTitle, ChatUtils.ownLevel, ChatUtils.ownLeagueNumber, ChatUtils.ownLeagueDivision, ChatUtils.ownVipTier, message, System.DateTime.UtcNow, true );
			_chatModel.displayedAllianceMessages.Add( userMessage );
		}

		// Update UI
		tableView.ReloadData();
	}

	///////////////////////////////////////////////////////////////////////////
	/// Event Listeners
	///////////////////////////////////////////////////////////////////////////
	SizeLimitedList<mChatMessage> GetActiveChatMessageList()
	{
		return activeChat == ChatType.Global ?
			chatModel.displayedGlobalMessages :
			chatModel.displayedAllianceMessages;
	}

	// 뷰스택이 0개 일 때 창을 닫는다.
	void OnViewStackEmpty()
	{
		// 튜토리얼
		// 스파이 모드
		// 프리패키지 구입시
		if( Singleton<cTutorialNew>.Instance.IsTutorialMode() ||
			Singleton<cData>.Instance.GameData.IsSpyMode			||
			Singleton<cIsoUI>.Instance.isPrePurchasing
		) {
			// In tutorial, spy mode or pre-purchase, the panel stays as it is when the stack
			// empties.
			return;
		}

		CloseChatPanel();
	}

	// 뷰스택에서 푸쉬된 첫 번째 뷰 이면 좌우측 창을 닫는다.
	void OnViewStackFirstPush()
	{
		HideChatPanel();
	}

	void OnChatTabClicked(ChatType type)
	{
		activeChat = type;

		// Choosing alliance chat with no alliance id clears leftover alliance messages before the
		// view switches tabs.
		if( activeChat == ChatType.Alliance && string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId) )
		{
			chatModel.displayedAllianceMessages.Clear();
			tableView.ReloadData();
		}

		Singleton<cChatView>.Instance.ChatTabClicked(type);
	}

	void OnLoaderShow()
	{
		// View 닫기
		HideChatPanel();
	}

	void OnLoaderHide()
	{
		// Closes the panel once the loader goes away, but only with an empty view stack and
		// outside tutorial and spy mode.
		if( !Singleton<cTutorialNew>.Instance.IsTutorialMode() &&
			!Singleton<cData>.Instance.GameData.IsSpyMode &&
			Singleton<cViewStack>.Instance.IsStackEmpty()
		) {
			CloseChatPanel();
		}
	}

	/// <summary>
	/// Event type for OnChatBanEvent, carrying the integer read from the first response.
	/// </summary>
	public class OneIntEvent : UnityEvent<int> { }
}
