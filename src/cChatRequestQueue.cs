/*
 * Holds two request queues: one for receiving chat, and one shared by sending messages and
 * reporting users, which keeps polling apart from user actions. Init must run before any enqueue
 * call, since it creates both queues.
 */
using UnityEngine;
using System.Collections.Generic;

public class cChatRequestQueue : Singleton<cChatRequestQueue>
{
	public RequestQueue _sendMessageRequestQueue;
	public RequestQueue _receiveMessageRequestQueue;

	public void Init()
	{
		_sendMessageRequestQueue = MonoBehaviourFactory.Create<RequestQueue>();
		_receiveMessageRequestQueue = MonoBehaviourFactory.Create<RequestQueue>();
	}

	public void EnqueueSendMessagesRequest( string url, Dictionary<string, string> data, Request.OnSuccess onSuccess, Request.OnError onError )
	{
		_sendMessageRequestQueue.EnqueuePostRequest( url, data, onSuccess, onError, isFirstRequest: false );
	}

	public void EnqueueReceiveMessagesRequest( string url, Request.OnSuccess onSuccess, Request.OnError onError, bool isFirstRequest )
	{
		// The first-request flag is passed through only for receive requests; sends and reports
		// always pass false.
		_receiveMessageRequestQueue.EnqueueGetRequest( url, onSuccess, onError, isFirstRequest: isFirstRequest );
	}

	public void EnqueueReportUserRequest( string url, Dictionary<string, string> data, Request.OnSuccess onSuccess, Request.OnError onError )
	{
		_sendMessageRequestQueue.EnqueuePostRequest( url, data, onSuccess, onError, isFirstRequest: false );
	}
}
