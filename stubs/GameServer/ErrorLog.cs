// Plain stand-in of the game's server: the addresses the EC reply gives for error reports (i3426) and
// downloads (i7). An error report (form Action=SendMessage, Version, MessageBody) is kept; downloads
// are answered in Downloads.cs.
using System.Collections.Generic;

public partial class GameServer
{
	private const string ErrorLogPath = "errors";
	private const string DownloadPath = "dl";

	private readonly List<string> errorReports = new List<string>();

	/// <summary>
	/// The MessageBody of each error report the client posted, oldest first.
	/// </summary>
	public IList<string> ErrorReports
	{
		get { lock (gate) return errorReports.ToArray(); }
	}

	private Reply ErrorLog(string body)
	{
		string message;
		if (!Form(body).TryGetValue("MessageBody", out message))
		{
			message = body;
		}
		lock (gate)
		{
			errorReports.Add(message);
		}
		return new Reply(200, "text/xml", "<SendMessageResponse/>");
	}
}
