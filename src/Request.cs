/*
 * One queued server call: url, success and error callbacks, optional POST data and first-request
 * flag.
 */
using System.Collections.Generic;

public class Request {
	public delegate void OnSuccess(Dictionary<string, object> data);
	public delegate void OnError();

	public string url;
	public OnSuccess onSuccess;
	public OnError onError;

	public Dictionary<string, string> postData;
	public bool isPostRequest;

	public bool isFirstRequest;
}
