using System.Linq;
using UnityEngine;
using Xunit;

// J48, J50, J51, J54: alliances, from the start, against the game-server stand-in.
public class AllianceTests : GameTest
{
	string uid;
	GameServerPlayer me;

	void Start()
	{
		Load();
		uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		me = server.Player(uid);
	}

	// A second launch on the same device, so that the connection brings the server's state.
	void Relaunch()
	{
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		Load();
	}

	// Starts as the warlord of "Iron Wolves" with a warchief and a member.
	GameServerAlliance StartAsWarlord()
	{
		Start();
		GameServerAlliance alliance = server.AddAlliance(me, "Iron Wolves", "1");
		server.AddMember(alliance, server.AddPlayer("Dag", 9), 2);
		server.AddMember(alliance, server.AddPlayer("Eri", 4), 3);
		Relaunch();
		return alliance;
	}

	static rAllianceManager Refs { get { return Singleton<cAllianceManager>.Instance.refs; } }

	int Sent(string request) { return server.Requests.Count(r => r.StartsWith(request)); }

	// Steps frames until the server has got the request and the client has handled every reply.
	void Answered(string request, int count = 1)
	{
		RunUntil(() => Sent(request) >= count && Singleton<cServer>.Instance.serverRequestQueue.Count == 0);
	}

	static string DialogText()
	{
		rCommonDlg dialog = Object.FindObjectsOfType<rCommonDlg>().LastOrDefault();
		return dialog != null ? dialog.text.text : null;
	}

	static string Text(string key) { return Singleton<cLocale>.Instance.GetString(key); }

	void OpenMyAlliance()
	{
		Singleton<cAllianceManager>.Instance.Open();
		RunUntil(() => Singleton<cMyAllianceUpdated>.Instance.allianceData != null && !Singleton<cMyAllianceUpdated>.Instance.getDataFromServer);
	}

	[Fact]
	public void J48_CreateAnAllianceMakesThePlayerItsLeader()
	{
		Start();
		Singleton<cAllianceManager>.Instance.Open();
		Refs.gameObject.AddComponent<eAllianceManager>().OpenCreateTab();
		Refs.createAllinaceRefs.nameInput.value = "Iron Wolves";
		Refs.createAllinaceRefs.gameObject.AddComponent<eCreateAllianceUpdated>().CreateAlliance();
		Answered("POST guild_manage/create");

		mAlliance mine = Singleton<cData>.Instance.PlayerData.AllianceInfo;
		GameServerAlliance alliance = server.Alliance(me.AllianceId);
		Assert.Equal("Iron Wolves", alliance.Name);
		Assert.Equal(alliance.Id, mine.AllianceId);
		Assert.Equal("Iron Wolves", mine.AllianceName);
		Assert.Equal(1, mine.AllianceRank);
		Assert.Equal(20 - 10, me.Gems);
		Assert.Equal(me.Gems, Singleton<cData>.Instance.PlayerData.Gems);
		AssertNoException();
	}

	[Fact]
	public void J50_ViewMyAllianceAndLeaveIt()
	{
		Start();
		GameServerAlliance alliance = server.AddAlliance(server.AddPlayer("Bram", 10), "Open Gate", "1");
		server.AddMember(alliance, me, 3);
		Relaunch();

		OpenMyAlliance();
		Assert.Equal("Open Gate", Refs.myAllianceGrpRefs.allianceNameLbl.text);
		Assert.Equal(2, Refs.myAllianceGrpRefs.grid.GetComponentsInChildren<rMyAllianceMemberCell>(true).Length);

		Refs.myAllianceGrpRefs.gameObject.AddComponent<eMyAllianceUpdated>().Leave();
		Singleton<cYesNoDialog>.Instance.YesButtonFunctionality();
		Answered("POST guild_manage/leave");
		Assert.Null(me.AllianceId);
		Assert.DoesNotContain(me, alliance.Members);
		Assert.True(string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId));
		Assert.Equal(Text("KEY_LEAVE_SUCCESSFUL"), DialogText());
		AssertNoException();
	}

	[Fact]
	public void AWarlordWithMembersMustAppointALeaderBeforeLeaving()
	{
		GameServerAlliance alliance = StartAsWarlord();
		OpenMyAlliance();
		Singleton<cMyAllianceUpdated>.Instance.LeaveAllianceClicked();
		Assert.Equal(Text("KEY_APPOINT_LEADER_TO_LEAVE"), DialogText());
		Assert.Equal(0, Sent("POST guild_manage/leave"));
		Assert.Equal(alliance.Id, me.AllianceId);
		AssertNoException();
	}

	[Fact]
	public void J51_EditTheAllianceOnCloseThenDisbandIt()
	{
		GameServerAlliance alliance = StartAsWarlord();
		OpenMyAlliance();
		Singleton<cAllianceManager>.Instance.LoadOptions();
		Refs.manageAllianceGrpRefs.descInput.value = "We hunt at night";
		Singleton<cAllianceManager>.Instance.LoadMyAlliance();
		Answered("POST guild_manage/edit_alliance");
		Assert.Equal("We hunt at night", alliance.Description);

		Singleton<cAllianceManager>.Instance.LoadOptions();
		Refs.manageAllianceGrpRefs.gameObject.AddComponent<eManageAllianceUpdated>().DisbandAlliance();
		Singleton<cYesNoDialog>.Instance.YesButtonFunctionality();
		Answered("POST guild_manage/disband");
		Assert.Null(server.Alliance(alliance.Id));
		Assert.Null(me.AllianceId);
		Assert.True(string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId));
		AssertNoException();
	}

	[Fact]
	public void J54_BroadcastAnAnnouncementToTheMembers()
	{
		GameServerAlliance alliance = StartAsWarlord();
		OpenMyAlliance();
		Refs.myAllianceGrpRefs.gameObject.AddComponent<eMyAllianceUpdated>().Announce();
		Refs.sendAllianceRequestRef.subject.value = "War";
		Refs.sendAllianceRequestRef.body.value = "Gather at dawn";
		Refs.sendAllianceRequestRef.gameObject.AddComponent<eSendAllianceMessage>().Send();
		Answered("POST guild_manage/message_all");
		Assert.All(alliance.Members, m => Assert.Contains("War: Gather at dawn", m.AllianceMessages));
		Assert.Equal(Text("KEY_ANNOUNCEMENT_MADE"), DialogText());
		Assert.False(Refs.sendAllianceRequestRef.gameObject.activeSelf);
		AssertNoException();
	}
}
