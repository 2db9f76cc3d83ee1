using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J33–J38: the quest map, quests, the hub chest, raids, battles and fleeing, each from its handler as the
// click calls it, against the game-server stand-in.
public class QuestTests : GameTest
{
	private GameServerPlayer player;
	private readonly System.Collections.Generic.List<GameObject> tiles = new System.Collections.Generic.List<GameObject>();

	// Starts a player past the tutorial (a second launch on the same device), with the server-side state
	// that setup gives it before the second launch.
	private void LoadPastTutorial(Action<GameServerPlayer> setup = null)
	{
		Load();
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		player = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		if (setup != null) setup(player);
		EngineLoop.Reset();
		Load();
	}

	private static mPlayer Data
	{
		get { return Singleton<cData>.Instance.PlayerData; }
	}

	// The hub map's path of tiles, which its prefab holds (the project lacks the art): plain path tiles
	// and the tiles of the hub's quests (job numbers from 1).
	private void HubMapPrefab(params int[] jobNumbers)
	{
		rHubMapPanel hubMap = ((GameObject)Resources.Load(kQuests.THE_LONELY_DESERT_HUB_NAME)).GetComponent<rHubMapPanel>();
		hubMap.completePathList.Clear();
		for (int i = 0; i < jobNumbers.Length; i++)
		{
			GameObject tile = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tile"));
			tile.GetComponent<rTile>().jobNumber = jobNumbers[i];
			tile.GetComponent<rTile>().tileCoordinates = new Vector2(i, 0);
			tile.transform.localPosition = new Vector3(100 * i, 0, 0);
			hubMap.completePathList.Add(tile);
			tiles.Add(tile);
		}
	}

	// The quest map reopened where it was left: the first hub of the first zone, the avatar on the
	// first tile of the path.
	private void OpenFirstHub(params int[] jobNumbers)
	{
		HubMapPrefab(jobNumbers);
		Data.Gender = 1;
		Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously = true;
		new GameObject().AddComponent<eHUDClick>().JobsClicked();
		RunUntil(() => Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		// The lower HUD follows half a second later.
		EngineLoop.RunFrames(60);
	}

	[Fact]
	public void J33_TheQuestMapReopensAtTheKeptHubAndKeepsTheAvatarsTile()
	{
		LoadPastTutorial();
		OpenFirstHub(0, 1, 0, 2);

		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentContinent);
		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentZone);
		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentHub);
		Assert.True(Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously);

		// The avatar walks to the last tile, and the hub keeps where it stands when the map closes.
		tiles[3].AddComponent<eTile>().TileTapped();
		EngineLoop.RunFrames(300);
		new GameObject().AddComponent<eHubHUD>().CloseButtonTapped();
		EngineLoop.RunFrames(5);
		Assert.False(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		Assert.Equal("3", Singleton<cPlayerPrefs>.Instance.AvatarPositionsInHubsList[0]);
		AssertNoException();
	}

	private static mQuest Quest(int id)
	{
		return Singleton<cData>.Instance.GameData.QuestItems[id.ToString()];
	}

	[Fact]
	public void J34_PerformAQuestSpendsEnergyAndEarnsGoldExperienceAndProgress()
	{
		LoadPastTutorial();
		OpenFirstHub(1, 0, 2);

		new GameObject().AddComponent<eHubHUD>().DoQuestButtonTapped();
		RunUntil(() => Quest(1301).UserAttempts == 1);

		Assert.Equal(9, Data.Energy);
		Assert.Equal(1050, Data.Gold);
		Assert.Equal(2, Data.Experience);
		Assert.Contains("GET job/do_job/" + player.UniqueId + "/1301/5003/5003", server.Requests);
		EngineLoop.RunFrames(300);
		AssertNoException();
	}

	[Fact]
	public void J35_TheLastQuestOfAHubOpensTheCompletionChestWithItsGems()
	{
		// Quest 2 of the hub is done and quest 1 is one attempt short.
		LoadPastTutorial(p => { p.Quests["1301"] = new[] { 2, 0 }; p.Quests["1302"] = new[] { 3, 1 }; });
		OpenFirstHub(1, 0, 2);

		new GameObject().AddComponent<eHubHUD>().DoQuestButtonTapped();
		RunUntil(() => Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef != null, 1200);
		new GameObject().AddComponent<eQuestRewardPanel>().CloseTapped();
		rHubCompletionView view = UnityEngine.Object.FindObjectOfType<rHubCompletionView>();
		Assert.Equal(25, Data.Gems);
		Assert.True(Singleton<cData>.Instance.GameData.HubsItems["722"].IsCompleted);
		// The hub's quest goal is counted.
		Assert.Contains(server.Requests, r => r.StartsWith("GET sq/f/" + player.UniqueId + "/6002/"));

		RunUntil(() => view.chestButton.enabled);
		eHubCompletionView handlers = new GameObject().AddComponent<eHubCompletionView>();
		handlers.ChestTapped();
		EngineLoop.RunFrames(5);
		Assert.Equal("5 gems", view.rewardLabel.text);
		handlers.Close();
		EngineLoop.RunFrames(5);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rHubCompletionView>());
		AssertNoException();
	}

	// A hero of the player's that leads its army, as the champions' assignment leaves it.
	private static void AssignLeader(GameServerPlayer p)
	{
		p.Heroes[p.UniqueId + "_h1"] = 2001;
		p.Champions["i2005"] = p.UniqueId + "_h1";
	}

	[Fact]
	public void J36_RaidTargetsAreTheServersOtherPlayers()
	{
		LoadPastTutorial(AssignLeader);
		Assert.NotNull(Data.Leader);
		server.AddPlayer("Rival", 3).ArmyCount = 5;
		server.AddPlayer("Deserter", 1).ArmyCount = 0;

		new GameObject().AddComponent<eHUDClick>().AttackClicked();
		RunUntil(() => Singleton<cRaids>.Instance.RaidsListDict != null && Singleton<cRaids>.Instance.RaidsListDict.Count > 0);

		mRaidsListItem rival = Singleton<cRaids>.Instance.RaidsListDict["Rival"];
		Assert.Single(Singleton<cRaids>.Instance.RaidsListDict);
		Assert.Equal(5, rival.ArmySize);
		Assert.Equal(3, rival.Level);
		Assert.Equal(12, rival.HonorPointsGain);
		Assert.Contains(server.Requests, r => r.StartsWith("GET gr/f/" + player.UniqueId + "/") && r.EndsWith("/5003"));
		AssertNoException();
	}

	[Fact]
	public void J36_RaidsAreRefusedWithoutReputationArmyOrLeader()
	{
		LoadPastTutorial(p => p.Reputation = 0);
		eHUDClick hud = new GameObject().AddComponent<eHUDClick>();
		hud.AttackClicked();
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rLowRepDialog>());

		Data.Reputation = Data.ReputationCap;
		Data.ArmyCount = 0;
		hud.AttackClicked();
		Data.ArmyCount = 1;
		hud.AttackClicked();
		EngineLoop.RunFrames(30);
		Assert.False(Singleton<cRaids>.Instance.isOpen);
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET gr/f/"));
		AssertNoException();
	}

	[Fact]
	public void J33_AnUnknownGenderPicksTheAvatarFirst()
	{
		LoadPastTutorial();
		Data.Gender = (int)GenderEnum.Unknown;
		new GameObject().AddComponent<eHUDClick>().JobsClicked();
		EngineLoop.RunFrames(5);

		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rAvatarSelection>());
		Assert.False(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		AssertNoException();
	}

	[Fact]
	public void J34_TooSmallAnArmyAsksForSoldiersAndSendsNoQuest()
	{
		LoadPastTutorial(p => p.ArmyCount = 0);
		OpenFirstHub(1, 0, 2);

		new GameObject().AddComponent<eHubHUD>().DoQuestButtonTapped();
		EngineLoop.RunFrames(10);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rNeedSoldiersDlg>());
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET job/do_job/"));
		AssertNoException();
	}
}
