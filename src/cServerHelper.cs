using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Builds what every server request needs: the server's base address, the final URL with the
/// device, session and signature parameters, the headers and the form body. It also checks the
/// signature that ends every reply ("…}signature=&lt;sig&gt;").
/// </summary>
public class cServerHelper : Singleton<cServerHelper>
{
	/// <summary>
	/// Name of the environment variable that gives the game server's address when ServerAddress
	/// is not set in code.
	/// </summary>
	public const string SERVER_ADDRESS_VARIABLE = "GAME_SERVER_URL";

	private const string SIGNATURE_MARKER = "signature=";

	private static string serverAddress;

	/// <summary>
	/// The game server's address (the one reached through DNS), e.g. "http://127.0.0.1:8080/".
	/// The host and the tests set it, or the GAME_SERVER_URL environment variable gives it. It is
	/// kept outside the player prefs, so cPlayerPrefs.ClearPrefs leaves it in place.
	/// </summary>
	public static string ServerAddress
	{
		get
		{
			if (!string.IsNullOrEmpty(serverAddress))
			{
				return serverAddress;
			}
			return Environment.GetEnvironmentVariable(SERVER_ADDRESS_VARIABLE);
		}
		set
		{
			serverAddress = value;
		}
	}

	/// <summary>
	/// The base address that request paths are added to, ending in "/". The load-balancer address
	/// that EC sends (i781, GameData.Server_LB_IP) is used until an HTTP error flips RequestToDNS;
	/// then, and while there is none, ServerAddress is used. Each later HTTP error flips back.
	/// </summary>
	public string GetServerUrl()
	{
		string url = null;
		mGameData gameData = Singleton<cData>.Instance.GameData;
		if (!Singleton<cPlayerPrefs>.Instance.RequestToDNS && gameData != null)
		{
			url = gameData.Server_LB_IP;
		}
		if (string.IsNullOrEmpty(url))
		{
			url = ServerAddress;
		}
		if (string.IsNullOrEmpty(url))
		{
			Debug.LogError("cServerHelper: no game server address; set cServerHelper.ServerAddress or " + SERVER_ADDRESS_VARIABLE);
			return string.Empty;
		}

		if (!url.Contains("://"))
		{
			url = "http://" + url;
		}
		if (!url.EndsWith("/"))
		{
			url += "/";
		}
		return url;
	}

	#region Final URL

	public string ServerRequiredParameters(string url)
	{
		return ServerRequiredParameters(url, string.Empty);
	}

	public string ServerRequiredParameters(string url, Dictionary<string, string> postValueDict)
	{
		return ServerRequiredParameters(url, PostValueString(postValueDict));
	}

	/// <summary>
	/// Adds the device id (i3308) and session id (i3312) and then the signature: the hash of the
	/// request path from after the server address up to and including "signature=", followed by
	/// the body (form text or JSON) and the security key.
	/// </summary>
	public string ServerRequiredParameters(string url, string postString)
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		string deviceId = (gameData != null) ? gameData.DeviceId : null;
		string sessionId = (gameData != null) ? gameData.SessionId : null;

		StringBuilder finalUrl = new StringBuilder(url);
		finalUrl.Append(url.Contains("?") ? "&" : "?");
		finalUrl.Append(kServer.GSI_DID).Append("=").Append(Uri.EscapeDataString(deviceId ?? string.Empty));
		finalUrl.Append("&").Append(kServer.GSI_SESSION_ID).Append("=").Append(Uri.EscapeDataString(sessionId ?? string.Empty));
		finalUrl.Append("&").Append(SIGNATURE_MARKER);

		string signed = finalUrl.ToString();
		string serverUrl = GetServerUrl();
		if (serverUrl.Length > 0 && signed.StartsWith(serverUrl))
		{
			signed = signed.Substring(serverUrl.Length);
		}
		finalUrl.Append(Hash(signed + (postString ?? string.Empty) + kServer.SERVER_SECURITY_KEY));
		return finalUrl.ToString();
	}

	#endregion

	#region Headers and body

	public Dictionary<string, string> GetHeader()
	{
		Dictionary<string, string> header = new Dictionary<string, string>();
		header.Add("Content-Type", "application/x-www-form-urlencoded");
		if (kServer.SHOULD_SEND_USER_AGENT)
		{
			header.Add("user-agent", "SNS");
		}
		return header;
	}

	/// <summary>
	/// The post values as a URL-encoded form (key=value&amp;key=value) in UTF-8.
	/// </summary>
	public byte[] GetPostValueBytes(Dictionary<string, string> postValueDict)
	{
		return Encoding.UTF8.GetBytes(PostValueString(postValueDict));
	}

	private string PostValueString(Dictionary<string, string> postValueDict)
	{
		StringBuilder form = new StringBuilder();
		if (postValueDict != null)
		{
			foreach (KeyValuePair<string, string> kvp in postValueDict)
			{
				if (form.Length > 0)
				{
					form.Append("&");
				}
				form.Append(Uri.EscapeDataString(kvp.Key)).Append("=").Append(Uri.EscapeDataString(kvp.Value ?? string.Empty));
			}
		}
		return form.ToString();
	}

	#endregion

	#region Reply signature

	/// <summary>
	/// The signature a reply carries after "signature=": the hash of the reply text up to and
	/// including that marker, followed by the security key.
	/// </summary>
	public string GenerateSignatureServerToClient(string data)
	{
		return Hash(data + kServer.SERVER_SECURITY_KEY);
	}

	/// <summary>
	/// True when the reply ends in "signature=" and the signature that matches the text before
	/// it; a reply without a signature is refused.
	/// </summary>
	public bool ValidateData(string responseText)
	{
		if (string.IsNullOrEmpty(responseText))
		{
			return false;
		}
		int index = responseText.LastIndexOf(SIGNATURE_MARKER, StringComparison.Ordinal);
		if (index < 0)
		{
			return false;
		}
		int end = index + SIGNATURE_MARKER.Length;
		string signature = responseText.Substring(end).Trim();
		return string.Equals(signature, GenerateSignatureServerToClient(responseText.Substring(0, end)), StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// MD5 of the UTF-8 text as 32 lower-case hex digits.
	/// </summary>
	private static string Hash(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder hex = new StringBuilder(hash.Length * 2);
			foreach (byte b in hash)
			{
				hex.Append(b.ToString("x2"));
			}
			return hex.ToString();
		}
	}

	#endregion

	/// <summary>
	/// False only when the device reports no network at all.
	/// </summary>
	public bool CheckInternet()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
