using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * FIFO queue for every server request
 * Also handles sequential error handling for network failures
 */
public class RequestQueue : MonoBehaviour {
	
	private Queue<Request> _requestQueue = new Queue<Request>();


	/*
	 * Adds a GET request to the request queue
	 */
	public void EnqueueGetRequest(string url, Request.OnSuccess onSuccess, Request.OnError onError, bool isFirstRequest) {
		// Do not add requests if we know there is no connection
		if (NetworkUtils.IsConnectionError()) {
			return;
		}

		Request request = new Request();
		request.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
		request.onSuccess = onSuccess;
		request.onError = onError;
		request.isFirstRequest = isFirstRequest;

		_requestQueue.Enqueue(request);

		// If this was the first request added, start the execution
		if (_requestQueue.Count == 1) {
			ExecuteRequest();
		}
	}


	/*
	 * Adds a POST request to the request queue
	 */
	public void EnqueuePostRequest(string url, Dictionary<string,string> data, Request.OnSuccess onSuccess, Request.OnError onError, bool isFirstRequest) {
		if (NetworkUtils.IsConnectionError()) {
			return;
		}
		
		Request request = new Request();
		request.url = Singleton<cServerHelper>.Instance.GetServerUrl() + url;
		request.onSuccess = onSuccess;
		request.onError = onError;
		request.postData = data;
		request.isPostRequest = true;
		request.isFirstRequest = isFirstRequest;
		
		_requestQueue.Enqueue(request);
		
		// If this was the first request added, start the execution
		if (_requestQueue.Count == 1) {
			ExecuteRequest();
		}
	}


	/*
	 * Executes a request from the request queue
	 */
	private void ExecuteRequest() {
		// With no connection the queue is dropped, so the next enqueue starts a fresh run.
		if (!NetworkUtils.IsInternetConnected()) {
			_requestQueue.Clear();
			return;
		}

		// Peek, not Dequeue: the head stays queued while in flight, so Count == 1 in the enqueue
		// methods means nothing is running yet.
		Request request = _requestQueue.Peek();
		
		if (request.isPostRequest) {
			ExecutePostRequest();
		}
		else {
			ExecuteGetRequest();
		}
	}


	/*
	 * Executes a GET request from the request queue
	 */
	private void ExecuteGetRequest() {
		Request request = _requestQueue.Peek();
		
		// Get the server url for this request and create a WWW object for that url
		string serverUrl = Singleton<cServerHelper>.Instance.ServerRequiredParameters(request.url);
		Dictionary<string,string> header = Singleton<cServerHelper>.Instance.GetHeader();
		WWW www = new WWW(serverUrl, null, header);

		// Wait for the server response
		StartCoroutine(WaitForServerResponse(www, request.isFirstRequest));
	}


	/*
	 * Executes a POST request from the request queue
	 */
	private void ExecutePostRequest() {
		Request request = _requestQueue.Peek();
		
		// Get the server url for this request and create a WWW object for that url
		string serverUrl = Singleton<cServerHelper>.Instance.ServerRequiredParameters(request.url, request.postData);
		byte[] postValueBytys = Singleton<cServerHelper>.Instance.GetPostValueBytes(request.postData);
		Dictionary<string,string> header = Singleton<cServerHelper>.Instance.GetHeader();
		WWW www = new WWW(serverUrl, postValueBytys, header);

		// Wait for the server response
		StartCoroutine(WaitForServerResponse(www, request.isFirstRequest));
	}


	/*
	 * Waits until the WWW has been finished, checks for server errors,
	 * parses the response data, and returns it back through the delegate function.
	 */
	private IEnumerator WaitForServerResponse(WWW www, bool isFirstRequest) {
		yield return www;
		
		Dictionary<string,object> data = Singleton<cErrorHandler>.Instance.GetValidatedDictionary(www);
		// Disposed right after validation; www must not be touched after this line.
		www.Dispose();

		if (data != null) {
			// Added before onSuccess so the callback sees which request was first.
			data["isFirstRequest"] = isFirstRequest;

			// A request leaves the queue only after a validated response, which keeps requests
			// strictly one at a time and in order.
			Request request = _requestQueue.Peek();
			request.onSuccess(data);
			_requestQueue.Dequeue();

			// If there are more requests remaining, then execute them
			if (_requestQueue.Count > 0) {
				ExecuteRequest();
			}
		}
		else {
			// An invalid response drops the failed request and every request behind it, each
			// told through its onError, so the next enqueue starts a fresh run.
			Request[] dropped = _requestQueue.ToArray();
			_requestQueue.Clear();
			foreach (Request request in dropped) {
				request.onError();
			}
		}
	}

}
