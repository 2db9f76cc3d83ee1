/*
 * Runs chat GET and POST requests one at a time through its own queue, separate from cServer's,
 * with requestInFlight marking that the head has been sent. Replies pass through the same
 * cErrorHandler validation, so a chat failure also sets connectionError and blocks cServer, and a
 * cServer failure blocks chat. There is no timeout or retry. On success the head's callback runs
 * and the next request starts; on failure the whole queue is dropped and no error callback runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cServerChatQueue : Singleton<cServerChatQueue>
{
	public delegate void CallBackErrorDelegate();

	public delegate void CallBackSuccessDelegate(Dictionary<string, object> dictionary);

	private mServerRequestObj serverRequestObj;

	/// <summary>
	/// True from when the head is sent until its reply is handled; a request added meanwhile only
	/// queues.
	/// </summary>
	private bool requestInFlight;

	public Queue chatMessageRequestQueue = new Queue();

	public void addToGetChatMessageQueue(string url, cServer.CallBackSuccessDelegate callBackSuccess, cServer.CallBackErrorDelegate callBackError)
	{
		if (!Singleton<cErrorHandler>.Instance.connectionError)
		{
			mServerRequestObj mServerRequestObj = new mServerRequestObj();
			mServerRequestObj.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
			mServerRequestObj.callBackError = callBackError;
			mServerRequestObj.callBackSuccess = callBackSuccess;
			chatMessageRequestQueue.Enqueue(mServerRequestObj);
			if (!requestInFlight)
			{
				ExecuteRequest();
			}
		}
	}

	public void addToSendChatMessageQueue(string url, Dictionary<string, string> postDict, cServer.CallBackSuccessDelegate callBackSuccess, cServer.CallBackErrorDelegate callBackError)
	{
		if (!Singleton<cErrorHandler>.Instance.connectionError)
		{
			mServerRequestObj mServerRequestObj = new mServerRequestObj();
			mServerRequestObj.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
			mServerRequestObj.callBackError = callBackError;
			mServerRequestObj.callBackSuccess = callBackSuccess;
			mServerRequestObj.postValueDict = postDict;
			mServerRequestObj.isPostRequest = true;
			chatMessageRequestQueue.Enqueue(mServerRequestObj);
			if (!requestInFlight)
			{
				ExecuteRequest();
			}
		}
	}

	private void ExecuteRequest()
	{
		// Without internet nothing is sent and requestInFlight stays false, so the next added
		// request tries the head again.
		if (Singleton<cServerHelper>.Instance.CheckInternet())
		{
			requestInFlight = true;
			serverRequestObj = chatMessageRequestQueue.Peek() as mServerRequestObj;
			if (serverRequestObj.isPostRequest)
			{
				ExecutePostRequest();
			}
			else
			{
				ExecuteGetRequest();
			}
		}
	}

	public void ExecuteGetRequest()
	{
		Dictionary<string, string> header = Singleton<cServerHelper>.Instance.GetHeader();
		// Unlike cServer, the full URL is rebuilt on every send, and the standard header is used
		// for GET as well.
		WWW www = new WWW(Singleton<cServerHelper>.Instance.ServerRequiredParameters(serverRequestObj.url), null, header);
		StartCoroutine(WaitForServerResponse(www));
	}

	public void ExecutePostRequest()
	{
		byte[] postData = Singleton<cServerHelper>.Instance.GetPostValueBytes(serverRequestObj.postValueDict);
		Dictionary<string, string> header = Singleton<cServerHelper>.Instance.GetHeader();
		WWW www = new WWW(Singleton<cServerHelper>.Instance.ServerRequiredParameters(serverRequestObj.url, serverRequestObj.postValueDict), postData, header);
		StartCoroutine(WaitForServerResponse(www));
	}

	public IEnumerator WaitForServerResponse(WWW www)
	{
		yield return www;
		Dictionary<string, object> dictionary = Singleton<cErrorHandler>.Instance.GetValidatedDictionary(www);
		www.Dispose();
		if (dictionary != null)
		{
			// requestInFlight is cleared after the callback, so a request queued from inside the
			// callback waits and is started just below.
			serverRequestObj.callBackSuccess(dictionary);
			chatMessageRequestQueue.Dequeue();
			requestInFlight = false;
			if (chatMessageRequestQueue.Count > 0 && chatMessageRequestQueue.Count > 0)
			{
				ExecuteRequest();
			}
		}
		else
		{
			// A failed reply discards every pending chat request; callBackError is never called
			// here.
			serverRequestObj = null;
			chatMessageRequestQueue = new Queue();
			requestInFlight = false;
		}
	}
}
