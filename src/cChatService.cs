/*
 * Builds chat server requests and routes their replies back to cChat. Each request carries the
 * player's unique id from game data, read fresh on every call. Receives go through the receive
 * queue with an action code chosen by whether it is the first request; sends and reports post form
 * data through the send queue.
 */
using System.Collections.Generic;
using UnityEngine;
using SNS;

public class cChatService : Singleton<cChatService>
{
	public void Init()
	{
	}

	public void ReceiveMessages(bool	isFirstRequest = false)
	{
		// First and later polls differ only in this code and in how OnReceiveMessagesSuccess
		// routes the reply.
		string actionCode = isFirstRequest ? "5002" : "5003";
		string internalGetChatMessageURL = "chat/get_messages/" + uniqueId + "/" + actionCode;
		Singleton<cChatRequestQueue>.Instance.EnqueueReceiveMessagesRequest(
			internalGetChatMessageURL,
			OnReceiveMessagesSuccess,
			OnReceiveMessagesFailure,
			isFirstRequest:	isFirstRequest
		);
	}

	public void SendMessages(ChatType type, string message)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		// The channel is sent as the ChatType's integer value.
		data.Add("channel", ((int)type).ToString());
		data.Add("jalvonor", message);
		data.Add("uid", uniqueId);
		Singleton<cChatRequestQueue>.Instance.EnqueueSendMessagesRequest(
			"chat/set_message/",
			data,
			OnSendMessagesSuccess,
			OnSendMessagesFailure
		);
	}

	public void ReportUser( string username )
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add( "player_name", username );
		data.Add("uid", uniqueId);

		Singleton<cChatRequestQueue>.Instance.EnqueueReportUserRequest(
			"chat/chat_report_user/",
			data,
			OnReportUserSuccess,
			OnReportUserFaliure
		);
	}

	string uniqueId {
		get { return Singleton<cData>.Instance.GameData.UniqueId; }
	}

	void OnReceiveMessagesSuccess(Dictionary<string, object> jsonData)
	{
		// The flag is read from the reply data, not from the original request, so the reply
		// decides which processing path runs.
		bool isFirstRequest = JsonUtils.GetValue<bool> (jsonData, "isFirstRequest");

		if( isFirstRequest )
			Singleton<cChat>.Instance.ProcessReceivedMessagesForFirstRequest( jsonData );
		else
			Singleton<cChat>.Instance.ProcessReceivedMessages( jsonData );
	}

	void OnReceiveMessagesFailure()
	{}

	void OnSendMessagesSuccess(Dictionary<string, object> jsonData)
	{
		Singleton<cChat>.Instance.ProcessSentMessages(jsonData);
	}
	void OnSendMessagesFailure()
	{
	}
	void OnReportUserSuccess( Dictionary<string, object> jsonData )
	{
		Singleton<cChat>.Instance.OnReportUserSuccess( jsonData );
	}

	void OnReportUserFaliure()
	{
	}
}
