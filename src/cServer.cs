/*
 * Sends the game's GET, form POST and JSON POST requests through one queue, running only the
 * request at its head and starting the next only after the head succeeds. Each Send* method builds
 * an mServerRequestObj and starts execution only when the queue was empty. ExecuteRequest picks a
 * time limit and a sending method, which starts two coroutines: one waits for the WWW and hands it
 * to cErrorHandler.GetValidatedDictionary, the other polls for a timeout. A validated reply goes
 * to the request's success callback. On failure a non-retry request runs its error callback and
 * the whole queue is dropped, while a retry request stays at the head for RetryRequest to resend.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class cServer : Singleton<cServer>
{
	public delegate void CallBackErrorDelegate();

	public delegate void CallBackSuccessDelegate(Dictionary<string, object> dictionary);

	/// <summary>
	/// kServer as seen from here, plus the reply keys cHubServer reads as cServer.kServer.k*.
	/// Deriving from the top-level kServer keeps kServer.REQUEST_TYPE in this class the same enum.
	/// </summary>
	public class kServer : global::kServer
	{
		public const string kOutcome = "i8";			// GSI_TRAN_RESULT
		public const string kModification = "i2007";	// GSI_USER_CHAMPIONS
	}

	/// <summary>
	/// The request currently being sent, taken from the queue head; Close sets it to null so a
	/// pending reply is ignored.
	/// </summary>
	private mServerRequestObj serverRequestObj;

	private float requestStartTime;

	private float requestTimeOut;

	private WWW www;

	private Coroutine requestTimeOutCoroutine;

	private Coroutine waitForServerResponseCoroutine;

	/// <summary>
	/// Holds pending mServerRequestObj items. The head stays queued until its reply validates, and
	/// Close replaces the queue rather than clearing it.
	/// </summary>
	public Queue serverRequestQueue = new Queue();

	public void SendGetRequest(string url, CallBackSuccessDelegate callBackSuccess, CallBackErrorDelegate callBackError = null, kServer.REQUEST_TYPE requestType = kServer.REQUEST_TYPE.None, bool isRetryRequest = false)
	{
		// While a connection error is flagged, new requests are dropped without calling either
		// callback.
		if (!Singleton<cErrorHandler>.Instance.connectionError)
		{
			mServerRequestObj mServerRequestObj = new mServerRequestObj();
			mServerRequestObj.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
			mServerRequestObj.callBackError = callBackError;
			mServerRequestObj.callBackSuccess = callBackSuccess;
			mServerRequestObj.RequestType = requestType;
			mServerRequestObj.IsRetryRequest = isRetryRequest;
			serverRequestQueue.Enqueue(mServerRequestObj);
			// A count of one means the queue was empty and nothing is in flight, so this request
			// starts now; otherwise WaitForServerResponse reaches it later.
			if (serverRequestQueue.Count <= 1)
			{
				ExecuteRequest();
			}
		}
	}

	public void SendPostRequest(string url, Dictionary<string, string> postValueDict, CallBackSuccessDelegate callBackSuccess, CallBackErrorDelegate callBackError, kServer.REQUEST_TYPE requestType = kServer.REQUEST_TYPE.None, bool isRetryRequest = false)
	{
		if (!Singleton<cErrorHandler>.Instance.connectionError)
		{
			mServerRequestObj mServerRequestObj = new mServerRequestObj();
			mServerRequestObj.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
			mServerRequestObj.callBackError = callBackError;
			mServerRequestObj.callBackSuccess = callBackSuccess;
			mServerRequestObj.postValueDict = postValueDict;
			mServerRequestObj.RequestType = requestType;
			mServerRequestObj.IsRetryRequest = isRetryRequest;
			mServerRequestObj.isPostRequest = true;
			serverRequestQueue.Enqueue(mServerRequestObj);
			if (serverRequestQueue.Count <= 1)
			{
				ExecuteRequest();
			}
		}
	}

	public void SendJsonRequest(string url, string JsonString, CallBackSuccessDelegate callBackSuccess, CallBackErrorDelegate callBackError, kServer.REQUEST_TYPE requestType = kServer.REQUEST_TYPE.None, bool isRetryRequest = false)
	{
		if (!Singleton<cErrorHandler>.Instance.connectionError)
		{
			mServerRequestObj mServerRequestObj = new mServerRequestObj();
			mServerRequestObj.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
			mServerRequestObj.callBackError = callBackError;
			mServerRequestObj.callBackSuccess = callBackSuccess;
			mServerRequestObj.postString = JsonString;
			mServerRequestObj.RequestType = requestType;
			mServerRequestObj.IsRetryRequest = isRetryRequest;
			mServerRequestObj.isJasonString = true;
			serverRequestQueue.Enqueue(mServerRequestObj);
			if (serverRequestQueue.Count <= 1)
			{
				ExecuteRequest();
			}
		}
	}

	private void ExecuteRequest()
	{
		if (Singleton<cServerHelper>.Instance.CheckInternet())
		{
			serverRequestObj = serverRequestQueue.Peek() as mServerRequestObj;
			// EC and RD requests get a fixed 30-second limit; all others use the ServerTimeOut
			// value from game data.
			if (serverRequestObj.RequestType == kServer.REQUEST_TYPE.EC || serverRequestObj.RequestType == kServer.REQUEST_TYPE.RD)
			{
				requestTimeOut = 30f;
			}
			else
			{
				requestTimeOut = Singleton<cData>.Instance.GameData.ServerTimeOut;
			}
			if (serverRequestObj.IsRetryRequest)
			{
				// Registering the delegate makes an HTTP error show a Retry dialog that resends
				// this same head request.
				Singleton<cErrorHandler>.Instance.retryRequestDelegate = RetryRequest;
			}
			if (serverRequestObj.isJasonString)
			{
				ExecuteJsonRequest();
			}
			else if (serverRequestObj.isPostRequest)
			{
				ExecutePostRequest();
			}
			else
			{
				ExecuteGetRequest();
			}
		}
		else
		{
			// Without internet nothing is sent and the request stays at the head. Retry resends it
			// through RetryRequest, while Reconnect leads to cLoading.RetryConnection.
			serverRequestObj = serverRequestQueue.Peek() as mServerRequestObj;
			if (serverRequestObj.IsRetryRequest)
			{
				Singleton<cErrorDialog>.Instance.ShowInternetError(cErrorDialog.Action.Retry, RetryRequest);
			}
			else
			{
				Singleton<cErrorDialog>.Instance.ShowInternetError(cErrorDialog.Action.Reconnect, Singleton<cLoading>.Instance.RetryConnection);
			}
		}
	}

	public void ExecuteGetRequest()
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("user-agent", "SNS");
		requestStartTime = Time.time;
		// Stops a wait left over from an earlier attempt, so two coroutines never handle replies
		// for the same head request.
		if (waitForServerResponseCoroutine != null)
		{
			StopCoroutine(waitForServerResponseCoroutine);
			waitForServerResponseCoroutine = null;
		}
		// The final URL is built once per request object, so a retry sends the same URL instead of
		// calling ServerRequiredParameters again.
		if (serverRequestObj.FinalUrl == null)
		{
			serverRequestObj.FinalUrl = Singleton<cServerHelper>.Instance.ServerRequiredParameters(serverRequestObj.url);
		}
		www = new WWW(serverRequestObj.FinalUrl, null, dictionary);
		requestTimeOutCoroutine = StartCoroutine(RequestTimeOutCoroutine());
		waitForServerResponseCoroutine = StartCoroutine(WaitForServerResponse());
	}

	public void ExecutePostRequest()
	{
		byte[] postData = Singleton<cServerHelper>.Instance.GetPostValueBytes(serverRequestObj.postValueDict);
		Dictionary<string, string> header = Singleton<cServerHelper>.Instance.GetHeader();
		requestStartTime = Time.time;
		if (waitForServerResponseCoroutine != null)
		{
			StopCoroutine(waitForServerResponseCoroutine);
			waitForServerResponseCoroutine = null;
		}
		if (serverRequestObj.FinalUrl == null)
		{
			serverRequestObj.FinalUrl = Singleton<cServerHelper>.Instance.ServerRequiredParameters(serverRequestObj.url, serverRequestObj.postValueDict);
		}
		www = new WWW(serverRequestObj.FinalUrl, postData, header);
		requestTimeOutCoroutine = StartCoroutine(RequestTimeOutCoroutine());
		waitForServerResponseCoroutine = StartCoroutine(WaitForServerResponse());
	}

	public void ExecuteJsonRequest()
	{
		string s = serverRequestObj.postString;
		UTF8Encoding uTF8Encoding = new UTF8Encoding();
		byte[] postData = uTF8Encoding.GetBytes(s);
		Dictionary<string, string> header = Singleton<cServerHelper>.Instance.GetHeader();
		requestStartTime = Time.time;
		if (waitForServerResponseCoroutine != null)
		{
			StopCoroutine(waitForServerResponseCoroutine);
			waitForServerResponseCoroutine = null;
		}
		if (serverRequestObj.FinalUrl == null)
		{
			serverRequestObj.FinalUrl = Singleton<cServerHelper>.Instance.ServerRequiredParameters(serverRequestObj.url, serverRequestObj.postString);
		}
		www = new WWW(serverRequestObj.FinalUrl, postData, header);
		requestTimeOutCoroutine = StartCoroutine(RequestTimeOutCoroutine());
		waitForServerResponseCoroutine = StartCoroutine(WaitForServerResponse());
	}

	public IEnumerator WaitForServerResponse()
	{
		yield return www;
		if (serverRequestObj == null)
		{
			yield break;
		}
		// Stopping the timeout first keeps it from firing while the reply is being validated and
		// the callbacks run.
		StopCoroutine(requestTimeOutCoroutine);
		Dictionary<string, object> dictionary = Singleton<cErrorHandler>.Instance.GetValidatedDictionary(www);
		www.Dispose();
		www = null;
		if (dictionary != null)
		{
			// A retry that succeeds clears the delegate, so later HTTP errors fall back to
			// Reconnect, and hides the loader that RetryRequest showed.
			if (serverRequestObj.IsRetryRequest && Singleton<cErrorHandler>.Instance.retryRequestDelegate != null)
			{
				Singleton<cErrorHandler>.Instance.retryRequestDelegate = null;
				Singleton<SNSLoader>.Instance.Hide();
			}
			serverRequestObj.callBackSuccess(dictionary);
			// Dequeue happens after the callback. A request sent from inside the callback queues
			// behind this head, waits, and is then started here.
			serverRequestQueue.Dequeue();
			if (serverRequestQueue.Count > 0)
			{
				ExecuteRequest();
			}
		}
		else if (!serverRequestObj.IsRetryRequest)
		{
			if (serverRequestObj.callBackError != null)
			{
				serverRequestObj.callBackError();
			}
			Close();
		}
	}

	private IEnumerator RequestTimeOutCoroutine()
	{
		while (true)
		{
			// Polls every 0.1 s. With requestStartTime 12.0 and a 30 s limit, for example, it
			// gives up on the first poll after 42.0 if the WWW is still not done.
			yield return new WaitForSeconds(0.1f);
			// WaitForServerResponse nulls www once a reply is handled, which ends this loop.
			if (www == null)
			{
				break;
			}
			if (!www.isDone && Time.time - requestStartTime > requestTimeOut)
			{
				serverRequestObj = serverRequestQueue.Peek() as mServerRequestObj;
				if (waitForServerResponseCoroutine != null)
				{
					StopCoroutine(waitForServerResponseCoroutine);
					waitForServerResponseCoroutine = null;
				}
				if (serverRequestObj.IsRetryRequest)
				{
					Singleton<cErrorDialog>.Instance.ShowInternetError(cErrorDialog.Action.Retry, RetryRequest);
					break;
				}
				Close();
				Singleton<cErrorHandler>.Instance.RequestTimeOut();
				break;
			}
		}
	}

	/// <summary>
	/// Entry point for the Retry buttons: clears connectionError so the queue works again, shows
	/// the loader and resends the head request.
	/// </summary>
	public void RetryRequest()
	{
		Singleton<cErrorHandler>.Instance.connectionError = false;
		Singleton<SNSLoader>.Instance.Show(false);
		if (waitForServerResponseCoroutine != null)
		{
			StopCoroutine(waitForServerResponseCoroutine);
			waitForServerResponseCoroutine = null;
		}
		ExecuteRequest();
	}

	/// <summary>
	/// Also used after a timeout. Dropping the head and all queued requests means none of their
	/// callbacks will run.
	/// </summary>
	public void Close()
	{
		Singleton<SNSLoader>.Instance.Hide();
		serverRequestObj = null;
		serverRequestQueue = new Queue();
	}
}
