using UnityEngine;

/// <summary>
/// Hosts the alliance screen and its tabs. A player without an alliance sees the join and create
/// tabs; a member sees my alliance, scan and (the warlord only) options. The tab views find their
/// widgets through refs, which is set only while the screen is open.
/// </summary>
public class cAllianceManager : Singleton<cAllianceManager>
{
	public rAllianceManager refs;
	public bool IsOpen = false;
	/// <summary>
	/// While true, cInbox tells the player about a kick or a disband that arrives with the screen
	/// open. Handlers that already show their own dialog clear it; Open sets it again.
	/// </summary>
	public bool showdisbandOrkickNotification = true;

	GameObject allianceManager;

	enum Tab
	{
		None,
		Join,
		Create,
		MyAlliance,
		Scan,
		Options
	}
	Tab currentTab = Tab.None;

	protected cAllianceManager() { }

	/// <summary>
	/// Opens the screen on my alliance, or on the join tab when the player has no alliance.
	/// </summary>
	public void Open()
	{
		if (!OpenScreen())
		{
			return;
		}

		if (HasAlliance())
		{
			LoadMyAlliance();
		}
		else
		{
			LoadJoinView();
		}
	}

	/// <summary>
	/// Opens the screen straight on an alliance's info, e.g. from the leaderboard.
	/// </summary>
	public void OpenAllianceInfo(string allianceId, cAllianceInfoUpdated.PreviousView previousView)
	{
		OpenScreen();
		SetTabsGroup();
		Singleton<cAllianceInfoUpdated>.Instance.Open(allianceId, previousView);
	}

	/// <summary>
	/// Creates the screen; false when it is open already.
	/// </summary>
	bool OpenScreen()
	{
		if (IsOpen)
		{
			return false;
		}

		Singleton<cHUD>.Instance.DisableHud();
		Singleton<cAudioUtilities>.Instance.PlayBgmAlliances();

		allianceManager = Instantiate(Resources.Load("AllianceManager")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(allianceManager, Close, ViewScreen.FullScreenBlurr);

		allianceManager.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		allianceManager.transform.localPosition = Vector3.zero;
		allianceManager.transform.localScale = Vector3.one;

		refs = allianceManager.GetComponent<rAllianceManager>();

		IsOpen = true;
		showdisbandOrkickNotification = true;
		currentTab = Tab.None;

		NGUITools.SetActive(refs.joinAllianceGrpRef.gameObject, false);
		NGUITools.SetActive(refs.createAllinaceRefs.gameObject, false);
		NGUITools.SetActive(refs.myAllianceGrpRefs.gameObject, false);
		NGUITools.SetActive(refs.manageAllianceGrpRefs.gameObject, false);
		CloseDialogs();

		LocalizeLabels();
		return true;
	}

	void LocalizeLabels()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_JOIN", refs.joinTabLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CREATE", refs.createTabLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MY_ALLIANCE", refs.myAllianceTabLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SEARCH", refs.scanTabLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MANAGE", refs.optionsTabLbl);
	}

	public void LoadJoinView()
	{
		if (!IsOpen)
		{
			return;
		}
		CloseCurrentTab();
		SetTabsGroup();
		SelectTab(refs.joinTab);
		currentTab = Tab.Join;
		Singleton<cSearchAllianceUpdated>.Instance.Open();
	}

	public void LoadCreateView()
	{
		if (!IsOpen)
		{
			return;
		}
		CloseCurrentTab();
		SetTabsGroup();
		SelectTab(refs.createTab);
		currentTab = Tab.Create;
		Singleton<cCreateAllianceUpdated>.Instance.Open();
	}

	public void LoadMyAlliance()
	{
		if (!IsOpen)
		{
			return;
		}
		// Without an alliance (e.g. just left it) there is nothing to show but the join tab.
		if (!HasAlliance())
		{
			LoadJoinView();
			return;
		}
		CloseCurrentTab();
		SetTabsGroup();
		SelectTab(refs.myAllianceTab);
		currentTab = Tab.MyAlliance;
		Singleton<cMyAllianceUpdated>.Instance.Open(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId);
	}

	/// <summary>
	/// The member's view of the alliance list.
	/// </summary>
	public void LoadScan()
	{
		if (!IsOpen)
		{
			return;
		}
		CloseCurrentTab();
		SetTabsGroup();
		SelectTab(refs.scanTab);
		currentTab = Tab.Scan;
		Singleton<cSearchAllianceUpdated>.Instance.Open();
	}

	/// <summary>
	/// Manage the alliance. It edits the alliance loaded by my alliance, so it waits until that
	/// has arrived.
	/// </summary>
	public void LoadOptions()
	{
		if (!IsOpen || Singleton<cMyAllianceUpdated>.Instance.allianceData == null)
		{
			return;
		}
		CloseCurrentTab();
		SetTabsGroup();
		SelectTab(refs.optionsTab);
		currentTab = Tab.Options;
		Singleton<cManageAllianceUpdated>.Instance.Open();
	}

	/// <summary>
	/// Fetches my alliance again, e.g. after a member's rank changed.
	/// </summary>
	public void ReloadAlliance()
	{
		Singleton<cMyAllianceUpdated>.Instance.getDataFromServer = true;
		LoadMyAlliance();
	}

	/// <summary>
	/// Called once the player has been told that the alliance is gone or that they were kicked:
	/// clears the local alliance and shows the join tab.
	/// </summary>
	public void AllianceDisbandedOrPlayerKicked()
	{
		Singleton<cData>.Instance.PlayerData.AllianceInfo.ResetData();
		Singleton<cMyAllianceUpdated>.Instance.getDataFromServer = true;
		Singleton<cSearchAllianceUpdated>.Instance.getDataFromServer = true;

		LoadJoinView();
	}

	public void Close()
	{
		if (!IsOpen)
		{
			return;
		}
		// Closing the options tab sends the alliance edits, so the open tab is closed first.
		CloseCurrentTab();
		IsOpen = false;

		Singleton<cViewStack>.Instance.PopView(allianceManager);
		Destroy(allianceManager);
		allianceManager = null;
		refs = null;

		Singleton<cHUD>.Instance.EnableHud();
		Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
	}

	void CloseCurrentTab()
	{
		switch (currentTab)
		{
			case Tab.Join:
			case Tab.Scan:
				NGUITools.SetActive(refs.joinAllianceGrpRef.gameObject, false);
				break;
			case Tab.Create:
				Singleton<cCreateAllianceUpdated>.Instance.Close();
				break;
			case Tab.MyAlliance:
				// Hidden here rather than through cMyAllianceUpdated.Close, because its view has no
				// widgets until the alliance has arrived from the server.
				NGUITools.SetActive(refs.myAllianceGrpRefs.gameObject, false);
				Singleton<cMyAllianceUpdated>.Instance.isOpen = false;
				break;
			case Tab.Options:
				Singleton<cManageAllianceUpdated>.Instance.Close();
				break;
		}
		currentTab = Tab.None;

		CloseDialogs();
	}

	/// <summary>
	/// Hides the views that open over a tab.
	/// </summary>
	void CloseDialogs()
	{
		NGUITools.SetActive(refs.allianceInfoGrpRef.gameObject, false);
		NGUITools.SetActive(refs.welcometoAllianceRef.gameObject, false);
		NGUITools.SetActive(refs.sendAllianceRequestRef.gameObject, false);
		NGUITools.SetActive(refs.guideGrpRefs.gameObject, false);
		NGUITools.SetActive(refs.allianceSubMenu.gameObject, false);
		NGUITools.SetActive(refs.selectSigilRefs.gameObject, false);
	}

	/// <summary>
	/// Shows the member tabs or the create and join tabs; options only for the warlord.
	/// </summary>
	void SetTabsGroup()
	{
		bool hasAlliance = HasAlliance();
		NGUITools.SetActive(refs.MyAllianceViewTabsGrp, hasAlliance);
		NGUITools.SetActive(refs.createOrJoinViewTabsGrp, !hasAlliance);
		NGUITools.SetActive(refs.optionsTab.gameObject, hasAlliance && Singleton<cAllianceUtills>.Instance.IsWarlord(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank));
	}

	/// <summary>
	/// The open tab's button is disabled, the others enabled.
	/// </summary>
	void SelectTab(UIButton tab)
	{
		refs.joinTab.isEnabled = (tab != refs.joinTab);
		refs.createTab.isEnabled = (tab != refs.createTab);
		refs.myAllianceTab.isEnabled = (tab != refs.myAllianceTab);
		refs.scanTab.isEnabled = (tab != refs.scanTab);
		refs.optionsTab.isEnabled = (tab != refs.optionsTab);
	}

	bool HasAlliance()
	{
		return !string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId);
	}
}
