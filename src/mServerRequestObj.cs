/*
 * Holds the settings of one server request: target URL and a separate FinalUrl, a POST flag with a
 * raw post string or key/value pairs, and success and error callbacks. It also holds a request
 * type and a retry flag. Every property is a plain get/set pair with no checks, so whoever fills
 * the object decides which fields fit together.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

public class mServerRequestObj
{
	#region Private Variables
	
	private string							_url;
	private string							_finalUrl;
	private cServer.CallBackErrorDelegate	_callBackError;
	private cServer.CallBackSuccessDelegate	_callBackSuccess;
	private string							_postString;
	private Dictionary<string, string>		_postValueDict;
	private bool							_isPostRequest;
	private bool							_isJasonString;
	private kServer.REQUEST_TYPE			requestType;
	private bool 							retryRequest;

	#endregion 
	
	#region Constructors 
	
	/// <summary>
	/// A new object starts as a non-POST request with an empty url and no FinalUrl or callbacks.
	/// Post data, the JSON flag, RequestType and IsRetryRequest keep their type defaults.
	/// </summary>
	public mServerRequestObj()
	{
		url = string.Empty;
		_finalUrl = null;
		callBackError = null;
		callBackSuccess = null;
		_isPostRequest = false;
	}
	
	#endregion
	
	#region Functions 
	
	/// <summary>
	/// SetUrl, GetUrl and the url property share one backing field, while FinalUrl is stored
	/// separately.
	/// </summary>
	public void SetUrl(string url)
	{
		this.url = url;
	}
	
	public string GetUrl()
	{
		return url;
	}
	
	#endregion
	
	#region Properties
	
	public string FinalUrl
	{
		get 
		{
			return _finalUrl;
		}
		set
		{
			_finalUrl = value;
		}
	}
	
	public string url
	{
		get 
		{
			return _url;
		}
		set
		{
			_url = value;
		}
	}
	
	public bool isPostRequest
	{ 
		get
		{ 
			return _isPostRequest;
		}
		set
		{
			_isPostRequest = value;
		}
	}
	
	public bool isJasonString
	{ 
		get
		{ 
			return _isJasonString;
		}
		set
		{
			_isJasonString = value;
		}
	}
	
	public string postString
	{
		get 
		{
			return _postString;
		}
		set
		{
			_postString = value;
		}
	}
	
	public Dictionary<string, string> postValueDict
	{ 
		get
		{ 
			return _postValueDict;
		}
		set
		{
			_postValueDict = value;
		}
	}
	
	public cServer.CallBackSuccessDelegate callBackSuccess
	{
		get 
		{
			return _callBackSuccess;
		}
		set
		{
			_callBackSuccess = value;
		}
	}
	
	public cServer.CallBackErrorDelegate callBackError
	{
		get 
		{
			return _callBackError;
		}
		set
		{
			_callBackError = value;
		}
	}
	
	public kServer.REQUEST_TYPE RequestType
	{
		get 
		{
			return requestType;
		}
		set
		{
			requestType = value;
		}
	}
	
	public bool IsRetryRequest
	{
		get 
		{
			return retryRequest;
		}
		set
		{
			retryRequest = value;
		}
	}
	
	#endregion
}
