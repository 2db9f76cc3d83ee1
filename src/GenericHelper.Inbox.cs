using System.Collections;
using System.Collections.Generic;

/// <summary>
/// GenericHelper: order of the inbox messages and news.
/// </summary>
public static partial class GenericHelper
{
	/// <summary>
	/// The private messages of the dictionary, latest message id first (cInbox.SortBasedOnMessageId).
	/// </summary>
	public static List<mMessage> SortOnMessageId(Dictionary<string, object> messages)
	{
		ArrayList sorted = new ArrayList();
		if (messages != null)
		{
			foreach (KeyValuePair<string, object> kvp in messages)
			{
				if (kvp.Value is mMessage)
					sorted.Add(kvp.Value);
			}
		}
		sorted.Sort(new cInbox.SortBasedOnMessageId());

		List<mMessage> list = new List<mMessage>();
		foreach (mMessage message in sorted)
			list.Add(message);
		return list;
	}

	/// <summary>
	/// News, latest timestamp first (cInbox.SortBasedOnTimestamp).
	/// </summary>
	public static List<mNews> SortOnTimestamp(List<mNews> news)
	{
		ArrayList sorted = new ArrayList(news);
		sorted.Sort(new cInbox.SortBasedOnTimestamp());

		List<mNews> list = new List<mNews>();
		foreach (mNews newsItem in sorted)
			list.Add(newsItem);
		return list;
	}
}
