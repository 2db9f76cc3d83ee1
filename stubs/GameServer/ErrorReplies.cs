// Plain stand-in of the game's server: the error replies the client handles ("i8" other than "5005",
// the code in "s2"; "5023" also carries its text in "s3" and the button's action in "s6"). Only a test
// sets them: FailNext("pl/f", "E-187") answers the next request whose path starts with "pl/f" with
// that error, once.
using System.Collections.Generic;

public partial class GameServer
{
	private readonly List<string[]> failNext = new List<string[]>();

	public void FailNext(string path, string code, string text = null, string action = null)
	{
		lock (gate)
		{
			failNext.Add(new[] { path, code, text, action });
		}
	}

	private bool FailedReply(string[] s, out Reply reply)
	{
		string path = string.Join("/", s);
		foreach (string[] failure in failNext)
		{
			if (path.StartsWith(failure[0]))
			{
				failNext.Remove(failure);
				Dictionary<string, object> keys = new Dictionary<string, object> { { "i8", "5004" }, { "s2", failure[1] } };
				if (failure[2] != null) keys["s3"] = failure[2];
				if (failure[3] != null) keys["s6"] = failure[3];
				reply = Signed(keys);
				return true;
			}
		}
		reply = default(Reply);
		return false;
	}
}
