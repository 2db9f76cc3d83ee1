using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows another alliance with its members, fetched with the same request as my alliance, and
/// lets a player without an alliance ask to join it.
/// </summary>
public class cAllianceInfoUpdated : Singleton<cAllianceInfoUpdated>
{
	private const string GET_ALLIANCE_INFO_URL_STRING = "guild_info/get_guild/";

	/// <summary>
	/// Where Close returns to: None goes back to the alliance list, Leaderboard closes the
	/// alliance screen that was opened for the info.
	/// </summary>
	public enum PreviousView
	{
		None,
		Leaderboard
	}

	rAllianceInfoUpdated refs;
	mAllianceDetailInfo allianceInfo;
	PreviousView previousView = PreviousView.None;

	protected cAllianceInfoUpdated() { }

	public void Open(string allianceId, PreviousView previousView)
	{
		this.previousView = previousView;

		Singleton<SNSLoader>.Instance.Show(false);
		string url = GET_ALLIANCE_INFO_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + allianceId;
		Singleton<cServer>.Instance.SendGetRequest(url, AllianceInfoComplete, AllianceInfoFailed, kServer.REQUEST_TYPE.None, false);
	}

	private void AllianceInfoComplete(Dictionary<string,object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide();

		// The screen may have been closed while the request was in flight.
		if (!Singleton<cAllianceManager>.Instance.IsOpen)
		{
			return;
		}

		// "i530" marks an alliance that no longer exists.
		if (Singleton<cAllianceUtills>.Instance.IsTrue("i530", responseDict))
		{
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_ALLIANCE_DOES_NOT_EXIST", cCommonDialog.dialogButtonType.Ok, LeaveInfo);
			return;
		}

		allianceInfo = new mAllianceDetailInfo(responseDict);

		if (previousView == PreviousView.None)
		{
			Singleton<cSearchAllianceUpdated>.Instance.DisableSearchView();
		}

		refs = Singleton<cAllianceManager>.Instance.refs.allianceInfoGrpRef;
		NGUITools.SetActive(refs.gameObject, true);

		Init();
		LoadMembers();
	}

	private void AllianceInfoFailed()
	{
		Singleton<SNSLoader>.Instance.Hide();
		LeaveInfo();
	}

	void Init()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_LEADER", refs.leaderTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MEMBERS", refs.membersLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_HONOR", refs.honorTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_STATUS", refs.statusTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_JOIN", refs.joinBtnLbl);

		refs.leaderTextLbl.text += ":";
		refs.membersLbl.text += ":";
		refs.statusTextLbl.text += ":";

		refs.allianceNameLbl.text = allianceInfo.AllianceName;
		refs.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(allianceInfo.SigilId);
		refs.leaderNameLbl.text = allianceInfo.LeaderName;
		refs.membersCountLbl.text = allianceInfo.MemberCount + "/" + Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMaxMembers;
		refs.honorCountLbl.text = allianceInfo.AllianceHonorPoints.ToString();
		refs.statusLbl.text = Singleton<cAllianceUtills>.Instance.GetStatusAsString(allianceInfo.AllianceStatus);
		refs.descriptionLbl.text = "[FF8A2AFF]" + Singleton<cLocale>.Instance.GetString("KEY_ABOUT") + ":[-] " + allianceInfo.AllianceDesc;

		// Only a player without an alliance may ask to join, and not a closed alliance.
		bool canJoin = string.IsNullOrEmpty(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId)
			&& allianceInfo.AllianceStatus != kServer.GUILD_STATUS_CLOSE;
		NGUITools.SetActive(refs.joinBtn, canJoin);
	}

	void LoadMembers()
	{
		GameObject go = null;
		rAllianceInfoMemberCell cell;

		foreach (Transform t in refs.grid.GetChildList())
		{
			Destroy(t.gameObject);
		}
		refs.scroll.ResetPosition();

		foreach (mAllianceMemberInfo info in allianceInfo.MembersList)
		{
			go = Instantiate(Resources.Load("AllianceInfoMemberCell") as GameObject) as GameObject;
			go.transform.parent = refs.grid.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.name = "cell";

			cell = go.GetComponent<rAllianceInfoMemberCell>();
			cell.info = info;
			cell.rankLbl.text = info.RankTitle;
			cell.rankBadgeImg.spriteName = info.RankBadgeSpriteName;
			cell.memberNameLbl.text = info.PlayerName;
			cell.levelLbl.text = info.Level.ToString();
			cell.honorLbl.text = info.HonorPoints.ToString();
			Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT", cell.scoutLbl);
		}

		refs.grid.repositionNow = true;
	}

	public void ScoutClicked(string playerName)
	{
		Singleton<cIso>.Instance.GetUserInventory(playerName);
	}

	/// <summary>
	/// Asks to join the alliance shown; cJoinAlliance checks the level and sends the request.
	/// </summary>
	public void JoinAlliance()
	{
		if (allianceInfo == null)
		{
			return;
		}
		string message = Singleton<cLocale>.Instance.GetString("KEY_REQUEST_TO_JOIN_ALLIANCE");
		Singleton<cJoinAlliance>.Instance.JoinAlliance(allianceInfo, message);
	}

	public void Close()
	{
		if (refs != null)
		{
			NGUITools.SetActive(refs.gameObject, false);
		}
		LeaveInfo();
	}

	/// <summary>
	/// Returns to the view the info was opened from.
	/// </summary>
	void LeaveInfo()
	{
		if (previousView == PreviousView.Leaderboard)
		{
			Singleton<cAllianceManager>.Instance.Close();
		}
		else if (Singleton<cAllianceManager>.Instance.IsOpen)
		{
			Singleton<cSearchAllianceUpdated>.Instance.EnableSearchView();
		}
	}
}
