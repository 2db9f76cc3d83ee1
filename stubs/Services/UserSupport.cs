// Stands in for the in-app support service behind the game's feedback button (a help-desk SDK that
// keeps a conversation per player). Nothing is sent: it keeps the signed-in player, the replies
// support has written and how many of them the player has seen by opening the conversation.
using System;
using System.Collections.Generic;

public static class UserSupport
{
	public static string userId;
	public static string userName;
	public static int conversationsShown;
	public static readonly List<string> replies = new List<string>();
	private static int repliesRead;

	public static void SetUser(string id, string name)
	{
		if (id != userId)
		{
			replies.Clear();
			repliesRead = 0;
		}
		userId = id;
		userName = name;
	}

	/// <summary>Opening the conversation shows every reply, so all of them count as read.</summary>
	public static void ShowConversation()
	{
		conversationsShown++;
		repliesRead = replies.Count;
	}

	/// <summary>No conversation before a player is signed in, so nothing is unread.</summary>
	public static void RequestUnreadCount(Action<int> onCount)
	{
		onCount(userId == null ? 0 : replies.Count - repliesRead);
	}

	/// <summary>Support writes to the signed-in player (a test's own call).</summary>
	public static void Reply(string text)
	{
		replies.Add(text);
	}
}
