using System.Collections.Generic;

/// <summary>
/// Sends the alliance messages: an announcement to every member of the player's alliance, or a
/// request to join an alliance. The server delivers both to the receivers' inboxes.
/// </summary>
public class cAllianceMessageServer : Singleton<cAllianceMessageServer>
{
	private const string SEND_ANNOUNCEMENT_URL_STRING = "guild_manage/message_all";
	private const string JOIN_REQUEST_URL_STRING = "guild_requests/join";

	/// <summary>
	/// Type and callback of the message in flight; one message is sent at a time.
	/// </summary>
	private AllianceMessageTypes.MessageType messageType;
	private System.Action callBack;

	protected cAllianceMessageServer() { }

	/// <summary>
	/// Posts guild_id, message, subject (when given) and uid. callBack, when not null, runs after
	/// the message has been accepted.
	/// </summary>
	public void SendMessage(AllianceMessageTypes.MessageType type, string message, string subject, string allianceId, System.Action callBack)
	{
		Singleton<SNSLoader>.Instance.Show(false);
		messageType = type;
		this.callBack = callBack;

		string url = (type == AllianceMessageTypes.MessageType.BroadCast) ? SEND_ANNOUNCEMENT_URL_STRING : JOIN_REQUEST_URL_STRING;
		Dictionary<string, string> parameterDict = new Dictionary<string, string>();
		parameterDict.Add("guild_id", allianceId);
		parameterDict.Add("message", message);
		if (subject != null)
		{
			parameterDict.Add("subject", subject);
		}
		parameterDict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);

		Singleton<cServer>.Instance.SendPostRequest(url, parameterDict, SendMessageComplete, SendMessageFailed, kServer.REQUEST_TYPE.None, false);
	}

	private void SendMessageComplete(Dictionary<string,object> resDict)
	{
		Singleton<SNSLoader>.Instance.Hide();

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i512", resDict))
		{//server_busy
			Singleton<cCommonDialog>.Instance.Show("KEY_SERVER_BUSY", "KEY_SERVER_BUSY_LONG", cCommonDialog.dialogButtonType.Ok, null);
			return;
		}

		bool sent = (messageType == AllianceMessageTypes.MessageType.BroadCast) ? AnnouncementSent(resDict) : JoinRequestSent(resDict);

		if (sent && callBack != null)
		{
			callBack.Invoke();
		}
		callBack = null;
	}

	/// <summary>
	/// Flags are checked in order and the first one set shows its dialog; with none set the
	/// announcement was made.
	/// </summary>
	private bool AnnouncementSent(Dictionary<string,object> resDict)
	{
		if (Singleton<cAllianceUtills>.Instance.IsTrue("i525", resDict))
		{//you_not_member_any_guild
			Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_YOU_NOT_MEMBER_ANY_ALLIANCE", cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceUtills>.Instance.AllianceDisbandedOrPlayerKicked);
			return false;
		}

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i503", resDict))
		{//player_not_allowed_in_guild
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_NOT_AUTHORISED", cCommonDialog.dialogButtonType.Ok, null);
			return false;
		}

		Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS", "KEY_ANNOUNCEMENT_MADE", cCommonDialog.dialogButtonType.Ok, null);
		return true;
	}

	/// <summary>
	/// An open alliance takes the player at once ("i498"); one that joins by request keeps the
	/// application ("i522") for its leaders to accept.
	/// </summary>
	private bool JoinRequestSent(Dictionary<string,object> resDict)
	{
		if (Singleton<cAllianceUtills>.Instance.IsTrue("i506", resDict))
		{//already_member
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_ALREADY_AN_ALLIANCE_MEMBER", cCommonDialog.dialogButtonType.Ok, null);
			return false;
		}

		if (Singleton<cAllianceUtills>.Instance.IsFalse("i497", resDict))
		{//guild_not_found
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_ALLIANCE_DOES_NOT_EXIST", cCommonDialog.dialogButtonType.Ok, null);
			return false;
		}

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i517", resDict))
		{//guild_is_full
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_ALLIANCE_FULL", cCommonDialog.dialogButtonType.Ok, null);
			return false;
		}

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i524", resDict))
		{//duplicate_application
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_DUPLICATED_JOIN_REQUEST", cCommonDialog.dialogButtonType.Ok, null);
			return false;
		}

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i503", resDict))
		{//guild_closed
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_NOT_AUTHORISED", cCommonDialog.dialogButtonType.Ok, null);
			return false;
		}

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i498", resDict))
		{//member_found: joined
			Singleton<cJoinAlliance>.Instance.JoinAllianceSuccess();
			return true;
		}

		if (Singleton<cAllianceUtills>.Instance.IsTrue("i522", resDict))
		{//application sent
			Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS", "KEY_REQUEST_SENT", cCommonDialog.dialogButtonType.Ok, null);
			return true;
		}

		return false;
	}

	private void SendMessageFailed()
	{
		Singleton<SNSLoader>.Instance.Hide();
		callBack = null;
		Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_SORRY", cCommonDialog.dialogButtonType.Ok, null);
	}
}
