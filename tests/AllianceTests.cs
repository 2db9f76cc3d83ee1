using System.Linq;
using UnityEngine;
using Xunit;

// J47-J56: alliances and chat, from the start, against the game-server stand-in.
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

	// The player's one message on the server, polled and shown in the inbox list: its cell.
	rSocialMessage PolledInboxCell()
	{
		string messageId = me.Messages.Keys.Single();
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		Singleton<cPoller>.Instance.PollServer();
		RunUntil(() => me.Messages.Count == 0);
		ClickHud("InboxClicked");
		Click(Singleton<cInboxView>.Instance.Inbox, "ShowInboxList");
		return Singleton<cInboxView>.Instance.InboxRef.newsGrid.GetComponentsInChildren<rSocialMessage>(true).Single(c => c.messageId == messageId);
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
		ClickHud("AllianceEmbassyClicked");
		RunUntil(() => Singleton<cMyAllianceUpdated>.Instance.allianceData != null && !Singleton<cMyAllianceUpdated>.Instance.getDataFromServer);
	}

	static rSearchAllianceUpdated SearchRefs { get { return Refs.joinAllianceGrpRef; } }

	static rSearchAllianceCell[] SearchCells() { return SearchRefs.grid.GetComponentsInChildren<rSearchAllianceCell>(true); }

	// Clicks the info button of a cell of the alliance list: the button is a child of the cell.
	void ClickInfo(rSearchAllianceCell cell)
	{
		EngineLoop.RunFrames(1);
		UICamera.Notify(cell.infoBtnDragScroll.gameObject, "OnClick", null);
	}

	[Fact]
	public void J47_BrowsePagesSearchAndOpenAnAlliancesInfo()
	{
		Start();
		for (int i = 1; i <= 12; i++)
		{
			server.AddAlliance(server.AddPlayer("Chief" + i, 5), i == 12 ? "Iron Wolves" : "Band " + i, "1");
		}
		Relaunch();
		ClickHud("AllianceEmbassyClicked");
		Answered("GET guild_info/get_list/" + uid + "/0/0");
		Assert.Equal(10, SearchCells().Length);
		Assert.Equal("1/2", SearchRefs.pageCountLbl.text);
		// At the first page its previous and first buttons are hidden: a tap on them asks for nothing.
		Assert.False(SearchRefs.previousPageBtn.activeInHierarchy);
		Click(SearchRefs.gameObject, "OpenPreviousPage");
		Click(SearchRefs.gameObject, "OpenFirstPage");
		EngineLoop.RunFrames(5);
		Assert.Equal(1, Sent("GET guild_info/get_list/"));

		Click(SearchRefs.gameObject, "OpenNextPage");
		Answered("GET guild_info/get_list/" + uid + "/1/0");
		Assert.Equal(new[] { "Band 11", "Iron Wolves" }, SearchCells().Select(c => c.allianceNameLbl.text).OrderBy(n => n).ToArray());
		Assert.Equal("2/2", SearchRefs.pageCountLbl.text);

		SearchRefs.searchInput.value = "wo";
		Click(SearchRefs.gameObject, "Search");
		Assert.True(SearchRefs.minimumSearchKeyLengthLbl.gameObject.activeSelf);
		Assert.Equal(0, Sent("POST guild_info/search"));

		SearchRefs.searchInput.value = "wolv";
		Click(SearchRefs.gameObject, "Search");
		Answered("POST guild_info/search");
		rSearchAllianceCell found = Assert.Single(SearchCells());
		Assert.Equal("Iron Wolves", found.allianceNameLbl.text);
		Assert.Equal("Chief12", found.leaderName.text);

		ClickInfo(found);
		Answered("GET guild_info/get_guild/");
		Assert.True(Refs.allianceInfoGrpRef.gameObject.activeSelf);
		Assert.Equal("Iron Wolves", Refs.allianceInfoGrpRef.allianceNameLbl.text);
		Assert.False(SearchRefs.gameObject.activeSelf);

		// A member's scout button on the card visits the member's base.
		EngineLoop.RunFrames(1);
		rAllianceInfoMemberCell chief = Refs.allianceInfoGrpRef.grid.GetComponentsInChildren<rAllianceInfoMemberCell>(true).Single(c => c.memberNameLbl.text == "Chief12");
		Click(chief.gameObject, "ScoutClicked");
		RunUntil(() => Singleton<cData>.Instance.GameData.IsSpyMode);
		Assert.Equal("Chief12", GenericHelper.GetString("i31", Singleton<cData>.Instance.GameData.SpyUserData));
		AssertNoException();
	}

	// Opens the alliance screen on the list and the info card of the alliance named.
	void OpenInfo(string name)
	{
		if (!Singleton<cAllianceManager>.Instance.IsOpen)
		{
			ClickHud("AllianceEmbassyClicked");
			Answered("GET guild_info/get_list/");
		}
		// Counted before the click: the request may reach the server before the click returns.
		int fetched = Sent("GET guild_info/get_guild/");
		ClickInfo(SearchCells().Single(c => c.allianceNameLbl.text == name));
		Answered("GET guild_info/get_guild/", fetched + 1);
	}

	[Fact]
	public void J49_AskToJoinAByRequestAllianceThenJoinAnOpenOne()
	{
		Start();
		GameServerPlayer quietLeader = server.AddPlayer("Hild", 8);
		GameServerAlliance quiet = server.AddAlliance(quietLeader, "Quiet Hall", "2");
		GameServerAlliance open = server.AddAlliance(server.AddPlayer("Bram", 10), "Open Gate", "1");
		Relaunch();

		OpenInfo("Quiet Hall");
		Click(Refs.allianceInfoGrpRef.gameObject, "Join");
		Answered("POST guild_requests/join");
		Assert.Equal(Text("KEY_REQUEST_SENT"), DialogText());
		Assert.Contains(me, quiet.Applicants);
		Assert.Equal("7", (string)quietLeader.Messages.Values.Single()["i435"]);
		Assert.True(string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId));

		Click(Refs.allianceInfoGrpRef.gameObject, "Back");
		OpenInfo("Open Gate");
		Click(Refs.allianceInfoGrpRef.gameObject, "Join");
		Answered("POST guild_requests/join", 2);
		Assert.Equal(open.Id, me.AllianceId);
		Assert.Equal(open.Id, Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId);
		Assert.Equal("Open Gate", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName);
		Assert.Equal(3, Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank);
		ClickWelcomeOk();
		Assert.Equal("Open Gate", Refs.myAllianceGrpRefs.allianceNameLbl.text);
		AssertNoException();
	}

	[Fact]
	public void J49_AcceptAJoinRequestFromTheInbox()
	{
		GameServerAlliance alliance = StartAsWarlord();
		alliance.Status = "2";
		GameServerPlayer finn = server.AddPlayer("Finn", 6);
		server.AskToJoin(finn, alliance, "Let me in");
		rSocialMessage cell = PolledInboxCell();
		Click(cell.gameObject, "ViewMessage");
		GameObject display = Singleton<cSocialMessageView>.Instance.message;
		Assert.Equal("Finn", display.GetComponent<rSocialMessageDisplay>().allianceReqFromLbl.text);
		Assert.Equal("Let me in", display.GetComponent<rSocialMessageDisplay>().allianceReqMessageLbl.text);

		Click(display, "AcceptAllianceJoinRequest");
		Answered("POST guild_requests/accept");
		Assert.Contains(finn, alliance.Members);
		Assert.Equal(3, finn.AllianceRank);
		Assert.Equal(Text("KEY_REQUEST_ACCEPTED"), DialogText());

		// Acted on, the request shows its buttons disabled: a second accept sends nothing.
		PressOk();
		Click(cell.gameObject, "ViewMessage");
		display = Singleton<cSocialMessageView>.Instance.message;
		Assert.False(display.GetComponent<rSocialMessageDisplay>().allianceReqAcceptBtn.isEnabled);
		Click(display, "AcceptAllianceJoinRequest");
		EngineLoop.RunFrames(10);
		Assert.Equal(1, Sent("POST guild_requests/accept"));
		AssertNoException();
	}

	// Clicks the Ok of the welcome shown after joining or creating, and waits for the alliance fetched.
	void ClickWelcomeOk()
	{
		Assert.True(Refs.welcometoAllianceRef.gameObject.activeInHierarchy);
		int fetched = Sent("GET guild_info/get_guild/");
		Click(Refs.welcometoAllianceRef.gameObject, "Ok");
		Answered("GET guild_info/get_guild/", fetched + 1);
		Assert.False(Refs.welcometoAllianceRef.gameObject.activeSelf);
	}

	[Fact]
	public void J48_CreateAnAllianceMakesThePlayerItsLeader()
	{
		Start();
		Relaunch();
		ClickHud("AllianceEmbassyClicked");
		Click(Refs.gameObject, "OpenCreateTab");
		Refs.createAllinaceRefs.nameInput.value = "Iron Wolves";
		Click(Refs.createAllinaceRefs.gameObject, "SelectSigil");
		UICamera.Notify(Refs.createAllinaceRefs.selectSigilGrp.sigilRefs[5], "OnClick", null);
		Click(Refs.createAllinaceRefs.gameObject, "CreateAlliance");
		Answered("POST guild_manage/create");

		mAlliance mine = Singleton<cData>.Instance.PlayerData.AllianceInfo;
		GameServerAlliance alliance = server.Alliance(me.AllianceId);
		Assert.Equal("Iron Wolves", alliance.Name);
		Assert.Equal(5, alliance.Sigil);
		Assert.Equal(alliance.Id, mine.AllianceId);
		Assert.Equal("Iron Wolves", mine.AllianceName);
		Assert.Equal(1, mine.AllianceRank);
		Assert.Equal(20 - 10, me.Gems);
		Assert.Equal(me.Gems, Singleton<cData>.Instance.PlayerData.Gems);

		// The welcome's Ok shows the new alliance, fetched from the server.
		ClickWelcomeOk();
		Assert.Equal("Iron Wolves", Refs.myAllianceGrpRefs.allianceNameLbl.text);
		AssertNoException();
	}

	[Fact]
	public void CreatingAnAllianceRefusesTooFewGemsAndATooShortName()
	{
		Start();
		me.Gems = 5;
		Relaunch();
		ClickHud("AllianceEmbassyClicked");
		Click(Refs.gameObject, "OpenCreateTab");
		Refs.createAllinaceRefs.nameInput.value = "Iron Wolves";
		Click(Refs.createAllinaceRefs.gameObject, "CreateAlliance");
		rNeedCurrency needGems = Object.FindObjectOfType<rNeedCurrency>();
		Assert.NotNull(needGems);
		Assert.Equal(Text("KEY_NEED_MORE_GEMS"), needGems.title.text);

		Singleton<cData>.Instance.PlayerData.Gems = me.Gems = 20;
		Refs.createAllinaceRefs.nameInput.value = "Wo";
		Click(Refs.createAllinaceRefs.gameObject, "CreateAlliance");
		Assert.True(Refs.createAllinaceRefs.minimumNameLengthLbl.gameObject.activeSelf);
		EngineLoop.RunFrames(5);
		Assert.Equal(0, Sent("POST guild_manage/create"));
		Assert.Null(me.AllianceId);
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
		Click(Refs.myAllianceGrpRefs.gameObject, "Help");
		Assert.True(Refs.guideGrpRefs.gameObject.activeInHierarchy);
		Click(Refs.guideGrpRefs.gameObject, "Close");
		Assert.False(Refs.guideGrpRefs.gameObject.activeSelf);

		Click(Refs.myAllianceGrpRefs.gameObject, "Leave");
		PressYes();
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
		Click(Refs.myAllianceGrpRefs.gameObject, "Leave");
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
		Click(Refs.gameObject, "OpenOptionsTab");
		Refs.manageAllianceGrpRefs.descInput.value = "We hunt at night";
		rSelectSigil picker = Refs.manageAllianceGrpRefs.selectSigilGrp;
		Click(Refs.manageAllianceGrpRefs.gameObject, "SelectSigil");
		UICamera.Notify(picker.sigilRefs[7], "OnClick", null);
		Click(picker.gameObject, "Close");
		Assert.False(picker.gameObject.activeSelf);
		Click(Refs.gameObject, "OpenMyAllianceTab");
		Answered("POST guild_manage/edit_alliance");
		Assert.Equal("We hunt at night", alliance.Description);
		Assert.Equal(7, alliance.Sigil);

		// An edit the server fails: the alliance shows its saved description again.
		server.FailNext("guild_manage/edit_alliance", "5023", "Try again later", "continue");
		Click(Refs.gameObject, "OpenOptionsTab");
		Refs.manageAllianceGrpRefs.descInput.value = "We sleep at noon";
		Click(Refs.gameObject, "OpenMyAllianceTab");
		Answered("POST guild_manage/edit_alliance", 2);
		Assert.EndsWith("We hunt at night", Refs.myAllianceGrpRefs.descriptionLbl.text);
		Assert.Equal("We hunt at night", alliance.Description);
		Click(Object.FindObjectOfType<rErrorDialog>().gameObject, "ErrorDialogBtnClick");

		// Made a warchief on the server since the alliance came, the player is refused: the dialog shows
		// with the loader hidden, and the alliance stays.
		me.AllianceRank = 2;
		Click(Refs.gameObject, "OpenOptionsTab");
		Click(Refs.manageAllianceGrpRefs.gameObject, "DisbandAlliance");
		PressYes();
		Answered("POST guild_manage/disband");
		Assert.Equal(Text("KEY_NOT_AUTHORISED"), DialogText());
		Assert.False(Singleton<SNSLoader>.Instance.isShowing);
		Assert.Same(alliance, server.Alliance(alliance.Id));
		PressOk();

		// Warlord again, the player disbands it.
		me.AllianceRank = 1;
		Click(Refs.manageAllianceGrpRefs.gameObject, "DisbandAlliance");
		PressYes();
		Answered("POST guild_manage/disband", 2);
		Assert.Null(server.Alliance(alliance.Id));
		Assert.Null(me.AllianceId);
		Assert.True(string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId));
		Assert.Equal(Text("KEY_NO_ALLIANCE"), Singleton<cHUD>.Instance.hudRefs.allianceNameLbl.text);
		AssertNoException();
	}

	static rMyAllianceMemberCell MemberCell(string name)
	{
		return Refs.myAllianceGrpRefs.grid.GetComponentsInChildren<rMyAllianceMemberCell>(true).Single(c => c.memberNameLbl.text == name);
	}

	// Clicks the supply or the more button of the member's cell.
	void ClickMember(string name, eMyAllianceMemberCell.ButtonType type)
	{
		rMyAllianceMemberCell cell = MemberCell(name);
		EngineLoop.RunFrames(1);
		UICamera.Notify(type == eMyAllianceMemberCell.ButtonType.supply ? cell.supplyBtnGo : cell.moreBtnGo, "OnClick", null);
	}

	// Presses the yes button of the yes/no dialog shown last.
	static void PressYes()
	{
		Click(Object.FindObjectsOfType<rYesNoDialog>().Last().gameObject, "YesButtonTapped");
	}

	// Presses the OK button of the dialog shown last.
	static void PressOk()
	{
		Click(Object.FindObjectsOfType<rCommonDlg>().Last().gameObject, "CommonDialogButtonTapped");
	}

	// Opens the member's menu, clicks the action's button, presses OK on the result and waits for the
	// member list fetched again.
	void ActOnMember(string name, string action, string request)
	{
		ClickMember(name, eMyAllianceMemberCell.ButtonType.more);
		Assert.Equal(name, Refs.allianceSubMenu.nameLabel.text);
		// Counted before the click: the request may reach the server before the click returns.
		int sent = Sent(request);
		Click(Refs.allianceSubMenu.gameObject, action);
		Answered(request, sent + 1);
		int fetched = Sent("GET guild_info/get_guild/");
		PressOk();
		Answered("GET guild_info/get_guild/", fetched + 1);
	}

	[Fact]
	public void J52_PromoteDemoteKickAndAppointALeader()
	{
		GameServerAlliance alliance = StartAsWarlord();
		GameServerPlayer dag = alliance.Members.Single(m => m.Name == "Dag");
		GameServerPlayer eri = alliance.Members.Single(m => m.Name == "Eri");
		OpenMyAlliance();

		ActOnMember("Eri", "WarCheifClicked", "POST guild_manage/promote_vp");
		Assert.Equal(2, eri.AllianceRank);
		ActOnMember("Dag", "DemoteClicked", "POST guild_manage/promote_vp");
		Assert.Equal(3, dag.AllianceRank);
		ActOnMember("Eri", "KickClicked", "POST guild_manage/kick");
		Assert.DoesNotContain(eri, alliance.Members);
		Assert.Equal(2, Refs.myAllianceGrpRefs.grid.GetComponentsInChildren<rMyAllianceMemberCell>(true).Length);

		ActOnMember("Dag", "LeaderClicked", "POST guild_manage/appoint");
		Assert.Equal(1, dag.AllianceRank);
		Assert.Equal(3, me.AllianceRank);
		Assert.Equal(3, Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank);

		// Now a member, the player's menu on the leader offers no kick: a tap on it sends nothing.
		ClickMember("Dag", eMyAllianceMemberCell.ButtonType.more);
		Assert.False(Refs.allianceSubMenu.kickGo.activeInHierarchy);
		Click(Refs.allianceSubMenu.gameObject, "KickClicked");
		EngineLoop.RunFrames(5);
		Assert.Equal(1, Sent("POST guild_manage/kick"));
		Assert.Contains(dag, alliance.Members);
		AssertNoException();
	}

	[Fact]
	public void AWarchiefMayOnlyKickPlainMembers()
	{
		Start();
		GameServerAlliance alliance = server.AddAlliance(server.AddPlayer("Bram", 10), "Open Gate", "1");
		server.AddMember(alliance, me, 2);
		GameServerPlayer eri = server.AddPlayer("Eri", 4);
		server.AddMember(alliance, eri, 3);
		Relaunch();
		OpenMyAlliance();
		// The options tab is the warlord's: hidden, a tap on it opens nothing.
		Assert.False(Refs.optionsTab.gameObject.activeInHierarchy);
		Click(Refs.gameObject, "OpenOptionsTab");
		Assert.False(Refs.manageAllianceGrpRefs.gameObject.activeSelf);

		ClickMember("Bram", eMyAllianceMemberCell.ButtonType.more);
		Assert.False(Refs.allianceSubMenu.kickGo.activeSelf);
		Assert.False(Refs.allianceSubMenu.leaderGo.activeSelf);
		Assert.False(Refs.allianceSubMenu.warCheifGo.activeSelf);
		ClickMember("Eri", eMyAllianceMemberCell.ButtonType.more);
		Assert.True(Refs.allianceSubMenu.kickGo.activeSelf);
		Assert.False(Refs.allianceSubMenu.warCheifGo.activeSelf);

		// The server holds the same rule: Eri, made a warchief since the list came, is not kicked.
		eri.AllianceRank = 2;
		Click(Refs.allianceSubMenu.gameObject, "KickClicked");
		Answered("POST guild_manage/kick");
		Assert.Equal(Text("KEY_NOT_AUTHORISED"), DialogText());
		Assert.Equal(3, alliance.Members.Count);
		AssertNoException();
	}

	[Fact]
	public void J53_SendSuppliesWithinTheDailyLimit()
	{
		GameServerAlliance alliance = StartAsWarlord();
		GameServerPlayer dag = alliance.Members.Single(m => m.Name == "Dag");
		OpenMyAlliance();
		Assert.Equal("5/5", Refs.myAllianceGrpRefs.supplyLimitCountLbl.text);

		ClickMember("Dag", eMyAllianceMemberCell.ButtonType.supply);
		Answered("POST guild_supplies/send_supply");
		Assert.Equal(1, dag.SuppliesReceived);
		Assert.Equal(me.Name, dag.Supplies.Single()["i548"]);
		Assert.Equal(1, Singleton<cData>.Instance.PlayerData.SuppliesSentCount);
		Assert.Equal("4/5", Refs.myAllianceGrpRefs.supplyLimitCountLbl.text);

		// One crate a day to each member.
		ClickMember("Dag", eMyAllianceMemberCell.ButtonType.supply);
		Answered("POST guild_supplies/send_supply", 2);
		Assert.Equal(1, dag.SuppliesReceived);
		Assert.Equal(Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CANNOT_SEND_SUPPLIES_TO_NAME", new System.Collections.Generic.Dictionary<string, string> { { "FMT_NAME", "Dag" } }), DialogText());

		// With the day's crates sent, nothing is asked of the server.
		Singleton<cData>.Instance.PlayerData.SuppliesSentCount = 5;
		ClickMember("Eri", eMyAllianceMemberCell.ButtonType.supply);
		Assert.Equal(Text("KEY_NO_MORE_SUPPLIES_LEFT"), DialogText());
		Assert.Equal(2, Sent("POST guild_supplies/send_supply"));
		AssertNoException();
	}

	static eChat ChatPanel { get { return Object.FindObjectOfType<eChat>(); } }

	static cChat Chat { get { return Singleton<cChat>.Instance; } }

	static string LastLine(System.Collections.Generic.IEnumerable<mChatMessage> lines) { return lines.Last().messageContent; }

	void Say(string text)
	{
		ChatPanel.chatRef.messageInputField.text = text;
		Press(ChatPanel, "OnSendButtonClicked");
		RunUntil(() => me.ChatSent.Contains(text));
	}

	// The player's tap on the message field, which shows the submit collider, and the line typed.
	static void Write(string text)
	{
		ChatPanel.chatRef.messageInputField.ActivateInputField();
		EngineLoop.RunFrames(1);
		Assert.True(ChatPanel.submitCollider.gameObject.activeInHierarchy);
		ChatPanel.chatRef.messageInputField.text = text;
	}

	[Fact]
	public void J55_ChatLinesGoAndComeInTheirChannel()
	{
		GameServerAlliance alliance = StartAsWarlord();
		GameServerPlayer dag = alliance.Members.Single(m => m.Name == "Dag");
		Press(ChatPanel, "OnSliderButtonClicked");
		Assert.Equal(SNS.ChatPanelState.Open, Chat.chatPanelState);

		Say("Hello all");
		Assert.Equal("Hello all", LastLine(Chat.chatModel.displayedGlobalMessages));
		// The player's own line takes no tap: it opens no menu.
		TapLine("You");
		Assert.False(ChatPanel.chatRef.contextMenu.gameObject.activeSelf);
		// The keyboard's Done ends the field's edit and sends the line; a tap on the submit collider ends it
		// and sends nothing.
		UnityEngine.UI.InputField field = ChatPanel.chatRef.messageInputField;
		Write("Still here");
		field.DeactivateInputField();
		RunUntil(() => me.ChatSent.Contains("Still here"));
		Assert.Equal(string.Empty, field.text);
		Write("Never mind");
		ChatPanel.submitCollider.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
		field.DeactivateInputField();
		EngineLoop.RunFrames(5);
		Assert.Equal("Never mind", field.text);
		Assert.False(ChatPanel.submitCollider.gameObject.activeSelf);
		Assert.DoesNotContain(Chat.chatModel.displayedGlobalMessages, m => m.messageContent == "Never mind");
		Press(ChatPanel, "OnAllianceButtonClicked");
		Say("Gather at dawn");
		Assert.Equal("Gather at dawn", LastLine(Chat.chatModel.displayedAllianceMessages));
		Assert.DoesNotContain(Chat.chatModel.displayedGlobalMessages, m => m.messageContent == "Gather at dawn");

		server.Say(dag, 2, "On my way");
		server.Say(server.AddPlayer("Ulf", 3), 1, "Anyone up?");
		RunUntil(() => Chat.chatModel.displayedAllianceMessages.Any(m => m.messageContent == "On my way"), 900);
		// Dag's line opens the menu, which on the alliance tab offers a supply (J53), and neither ignore nor report.
		RunUntil(() => Object.FindObjectsOfType<AllianceUserCell>().Any(c => c.username.text == "Dag"));
		Object.FindObjectsOfType<AllianceUserCell>().Single(c => c.username.text == "Dag").button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
		rContextMenu menu = ChatPanel.chatRef.contextMenu.GetComponent<rContextMenu>();
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(menu.ignoreButton.activeInHierarchy);
		Assert.False(menu.reportButton.activeInHierarchy);
		Press(menu, "OnSupplyButtonClicked");
		Answered("POST guild_supplies/send_supply");
		Assert.Equal(1, dag.SuppliesReceived);
		Assert.Equal("Anyone up?", LastLine(Chat.chatModel.displayedGlobalMessages));
		// Back on the global tab, its table shows the line that came while the alliance tab was open.
		Press(ChatPanel, "OnGlobalButtonClicked");
		Tacticsoft.TableView table = Chat.tableView;
		Assert.Contains("Anyone up?", Enumerable.Range(table.visibleRowRange.from, table.visibleRowRange.count).Select(r => table.GetCellAtRow(r)).OfType<UserCell>().Select(c => c.message.text));
		// Our own lines come back from the server once only: the line shown when sent.
		Assert.Single(Chat.chatModel.displayedGlobalMessages, m => m.messageContent == "Hello all");

		// A line sent while the device is offline goes nowhere; back online, the next line goes.
		NetworkReachability online = Application.internetReachability;
		Application.internetReachability = NetworkReachability.NotReachable;
		try
		{
			ChatPanel.chatRef.messageInputField.text = "Lost at sea";
			Press(ChatPanel, "OnSendButtonClicked");
		}
		finally
		{
			Application.internetReachability = online;
		}
		Say("Back ashore");
		Assert.DoesNotContain("Lost at sea", me.ChatSent);
		AssertNoException();
	}

	[Fact]
	public void AChatBanIsShownAndLocksTheInput()
	{
		Start();
		me.ChatBanSeconds = 300;
		Relaunch();
		rChat chat = ChatPanel.chatRef;
		RunUntil(() => chat.banTimerCell.IsOpen);
		Assert.False(chat.messageInputField.interactable);
		Assert.Equal(ChatUtils.FormatTime(300), chat.banTimerCell.GetComponent<InfoCellData>().Message.text);

		// An alliance created during the ban leaves the global tab's input locked.
		ClickHud("AllianceEmbassyClicked");
		Click(Refs.gameObject, "OpenCreateTab");
		Refs.createAllinaceRefs.nameInput.value = "Iron Wolves";
		Click(Refs.createAllinaceRefs.gameObject, "CreateAlliance");
		Answered("POST guild_manage/create");
		Assert.NotNull(me.AllianceId);
		Assert.True(chat.banTimerCell.IsOpen);
		Assert.False(chat.messageInputField.interactable);
		AssertNoException();
	}

	[Fact]
	public void J56_MessageGiftReportAndIgnoreAChatUser()
	{
		Start();
		GameServerPlayer ulf = server.AddPlayer("Ulf", 3);
		server.Say(ulf, 1, "Anyone up?");
		RunUntil(() => Chat.chatModel.displayedGlobalMessages.Any(m => m.messageContent == "Anyone up?"), 900);
		rChat chat = ChatPanel.chatRef;

		TapLine("Ulf");
		Assert.True(chat.contextMenu.gameObject.activeSelf);
		Assert.Equal("Ulf", chat.contextMenu.username.text);
		// The global tab's menu offers no supply.
		Assert.False(chat.contextMenu.GetComponent<rContextMenu>().supplyButton.activeInHierarchy);
		// A tap on the menu's own area (its release inside it) keeps it; a tap elsewhere closes it, and sends nothing.
		EngineLoop.PressKey(KeyCode.Mouse0);
		EngineLoop.RunFrames(1);
		chat.contextMenu.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
		EngineLoop.RunFrames(1);
		Assert.True(chat.contextMenu.gameObject.activeSelf);
		int sent = server.Requests.Count;
		EngineLoop.PressKey(KeyCode.Mouse0);
		EngineLoop.RunFrames(2);
		Assert.False(chat.contextMenu.gameObject.activeSelf);
		Assert.Equal(new string[0], server.Requests.Skip(sent));
		TapLine("Ulf");
		Press(chat.contextMenu, "OnMessageButtonClicked");
		Assert.False(chat.contextMenu.gameObject.activeSelf);
		Assert.Equal("Ulf", Singleton<cSocialMessageView>.Instance.message.GetComponent<rSocialMessageDisplay>().newToNameLbl.text);
		Click(Singleton<cSocialMessageView>.Instance.message, "CloseSocialMessageDisplay");

		TapLine("Ulf");
		Press(chat.contextMenu, "OnSendGiftButtonClicked");
		Answered("POST guild_supplies/send_gift/");
		Assert.Single(ulf.Gifts);

		// A player is reported once a day.
		string[] answers = { "User Reported", "You have already rerpoted this user" };
		for (int i = 0; i < answers.Length; i++)
		{
			TapLine("Ulf");
			Press(chat.contextMenu, "OnReportButtonClicked");
			EngineLoop.RunFrames(1);
			Press(chat.actionCellController, "YesClicked");
			RunUntil(() => chat.basicInfoCellController.IsOpen);
			Assert.Equal(answers[i], chat.basicInfoCellController.GetComponent<InfoCellData>().Message.text);
			RunUntil(() => !chat.basicInfoCellController.IsOpen);
		}
		Assert.Equal(2, Sent("POST chat/chat_report_user/"));

		TapLine("Ulf");
		Press(chat.contextMenu, "OnIgnoreButtonClicked");
		Assert.True(Singleton<cData>.Instance.GameData.IsPlayerIgnored("Ulf"));
		int polls = Sent("GET chat/get_messages/" + uid + "/5003");
		server.Say(ulf, 1, "Hello?");
		RunUntil(() => Sent("GET chat/get_messages/" + uid + "/5003") >= polls + 2 && Chat.chatModel.undisplayedGlobalMessages.Count == 0, 900);
		Assert.DoesNotContain(Chat.chatModel.displayedGlobalMessages, m => m.messageContent == "Hello?");
		AssertNoException();
	}

	[Fact]
	public void J54_BroadcastAnAnnouncementToTheMembers()
	{
		GameServerAlliance alliance = StartAsWarlord();
		OpenMyAlliance();
		Click(Refs.myAllianceGrpRefs.gameObject, "Announce");
		Refs.sendAllianceRequestRef.subject.value = "War";
		Refs.sendAllianceRequestRef.body.value = "Gather at dawn";
		Click(Refs.sendAllianceRequestRef.gameObject, "Send");
		Answered("POST guild_manage/message_all");
		Assert.Equal(Text("KEY_ANNOUNCEMENT_MADE"), DialogText());
		Assert.False(Refs.sendAllianceRequestRef.gameObject.activeSelf);
		// Each member's inbox holds it (type "8"); the warlord's next poll brings it to the inbox list.
		Assert.All(alliance.Members, m => Assert.Equal(new object[] { me.Name, "8", "War", "Gather at dawn" },
			new[] { "i31", "i435", "i433", "i431" }.Select(k => m.Messages.Values.Single()[k])));
		PressOk();
		Click(Refs.gameObject, "Close");
		rSocialMessage cell = PolledInboxCell();
		Assert.Equal(me.Name, cell.fromNameLbl.text);
		AssertNoException();
	}
}
