using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J57–J65: leaderboards, league rewards, live-ops events, inbox, gifts and the start-of-session popups.
public class SocialTests : GameTest
{
	private string uid;

	private void LoadAndClick()
	{
		Load();
		uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
	}

	private static eHUDClick Hud()
	{
		return new GameObject("HUDClick").AddComponent<eHUDClick>();
	}

	// The prefab the project lacks loads as a blank placeholder whose lists are empty: the tabs the scene's
	// art holds are given to it here, as blank placeholders too.
	private static T Art<T>(string name) where T : Component
	{
		return ((GameObject)Resources.Load(name)).GetComponent<T>();
	}

	private static void Fill<T>(List<T> list, string name, int count) where T : Component
	{
		for (int i = list.Count; i < count; i++)
		{
			list.Add(Art<T>(name + i));
		}
	}

	// A view the code opened under the HUD camera.
	private static T View<T>() where T : Component
	{
		return Singleton<cHUD>.Instance.hudRefs.camera.GetComponentInChildren<T>(true);
	}

	private int Answered(string request)
	{
		return server.Requests.Count(r => r == request);
	}

	[Fact]
	public void LeaderboardTabsListTheServersRows()
	{
		server.AddPlayer("Ana").HonourPoints = 500;
		server.AddPlayer("Bo").HonourPoints = 100;
		LoadAndClick();
		rLeaderboard art = Art<rLeaderboard>("LeaderboardPanel");
		Fill(art.tabList, "LeaderboardTab", 4);
		Fill(art.tabLabelList, "LeaderboardTabLabel", 4);
		Fill(art.leaderBoardTabsItemsContainer, "LeaderboardTabContainer", 4);

		Hud().LeaderboardClicked();
		RunUntil(() => Singleton<cLeaderboard>.Instance.TopPlayersLeaderboardList != null);
		Assert.Equal(1, Answered("GET lb/f/" + uid));

		new GameObject().AddComponent<eLeaderboard>().TopPlayersTabTapped();
		rLeaderboard view = View<rLeaderboard>();
		string[] names = view.topPlayersLeaderboardGridView.GetChildList().Select(t => t.GetComponent<rTopPlayersLeaderboardCell>().playerNameLabel.text).ToArray();
		Assert.Equal(new[] { "Ana", "Bo", Singleton<cData>.Instance.PlayerData.PlayerName }, names);
		AssertNoException();
	}
}
