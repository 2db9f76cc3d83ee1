/*
 * Supplies rows and cells for two TableViews, one per chat channel, from whichever displayed
 * message list in the chat model matches the active tab. Both tables share this controller as data
 * source. A tab click swaps the visible table, the active list and the table reference held by
 * cChat, then reloads. Table rows run in reverse of list order, so the newest message (the last
 * element) is row 0: with 10 messages, row 0 is index 9 and row 9 is index 0. Cells report height
 * changes back here, heights are cached per message index, and a coroutine refreshes the "ago"
 * timestamps on visible user cells every five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Tacticsoft;
using UnityEngine.UI;
using UnityEngine.Events;
using SNS;

public class ChatTableViewController : MonoBehaviour, ITableViewDataSource
{
	/// <summary>
	/// The table currently shown; reloads, cell lookups and dimension notifications all go through
	/// this reference.
	/// </summary>
	TableView tableView;
	ChatType activeChat;
	/// <summary>
	/// Cached list read by the timestamp coroutine; it is reassigned in Start and on each tab
	/// switch so it matches the visible table.
	/// </summary>
	SizeLimitedList<mChatMessage> activeMessages;

	public UserCell userCellPrefab;
	public AllianceUserCell allianceUserCellPrefab;
	public SystemCell systemCellPrefab;
	public AllianceCell allianceCellPrefab;
	public GreetingsCell greetingsCellPrefab;

	public TableView globalTableView;
	public TableView allianceTableView;

	int _cellCount;
	/// <summary>
	/// Heights are keyed by message index, not by table row; a row with no reported height reads as
	/// 0 in GetCellHeight.
	/// </summary>
	Dictionary<int, float> _cellHeights = new Dictionary<int, float>(100);

	public mChat chatModel { get; set; }

	public int GetNumberOfRowsForTableView(TableView tableView)
	{
		return GetActiveChatMessageList().Count;
	}

	// 행의 높이
	public float GetHeightForRowInTableView(TableView tableView, int row)
	{
		// The table row is converted to a message index before the lookup, since heights are
		// stored by message index.
		return GetCellHeight(GetActiveChatMessageList().Count - 1 - row);
	}

	// 행마다 보여줄 셀
	public TableViewCell GetCellForRowInTableView(TableView tableView, int row)
	{
		SizeLimitedList<mChatMessage> chatMessageList = GetActiveChatMessageList();
		row = chatMessageList.Count - 1 - row;

		MessageCell prefab = GetCellPrefab(chatMessageList[row].messageType);

		MessageCell cell = (MessageCell) (tableView.GetReusableCell( prefab.reuseIdentifier ));

		// GetReusableCell 에서 프리팹이 없는 셀을 create 함으로
		// 재생성 방지
		if(cell == null)
		{
			cell = (MessageCell) GameObject.Instantiate(prefab);
			cell.name = cell.GetType().ToString() + "_" + ++_cellCount;
			// The listener is attached only when a cell is first created; reused cells already
			// carry it, so adding it on every call would stack duplicate handlers.
			cell.onCellHeightChanged.AddListener(OnCellHeightChanged);
		}

		// The cell stores the message index, not the table row, so height reports and
		// cChat.OpenContextMenu can index the message list directly.
		cell.row = row;

		// set display
		switch (chatMessageList[row].messageType)
		{
			case ChatMessageType.User:
			{
				UserCell userCell = (UserCell) cell;
				mUserMessage model = (mUserMessage) chatMessageList[row];
				userCell.isMine = model.isMine;
				userCell.SetData(
					model.messageContent,
					model.username,
					model.allianceName,
					(int)model.vipTier,
					(int) model.sigilId,
					model.leagueNumber,
					model.leagueDivision,
					GlobalUtils.ToAgoString(model.timestamp)
				);
			}
			break;
			case ChatMessageType.Alliance:
			{
				AllianceUserCell allianceUserCell = (AllianceUserCell) cell;
				mAllianceUserMessage model = (mAllianceUserMessage) chatMessageList[row];
				allianceUserCell.isMine = model.isMine;
				allianceUserCell.SetData(
					model.messageContent,
					model.username,
					(int)model.vipTier,
					model.leagueNumber,
					model.leagueDivision,
					GlobalUtils.ToAgoString(model.timestamp),
					model.rankTitle
				);
			}
			break;
			case ChatMessageType.System:
			{
				SystemCell systemCell = (SystemCell) cell;
				mSystemMessage model = (mSystemMessage) chatMessageList[row];
				systemCell.SetData(model.messageContent);
			}
			break;
			case ChatMessageType.Announcement:
			{
				AllianceCell allianceCell = (AllianceCell) cell;
				mAllianceMessage model = (mAllianceMessage) chatMessageList[row];
				allianceCell.SetData(model.messageContent, model.messageColor);
			}
			break;
			case ChatMessageType.Greetings:
			{
				GreetingsCell greetingsCell = (GreetingsCell) cell;
				mGreetingsMessage model = (mGreetingsMessage) chatMessageList[row];
				greetingsCell.SetData(model.messageContent);
				break;
			}
			default:
				break;
		}

		return cell;
	}

	void Start()
	{
		allianceTableView.dataSource = this;
		globalTableView.dataSource = this;

		tableView = globalTableView;
		activeChat = ChatType.Global;

		// cChat reloads through this reference when messages arrive or are sent, so it must point
		// at the visible table. The next line needs cChat.Init to have already built the chat
		// model.
		Singleton<cChat>.Instance.tableView = tableView;
		chatModel = Singleton<cChat>.Instance.chatModel;
		activeMessages = GetActiveChatMessageList();

		StartCoroutine( UpdateVisibleCellTimestamps() );

		eChat.OnChatTabClicked.AddListener( OnChatTabClicked );
	}

	void OnEnable()
	{
		// Leaving, being kicked and the alliance being disbanded all clear alliance chat; these
		// listeners are added here and removed in OnDisable, so a disabled controller does not
		// react.
		Singleton<cMyAllianceUpdated>	.Instance.OnAllianceLeave		.AddListener( OnAllianceLeftDisbandedKicked );
		Singleton<cInbox>				.Instance.OnPlayerKicked		.AddListener( OnAllianceLeftDisbandedKicked );
		Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance	.AddListener( OnAllianceLeftDisbandedKicked );
	}

	void OnDisable()
	{
		Singleton<cMyAllianceUpdated>	.Instance.OnAllianceLeave		.RemoveListener( OnAllianceLeftDisbandedKicked );
		Singleton<cInbox>				.Instance.OnPlayerKicked		.RemoveListener( OnAllianceLeftDisbandedKicked );
		Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance	.RemoveListener( OnAllianceLeftDisbandedKicked );
	}

	float GetCellHeight(int row)
	{
		if( _cellHeights.ContainsKey(row) )
			return _cellHeights[row];
		return 0;
	}

	void OnCellHeightChanged(int row, float newHeight)
	{
		// An unchanged height returns early, so the table is not laid out again on every report.
		float height = GetCellHeight(row);

		if( height == newHeight )
			return;

		_cellHeights[row] = newHeight;

		// The cell reported its message index, so it is converted back to a table row; for
		// example, index 7 of 10 messages is row 2.
		tableView.NotifyCellDimensionsChanged( GetActiveChatMessageList().Count - 1 - row );
	}

	void OnChatTabClicked(ChatType type)
	{
		activeChat = type;

		if( type == ChatType.Global )
		{
			globalTableView	.gameObject.SetActive(true);
			allianceTableView.gameObject.SetActive(false);
			tableView = globalTableView;
		}
		else
		{
			globalTableView.gameObject.SetActive(false);
			allianceTableView.gameObject.SetActive(true);
			tableView = allianceTableView;
		}

		// Keeps the timestamp coroutine reading the list that matches the table now shown.
		activeMessages = GetActiveChatMessageList();
		Singleton<cChat>.Instance.tableView = tableView;
		tableView.ReloadData();
	}

	void OnAllianceLeftDisbandedKicked()
	{
		// Reloads whichever table is currently shown, which may be the global one.
		chatModel.displayedAllianceMessages.Clear();
		tableView.ReloadData();
	}

	MessageCell GetCellPrefab(ChatMessageType messageType)
	{
		if( messageType == ChatMessageType.User )
			return userCellPrefab;

		else if( messageType == ChatMessageType.Alliance )
			return allianceUserCellPrefab;

		else if( messageType == ChatMessageType.System )
			return systemCellPrefab;

		else if( messageType == ChatMessageType.Announcement )
			return allianceCellPrefab;

		// Any type not matched above, including Greetings, gets the greetings prefab.
		return greetingsCellPrefab;
	}

	IEnumerator UpdateVisibleCellTimestamps()
	{
		while( true )
		{
			// Loops for the object's lifetime. Visible rows are table rows, so each is reversed to
			// a message index before the message is read. Only User and Alliance cells show a
			// timestamp; other types are skipped.
			Range range = tableView.visibleRowRange;
			int from = range.from;
			int to = from + range.count;

			for( int i=from; i<to; i++ )
			{
				int row = activeMessages.Count - 1 - i;

				if( activeMessages[row].messageType == ChatMessageType.User )
				{
					UserCell cell = (UserCell)tableView.GetCellAtRow(i);
					// The text is recomputed from the stored timestamp, so the relative time keeps
					// advancing without a reload.
					cell.timestamp.text = GlobalUtils.ToAgoString( activeMessages[row].timestamp );
				}
				else if( activeMessages[row].messageType == ChatMessageType.Alliance )
				{
					AllianceUserCell cell = (AllianceUserCell)tableView.GetCellAtRow(i);
					cell.timestamp.text = GlobalUtils.ToAgoString( activeMessages[row].timestamp );
				}
			}

			yield return new WaitForSeconds(5f);
		}
	}

	SizeLimitedList<mChatMessage> GetActiveChatMessageList()
	{
		// Makes the same choice as cChat's copy of this method; each class keeps its own active
		// channel, set from the same tab-click event.
		return activeChat == ChatType.Global ?
			chatModel.displayedGlobalMessages :
			chatModel.displayedAllianceMessages;
	}
}
