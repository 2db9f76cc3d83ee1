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
		LoadPastTutorialAfter(null);
		uid = Uid;
	}

	// A player past the tutorial who owns a building (not yet matured), over which the map's gift icon stands.
	private void LoadWithBuilding()
	{
		LoadPastTutorialAfter(p => p.Inventory["b1"] = new GameServerItem { ItemId = 3001, X = 10, Y = 10, TimeStamp = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
		uid = Uid;
	}

	// A tap on the gift icon: on the building it stands over.
	private static void TapGiftIcon()
	{
		Tap(Singleton<cIso>.Instance.objectsArray.Single(o => o.InstanceId == "b1"));
	}

	// The latest view the code opened from the prefab, or null.
	private static T View<T>(string prefab) where T : Component
	{
		GameObject view = EngineLoop.SceneObjects().LastOrDefault(go => go.name == prefab + "(Clone)");
		return view == null ? null : view.GetComponent<T>();
	}

	// The text of the latest common dialog.
	private static string DialogText()
	{
		return View<rCommonDlg>("CommonDialog").text.text;
	}

	// The game tick's next poll, once the poll in flight is answered; steps frames until its reply is processed.
	private void RunUntilNextPoll()
	{
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		Singleton<cGameTick>.Instance.TrigerPoll();
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		EngineLoop.RunFrames(10);
	}

	// A click on the latest yes/no dialog's button named for its handler.
	private static void ClickDialog(string handler)
	{
		Click(View<rYesNoDialog>("YesNoDialog").gameObject, handler);
	}

	// Taps the player's chat line, once the chat shows it, and the gift button of the menu it opens.
	private void GiftFromChat(string name)
	{
		RunUntil(() => Object.FindObjectsOfType<UserCell>().Any(c => c.username.text == name), 900);
		TapLine(name);
		Press(Object.FindObjectOfType<rChat>().contextMenu, "OnSendGiftButtonClicked");
	}

	private int Answered(string request)
	{
		return server.Requests.Count(r => r == request);
	}

	[Fact]
	public void LeaderboardTabsListTheServersRows()
	{
		GameServerPlayer ana = server.AddPlayer("Ana");
		ana.HonourPoints = 500;
		server.AddPlayer("Bo").HonourPoints = 100;
		server.AddAlliance(ana, "Iron Wolves", "1");
		LoadAndClick();

		ClickHud("LeaderboardClicked");
		RunUntil(() => Singleton<cLeaderboard>.Instance.TopPlayersLeaderboardList != null);
		Assert.Equal(1, Answered("GET lb/f/" + uid));

		// A top alliance's info button opens its card; back returns to the leaderboard.
		rLeaderboard view = View<rLeaderboard>("LeaderboardPanel");
		Click(view.gameObject, "TopAlliancesTabTapped");
		Assert.Equal(new[] { "Iron Wolves" }, view.topAlliancesLeaderboardGridView.GetChildList().Select(t => t.GetComponent<rTopAllianceLeaderboardCell>().allianceNameLabel.text).ToArray());
		rTopAllianceLeaderboardCell wolves = view.topAlliancesLeaderboardGridView.GetChildList().Select(t => t.GetComponent<rTopAllianceLeaderboardCell>()).Single(c => c.allianceNameLabel.text == "Iron Wolves");
		Click(wolves.gameObject, "InfoButtonTapped");
		RunUntil(() => Singleton<cAllianceManager>.Instance.IsOpen && Answered("GET guild_info/get_guild/" + uid + "/" + wolves.allianceID) == 1 && Singleton<cServer>.Instance.serverRequestQueue.Count == 0);
		rAllianceInfoUpdated card = Singleton<cAllianceManager>.Instance.refs.allianceInfoGrpRef;
		Assert.Equal("Iron Wolves", card.allianceNameLbl.text);
		Click(card.gameObject, "Back");
		EngineLoop.RunFrames(2);
		Assert.False(Singleton<cAllianceManager>.Instance.IsOpen);
		Assert.True(Singleton<cLeaderboard>.Instance.IsOpen);

		Click(view.gameObject, "TopPlayersTabTapped");
		string[] names = view.topPlayersLeaderboardGridView.GetChildList().Select(t => t.GetComponent<rTopPlayersLeaderboardCell>().playerNameLabel.text).ToArray();
		Assert.Equal(new[] { "Ana", "Bo", Singleton<cData>.Instance.PlayerData.PlayerName }, names);

		// Scouting a player from the list visits its base (J16).
		Click(view.topPlayersLeaderboardGridView.GetChildList()[0].gameObject, "ScoutButtonTapped");
		RunUntil(() => Singleton<cData>.Instance.GameData.IsSpyMode && Singleton<cSpyHUD>.Instance.isOpen);
		Assert.Equal(1, Answered("POST gi/f"));
		// Ana has no leader: the spy HUD shows, with the blank portrait.
		Assert.True(View<rSpyHUD>("SpyHUD").noHeroImage.gameObject.activeInHierarchy);
		AssertNoException();
	}

	[Fact]
	public void TheJoinScreensRaidsButtonLeadsToTheRaids()
	{
		// A player in no championship while a championship runs.
		LoadPastTutorialAfter(AssignLeader);
		ClickHud("LeaderboardClicked");
		RunUntil(() => Singleton<cLeaderboard>.Instance.TopPlayersLeaderboardList != null);
		rLeaderboard view = View<rLeaderboard>("LeaderboardPanel");
		Assert.True(view.joinChampionshipLeagueContainer.gameObject.activeSelf);
		Assert.True(view.goToRaidsButton.gameObject.activeInHierarchy);

		Click(view.gameObject, "GoToRaidsButtonTapped");
		RunUntil(() => Singleton<cRaids>.Instance.isOpen);
		Assert.False(Singleton<cLeaderboard>.Instance.IsOpen);
		AssertNoException();
	}

	[Fact]
	public void J57_TheChampionshipTabListsThePlayersGroup()
	{
		LoadPastTheTutorial(() =>
		{
			GameServerPlayer ana = server.AddPlayer("Ana"), bo = server.AddPlayer("Bo");
			ana.HonourPoints = 500;
			bo.HonourPoints = 100;
			foreach (GameServerPlayer p in new[] { server.Player(uid), ana, bo })
			{
				p.TournamentLeague = "1";
				p.TournamentGroup = "1";
			}
			server.AddPlayer("Cy").TournamentLeague = "1";
		});
		Assert.Equal(3, Singleton<cData>.Instance.GameData.Tournament.GroupMemberCount);
		Assert.True(Singleton<cData>.Instance.GameData.Tournament.isTimeRemaining());

		ClickHud("LeaderboardClicked");
		RunUntil(() => Singleton<cLeaderboard>.Instance.LeagueLeaderboardList != null);
		EngineLoop.RunFrames(2);
		rLeaderboard view = View<rLeaderboard>("LeaderboardPanel");
		string[] names = view.leagueLeaderboardGridView.GetChildList().Select(t => t.GetComponent<rLeagueLeaderboardCell>().playerNameLabel.text).ToArray();
		Assert.Equal(new[] { "Ana", "Bo", Singleton<cData>.Instance.PlayerData.PlayerName }, names);
		// The player was in no tournament before this one: no previous winners to see.
		Assert.False(view.previousWinnersButton.gameObject.activeInHierarchy);

		// The player's own row shows no scout button, and a tap there does nothing; Ana's visits her base.
		rLeagueLeaderboardCell[] rows = view.leagueLeaderboardGridView.GetChildList().Select(t => t.GetComponent<rLeagueLeaderboardCell>()).ToArray();
		UICamera.Notify(rows[2].scoutButton.gameObject, "OnClick", null);
		UICamera.Notify(rows[0].scoutButton.gameObject, "OnClick", null);
		RunUntil(() => Singleton<cData>.Instance.GameData.IsSpyMode && Singleton<cSpyHUD>.Instance.isOpen);
		Assert.Equal("Ana", GenericHelper.GetString("i31", Singleton<cData>.Instance.GameData.SpyUserData));
		Assert.Equal(1, Answered("POST gi/f"));
		AssertNoException();
	}

	[Fact]
	public void LeagueRewardIsClaimedAndTheLeaguePanelsOpen()
	{
		LoadPastTutorialAfter(p =>
		{
			GameServerPlayer ana = server.AddPlayer("Ana");
			foreach (GameServerPlayer q in new[] { p, ana })
			{
				q.TournamentLeague = "1";
				q.TournamentGroup = "1";
			}
			// Ana won the tournament before the last one, and the last one, where the player came second.
			server.AddLeagueReward(ana.UniqueId, "t6", 1, 50, 5);
			server.AddLeagueReward(ana.UniqueId, "t7", 1, 50, 5);
			server.AddLeagueReward(p.UniqueId, "t7", 2, 25, 3);
		});
		uid = Uid;
		int gems = Singleton<cData>.Instance.PlayerData.Gems;

		ClickHud("LeaderboardClicked");
		RunUntil(() => View<rChampionshipRewardPanel>("ChampionshipRewardPanel") != null);
		Assert.Equal("25 " + Singleton<cLocale>.Instance.GetString("KEY_GEMS"), View<rChampionshipRewardPanel>("ChampionshipRewardPanel").gemRewardLabel.text);

		Click(View<rChampionshipRewardPanel>("ChampionshipRewardPanel").gameObject, "ClaimButtonTapped");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gems == gems + 25);
		Assert.Equal(1, Answered("GET claim_reward/f/" + uid + "/t7"));
		Assert.Equal(3, Singleton<cData>.Instance.PlayerData.LeagueStars);
		Assert.Empty(server.Player(uid).LeagueRewards);

		// The player was in the last tournament: the previous winners are offered, each once.
		rLeaderboard view = View<rLeaderboard>("LeaderboardPanel");
		UICamera.Notify(view.previousWinnersButton.gameObject, "OnClick", null);
		Click(view.gameObject, "LeaguesInfoButtonTapped");
		EngineLoop.RunFrames(2);
		rChampionshipWinnersPanel winners = View<rChampionshipWinnersPanel>("ChampionshipWinnersPanel");
		Assert.Equal(new[] { "Ana", Singleton<cData>.Instance.PlayerData.PlayerName }, winners.gridView.GetComponentsInChildren<rChampionshipWinnersCell>().Select(c => c.playerNameLabel.text).ToArray());
		string league = Singleton<cData>.Instance.GameData.LeaguesData["1"].Name;
		Assert.Equal(league + " " + Singleton<cLocale>.Instance.GetString("KEY_CHAMPIONSHIP"), winners.leagueTypeLabel.text);
		Assert.Equal(league.Split(' ')[0], View<rLeaguesInfoPanel>("LeaguesInfoPanel").leagueInfoList[0].leagueNameLabel.text);

		// A tapped league card turns to its summary; the leagues info and the winners close by their buttons.
		rLeaguesInfoPanel info = View<rLeaguesInfoPanel>("LeaguesInfoPanel");
		rLeagueInfo card = info.leagueInfoList[0];
		Click(card.gameObject, "LeagueInfoButtonTapped");
		RunUntil(() => card.leagueSummaryCard.activeSelf && !card.leagueInfoCard.activeSelf);
		Assert.True(card.isSummaryCardShowing);
		Click(info.gameObject, "CloseButtonTapped");
		Click(winners.gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(2);
		Assert.Null(View<rLeaguesInfoPanel>("LeaguesInfoPanel"));
		Assert.Null(View<rChampionshipWinnersPanel>("ChampionshipWinnersPanel"));
		Assert.False(Singleton<cLeaderboard>.Instance.ArePreviousWinnersShowing);
		AssertNoException();
	}

	[Fact]
	public void InboxShowsAPolledMessageAndDeletesIt()
	{
		LoadPastTutorialAfter(AssignLeader);
		uid = Uid;
		server.AddPlayer("Marauder");
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		// Another player's mail comes first: the player's message has the server's second id.
		server.DeliverMessage(server.AddPlayer("Bo"), "Ana", "Hi Bo", "Hello");
		server.DeliverMessage(server.Player(uid), "Ana", "Truce?", "Let us stop raiding.");
		server.SendNews(uid, "Marauder", 1, new Dictionary<string, object> { { "i146", "5002" }, { "i22", 120 }, { "i3245", 5 } });
		string key = server.Player(uid).Messages.Keys.Single();
		Dictionary<string, object> message = server.Player(uid).Messages[key];

		// The next poll brings the message, and the client acknowledges it.
		RunUntilNextPoll();
		RunUntil(() => Answered("GET pm/clear/" + uid + "/" + key) == 1);
		Assert.Empty(server.Player(uid).Messages);

		// The inbox opens on the news.
		ClickHud("InboxClicked");
		Assert.Contains("Marauder", Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetChildList().Select(t => t.GetComponent<rNewsItem>().opponentName));
		Click(Singleton<cInboxView>.Instance.Inbox, "ShowInboxList");
		EngineLoop.RunFrames(1);
		Transform cell = Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetChildList().Single(t => t.GetComponent<rSocialMessage>().messageId == key);
		Assert.Equal("Ana", cell.GetComponent<rSocialMessage>().fromNameLbl.text);
		Assert.Equal("Truce?", cell.GetComponent<rSocialMessage>().subjectContentLbl.text);

		Click(cell.gameObject, "ViewMessage");
		rSocialMessageDisplay shown = View<rSocialMessageDisplay>("SocialMessageDisplay");
		Assert.Equal("Let us stop raiding.", shown.receivedMessageContentLbl.text);

		// Its clear was lost (the app stopped before it went): the next poll brings the read message again; it
		// is cleared again and stays read. The poll lists the inbox anew.
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		server.Player(uid).Messages[key] = message;
		RunUntilNextPoll();
		RunUntil(() => Answered("GET pm/clear/" + uid + "/" + key) == 2);
		Assert.Empty(server.Player(uid).Messages);
		Assert.Equal(0, Singleton<cInbox>.Instance.GetMessageUnreadCount());
		Assert.True((bool)((Dictionary<string, object>)Singleton<cPlayerPrefs>.Instance.InboxMessages[key])[NWParameters.JALVONOR_READ]);
		cell = Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetChildList().Single(t => t.GetComponent<rSocialMessage>().messageId == key);

		// Reply: a draft to the sender, under the subject; ignore: the sender is on the ignore list.
		Click(shown.gameObject, "ReplyToMessage");
		EngineLoop.RunFrames(1);
		rSocialMessageDisplay reply = View<rSocialMessageDisplay>("SocialMessageDisplay");
		Assert.Equal("Ana", reply.newToNameLbl.text);
		Assert.Equal("Re: Truce?", reply.newSubjectContentLbl.text);
		Click(reply.gameObject, "CloseSocialMessageDisplay");
		Click(cell.gameObject, "ViewMessage");
		Click(View<rSocialMessageDisplay>("SocialMessageDisplay").gameObject, "IgnoreSender");
		ClickDialog("YesButtonTapped");
		Assert.True(Singleton<cData>.Instance.GameData.IsPlayerIgnored("Ana"));
		EngineLoop.RunFrames(2);

		Click(cell.gameObject, "DeleteMessage");
		ClickDialog("YesButtonTapped");
		EngineLoop.RunFrames(2);
		Assert.DoesNotContain(key, Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetChildList().Select(t => t.GetComponent<rSocialMessage>().messageId));
		Assert.DoesNotContain(key, Singleton<cPlayerPrefs>.Instance.InboxMessages.Keys);

		// Revenge from the news: the attacker's base, whose attack starts the battle and marks the news read.
		Click(Singleton<cInboxView>.Instance.Inbox, "ShowNewsList");
		rNewsItem news = Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetChildList().Select(t => t.GetComponent<rNewsItem>()).Single(n => n.opponentName == "Marauder");
		Assert.False((bool)((Dictionary<string, object>)Singleton<cPlayerPrefs>.Instance.News[news.newsId])[NWParameters.JALVONOR_READ]);
		Click(news.gameObject, "AttackUser");
		RunUntil(() => Singleton<cData>.Instance.GameData.IsSpyMode && Singleton<cSpyHUD>.Instance.isOpen);
		Assert.Equal("Marauder", GenericHelper.GetString("i31", Singleton<cData>.Instance.GameData.SpyUserData));
		Click(View<rSpyHUD>("SpyHUD").gameObject, "AttackClicked");
		RunUntil(() => Singleton<cBattle>.Instance.isOpen);
		Assert.True((bool)((Dictionary<string, object>)Singleton<cPlayerPrefs>.Instance.News[news.newsId])[NWParameters.JALVONOR_READ]);
		AssertNoException();
	}

	[Fact]
	public void PrivateMessageReachesTheNamedPlayer()
	{
		LoadAndClick();
		GameServerPlayer bo = server.AddPlayer("Bo");

		ClickHud("InboxClicked");
		Click(Singleton<cInboxView>.Instance.Inbox, "NewMessage");
		rSocialMessageDisplay draft = View<rSocialMessageDisplay>("SocialMessageDisplay");
		// The counter shows the EC's message length.
		Assert.Equal("0/" + GameServer.MessageMaxLength, draft.newJalvonorCharCountLbl.text);
		draft.newToNameLbl.text = "Bo";
		draft.newSubjectContentLbl.text = "Hello";
		draft.newMessageContentLbl.text = "Join my alliance";
		Click(draft.gameObject, "SendNewMessage");

		RunUntil(() => View<rMessageSent>("MessageSent") != null);
		Dictionary<string, object> sent = (Dictionary<string, object>)bo.Messages.Values.Single();
		Assert.Equal(Singleton<cData>.Instance.PlayerData.PlayerName, sent["i31"]);
		Assert.Equal("Hello", sent["i433"]);
		Assert.Equal("Join my alliance", sent["i431"]);
		Click(View<rMessageSent>("MessageSent").gameObject, "CloseDialog");
		EngineLoop.RunFrames(2);
		Assert.Null(View<rMessageSent>("MessageSent"));
		AssertNoException();
	}

	[Fact]
	public void PrivateMessageChecksTextRecipientAndIgnoredPlayers()
	{
		LoadAndClick();
		ClickHud("InboxClicked");

		// No text: nothing is sent.
		Click(Singleton<cInboxView>.Instance.Inbox, "NewMessage");
		rSocialMessageDisplay draft = View<rSocialMessageDisplay>("SocialMessageDisplay");
		draft.newToNameLbl.text = "Bo";
		Click(draft.gameObject, "SendNewMessage");
		Assert.Equal("KEY_ENTER_TEXT", DialogText());

		// An ignored recipient: asked to unignore first, nothing is sent.
		Singleton<cData>.Instance.GameData.AddPlayerToIgnoredPlayersList("Cy");
		draft.newToNameLbl.text = "Cy";
		draft.newMessageContentLbl.text = "hi";
		Click(draft.gameObject, "SendNewMessage");
		Assert.Equal("KEY_MESSAGING_IGNORED_PLAYER", View<rYesNoDialog>("YesNoDialog").text.text);
		ClickDialog("NoButtonTapped");
		EngineLoop.RunFrames(2);
		Assert.DoesNotContain("POST pm/send_pm", server.Requests);

		// No such player: the server says so and the draft opens again.
		draft.newToNameLbl.text = "Nobody";
		Click(draft.gameObject, "SendNewMessage");
		RunUntil(() => View<rCommonDlg>("CommonDialog") != null && DialogText() == "KEY_PLAYERNAME_NOT_FOUND");
		Click(View<rCommonDlg>("CommonDialog").gameObject, "CommonDialogButtonTapped");
		EngineLoop.RunFrames(2);
		Assert.Equal("Nobody", View<rSocialMessageDisplay>("SocialMessageDisplay").newToNameLbl.text);
		AssertNoException();
	}

	[Fact]
	public void UnignoreAndSendReachesThePlayerWhoStaysOffTheListAfterARelaunch()
	{
		LoadPastTutorialAfter(null);
		GameServerPlayer cy = server.AddPlayer("Cy");
		Singleton<cData>.Instance.GameData.AddPlayerToIgnoredPlayersList("Cy");
		EngineLoop.Reset();
		Load();
		Assert.True(Singleton<cData>.Instance.GameData.IsPlayerIgnored("Cy"));

		ClickHud("InboxClicked");
		Click(Singleton<cInboxView>.Instance.Inbox, "NewMessage");
		rSocialMessageDisplay draft = View<rSocialMessageDisplay>("SocialMessageDisplay");
		draft.newToNameLbl.text = "Cy";
		draft.newMessageContentLbl.text = "hi";
		Click(draft.gameObject, "SendNewMessage");
		ClickDialog("YesButtonTapped");
		RunUntil(() => cy.Messages.Count == 1);
		EngineLoop.Reset();
		Load();
		Assert.False(Singleton<cData>.Instance.GameData.IsPlayerIgnored("Cy"));
		AssertNoException();
	}

	[Fact]
	public void GiftIsOpenedAndSentBack()
	{
		LoadWithBuilding();
		GameServerPlayer bo = server.AddPlayer("Bo");
		string giftId = server.DeliverGift(server.Player(uid), "Bo", 75);
		int coins = Singleton<cData>.Instance.PlayerData.Gold;
		RunUntilNextPoll();

		TapGiftIcon();
		rGiftItem card = View<rGiftItem>("GiftSupplyItem");
		Assert.Equal(giftId, card.giftData.GiftSupplyId);
		UICamera.Notify(card.gameObject, "OnClick", null);
		RunUntil(() => View<rGiftOpened>("GiftOpened") != null);
		Assert.Equal(coins + 75, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(1, Singleton<cData>.Instance.PlayerData.OpenGiftCount);
		Assert.Equal("Bo", View<rGiftOpened>("GiftOpened").giftFromLbl.text);
		Assert.Empty(server.Player(uid).Gifts);

		// Sent back: Bo holds a gift from the player.
		Click(View<rGiftOpened>("GiftOpened").gameObject, "sendBack");
		RunUntil(() => bo.Gifts.Count == 1);
		Assert.Equal(Singleton<cData>.Instance.PlayerData.PlayerName, bo.Gifts.Single()["i548"]);
		AssertNoException();
	}

	[Fact]
	public void J63_AnAllianceSupplyIsOpenedWithinTheRanksLimit()
	{
		GameServerPlayer bo = null;
		LoadPastTheTutorial(() =>
		{
			bo = server.AddPlayer("Bo");
			server.AddMember(server.AddAlliance(bo, "Iron Wolves", "1"), server.Player(uid), 3);
			server.Player(uid).Inventory["b1"] = new GameServerItem { ItemId = 3001, X = 10, Y = 10, TimeStamp = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
		});
		// Bo's supply reaches the player on the next poll.
		server.SendSupply(uid, "Bo", bo.AllianceId);
		int coins = Singleton<cData>.Instance.PlayerData.Gold;
		RunUntilNextPoll();

		TapGiftIcon();
		UICamera.Notify(View<rGiftItem>("GiftSupplyItem").gameObject, "OnClick", null);
		RunUntil(() => View<rGiftOpened>("GiftOpened") != null);
		Assert.Equal(coins + GameServer.GiftGold, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(1, Singleton<cData>.Instance.PlayerData.SuppliesOpenedCount);
		Assert.Equal("Bo", View<rGiftOpened>("GiftOpened").giftFromLbl.text);
		Assert.Empty(server.Player(uid).Supplies);

		// The opened supply and the gift shop close by their buttons.
		Click(View<rGiftOpened>("GiftOpened").gameObject, "closeGiftOpened");
		Click(View<rGifts>("Gifts").gameObject, "CloseClicked");
		EngineLoop.RunFrames(2);
		Assert.Null(View<rGifts>("Gifts"));
		AssertNoException();
	}

	[Fact]
	public void GiftSentFromTheChatReachesThePlayerOnTheNextPoll()
	{
		LoadAndClick();
		GameServerPlayer bo = server.AddPlayer("Bo");
		server.Say(bo, 1, "Hi");

		GiftFromChat("Bo");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.SendGiftCount == 1);
		Assert.Equal(1, Answered("POST guild_supplies/send_gift/0/5003"));
		Assert.Equal("Gift sent to Bo", DialogText());
		Dictionary<string, object> gift = bo.Gifts.Single();
		Assert.Equal(Singleton<cData>.Instance.PlayerData.PlayerName, gift["i548"]);
		Assert.Equal("2", gift["i543"]);
		AssertNoException();
	}

	[Fact]
	public void GiftsStayWithinTheDailyLimits()
	{
		LoadWithBuilding();
		server.Say(server.AddPlayer("Bo"), 1, "Hi");
		GameServerPlayer me = server.Player(uid);
		server.DeliverGift(me, "Bo", 10);
		me.SendGiftCount = GameServer.MaxGiftSendAllowed;
		RunUntilNextPoll();

		// The client thinks it may still send; the server refuses past the limit.
		GiftFromChat("Bo");
		RunUntil(() => Answered("POST guild_supplies/send_gift/0/5003") == 1 && View<rCommonDlg>("CommonDialog") != null);
		EngineLoop.RunFrames(2);
		Assert.Equal("KEY_GIFT_LIMIT_REACHED", View<rCommonDlg>("CommonDialog").title.text);
		Assert.Equal(GameServer.MaxGiftSendAllowed, me.SendGiftCount);
		Click(View<rCommonDlg>("CommonDialog").gameObject, "CommonDialogButtonTapped");

		// The client knows the limit: no request.
		Singleton<cData>.Instance.PlayerData.SendGiftCount = GameServer.MaxGiftSendAllowed;
		GiftFromChat("Bo");
		Assert.Equal("KEY_UNABLE_TO_SEND_GIFT", View<rCommonDlg>("CommonDialog").title.text);
		Assert.Equal(1, Answered("POST guild_supplies/send_gift/0/5003"));
		Click(View<rCommonDlg>("CommonDialog").gameObject, "CommonDialogButtonTapped");

		// Opening past the daily limit is refused on the client.
		Singleton<cData>.Instance.PlayerData.OpenGiftCount = GameServer.MaxGiftOpenAllowed;
		EngineLoop.RunFrames(2);
		TapGiftIcon();
		UICamera.Notify(View<rGiftItem>("GiftSupplyItem").gameObject, "OnClick", null);
		Assert.Equal("KEY_GIFT_OPEN_LIMIT_REACHED", DialogText());
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET guild_supplies/open_package/"));
		AssertNoException();
	}

	// The first start (in the tutorial), then the player past it: the next start shows the HUD's popups.
	private void LoadPastTheTutorial(System.Action beforeNextStart)
	{
		LoadAndClick();
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		beforeNextStart();
		EngineLoop.Reset();
		Load();
	}

	[Fact]
	public void AnnouncementShowsOnceThenTheDailyBonusFollows()
	{
		int coins = 0;
		LoadPastTheTutorial(() =>
		{
			server.Announce("Welcome back", "Double loot this weekend");
			server.Player(uid).LastBonusDate = System.DateTime.UtcNow.Date.AddDays(-1);
			coins = server.Player(uid).Coins;
		});
		RunUntil(() => View<rAnnouncement>("AnnouncementDialog") != null);
		rAnnouncement announcement = View<rAnnouncement>("AnnouncementDialog");
		Assert.Equal("Welcome back", announcement.announcementTitle.text);
		Assert.Equal("Double loot this weekend", announcement.announcementMessage.text);

		Click(announcement.gameObject, "DonotShowAgainClick");
		Assert.True(announcement.checkMark.enabled);
		Click(announcement.gameObject, "OkClick");
		Assert.NotEqual(0, Singleton<cPlayerPrefs>.Instance.AnnouncementTimestamp);
		Assert.Equal("KEY_DAY 2: " + 2 * GameServer.DailyBonusCoins, DialogText());
		Assert.Equal(coins + 2 * GameServer.DailyBonusCoins, Singleton<cData>.Instance.PlayerData.Gold);
		EngineLoop.RunFrames(2);

		// Once "don't show again" is kept, a later start shows neither.
		EngineLoop.Reset();
		Load();
		EngineLoop.RunFrames(200);
		Assert.Null(View<rAnnouncement>("AnnouncementDialog"));
		Assert.Null(View<rCommonDlg>("CommonDialog"));
		AssertNoException();
	}

	[Fact]
	public void EventLeaderboardShowsRanksAndSwitchesEvents()
	{
		int now = (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
		LoadPastTheTutorial(() =>
		{
			server.AddEvent("e1", "Raid week", now - 3600, now + 86400, 40);
			server.AddEvent("e2", "Harvest fair", now + 3600, now + 90000, 60);
			server.AddEvent("e3", "Siege days", now + 7200, now + 96000, 80);
			server.AddPlayer("Ana").EventScores["e1"] = 80;
			server.Player(uid).EventScores["e1"] = 50;
		});

		// The HUD shows the event icon once its animation ends.
		RunUntil(() => Singleton<cEvent>.Instance.eventsDataLst.All(e => e.EventState != kLiveOps.EventState.None));
		Assert.Equal(kLiveOps.EventState.Started, Singleton<cEvent>.Instance.eventsDataLst[0].EventState);
		ClickHud("LiveOpsEventClick");
		RunUntil(() => Singleton<cEventLeaderboard>.Instance.responseDict != null);
		Assert.Equal(1, Answered("GET lb/f/" + uid));
		Assert.Equal(new[] { "Ana", Singleton<cData>.Instance.PlayerData.PlayerName }, Singleton<cEventLeaderboard>.Instance.playerList.Select(p => p.PlayerName).ToArray());
		Assert.Equal(2, Singleton<cEventLeaderboard>.Instance.playerPosition);

		// The announced event shows its prizes.
		GameObject view = View<rEventLeaderboard>("EventNew").gameObject;
		Click(view, "EventLeagueTwoClicked");
		Assert.Equal("e2", Singleton<cEvent>.Instance.GetCurrentEvent().EventId);
		Assert.Equal(kLiveOps.EventState.Announced, Singleton<cEvent>.Instance.GetCurrentEvent().EventState);
		Assert.Equal("KEY_GEMS", View<rEventLeaderboard>("EventNew").eventPrizeName[0].text);
		// With three events, the fourth tab is hidden: a tap there does nothing.
		Click(view, "EventLeagueFourClicked");
		Assert.Equal("e2", Singleton<cEvent>.Instance.GetCurrentEvent().EventId);
		AssertNoException();
	}

	[Fact]
	public void EventRewardIsClaimedIntoThePlayersData()
	{
		LoadPastTheTutorial(() => server.AddEventReward(uid, "e0", "Old raid", 2, 30));
		int gems = Singleton<cData>.Instance.PlayerData.Gems;

		// No running event: the HUD shows its event icon for the reward the start found, and the icon opens it.
		RunUntil(() => Singleton<cHUD>.Instance.hudRefs.eventIcon.activeInHierarchy);
		ClickHud("LiveOpsEventClick");
		rEventReward dialog = View<rEventReward>("EventRewardDialog");
		Assert.NotNull(dialog);
		Click(dialog.gameObject, "ClaimRewardClicked");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gems == gems + 30);
		Assert.Equal(1, Answered("GET claim_reward/f2/" + uid + "/e0"));
		Assert.Contains("e0", Singleton<cEventClaimReward>.Instance.claimedRewardList);
		Assert.Empty(server.Player(uid).EventRewards);

		// The reward panel shows the gems; once shown, their button closes it.
		rItemPackBoughtPanel panel = View<rItemPackBoughtPanel>("ItemPackBoughtPanel");
		Assert.Equal("30", panel.rewardGemItemContainer.amountLabel.text);
		RunUntil(() => panel.rewardGemCloseButton.isEnabled);
		UICamera.Notify(panel.rewardGemCloseButton.gameObject, "OnClick", null);
		EngineLoop.RunFrames(2);
		Assert.True(panel == null);
		AssertNoException();
	}
}
