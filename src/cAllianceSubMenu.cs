/*
 * Open fills the menu for one member and shows only the buttons the player's rank allows. Each
 * button handler copies the member's name, closes the menu (which clears the member) and passes
 * the name on to the inbox, the iso scout or cMyAllianceServerUpdated.
 */
using UnityEngine;

/// <summary>
/// Menu of actions on one member of my alliance. Anyone may message or scout; the warlord may also
/// kick, promote or demote a warchief and hand over the lead; a warchief may kick plain members.
/// </summary>
public class cAllianceSubMenu : Singleton<cAllianceSubMenu>
{
	rAllianceSubMenu refs;
	mAllianceMemberInfo memberInfo;

	protected cAllianceSubMenu() { }

	public void Open(mAllianceMemberInfo info)
	{
		memberInfo = info;
		// The widgets are taken from the alliance screen's refs on each Open, since that screen is
		// instantiated anew every time it opens.
		refs = Singleton<cAllianceManager>.Instance.refs.allianceSubMenu;
		NGUITools.SetActive(refs.gameObject, true);

		refs.nameLabel.text = info.PlayerName;
		Singleton<cLocale>.Instance.SetLabelString("KEY_MESSAGE", refs.messageLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT", refs.scoutLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_KICK", refs.kickLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEMOTE", refs.demoteLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_PROMOTION", refs.promotionLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_WARCHIEF", refs.warCheifLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_LEADER", refs.leaderLabel);

		int myRank = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank;
		bool isWarlord = Singleton<cAllianceUtills>.Instance.IsWarlord(myRank);
		bool isWarChief = Singleton<cAllianceUtills>.Instance.IsWarChief(myRank);
		bool memberIsWarChief = Singleton<cAllianceUtills>.Instance.IsWarChief(info.Rank);

		// A warchief may kick only a member of DYNAMIC_RANK; looking at a member of any other
		// rank, a warchief gets no kick button and no divider.
		bool canKick = isWarlord || (isWarChief && info.Rank == (int)kAllianceMemberRank.DYNAMIC_RANK);
		NGUITools.SetActive(refs.kickGo, canKick);
		// For the warlord exactly one of demote and promote shows, picked by whether the member is
		// a warchief.
		NGUITools.SetActive(refs.demoteGo, isWarlord && memberIsWarChief);
		NGUITools.SetActive(refs.warCheifGo, isWarlord && !memberIsWarChief);
		NGUITools.SetActive(refs.leaderGo, isWarlord);
		// The divider goes with the kick button, so it is hidden whenever kick is.
		NGUITools.SetActive(refs.dividerGo, canKick);

		// Asks the grid to lay the buttons out again after some were shown or hidden.
		refs.gridTran.GetComponent<UIGrid>().repositionNow = true;
	}

	public void MessageClicked()
	{
		// The name is read before Close, which sets memberInfo to null.
		string playerName = memberInfo.PlayerName;
		Close();
		Singleton<cInbox>.Instance.NewMessage(playerName);
	}

	public void ScoutClicked()
	{
		string playerName = memberInfo.PlayerName;
		Close();
		Singleton<cIso>.Instance.GetUserInventory(playerName);
	}

	public void KickClicked()
	{
		string playerName = memberInfo.PlayerName;
		Close();
		Singleton<cMyAllianceServerUpdated>.Instance.KickPlayer(playerName);
	}

	public void DemoteClicked()
	{
		string playerName = memberInfo.PlayerName;
		Close();
		Singleton<cMyAllianceServerUpdated>.Instance.DemotePlayer(playerName);
	}

	/// <summary>
	/// Promotes the member to warchief.
	/// </summary>
	public void WarCheifClicked()
	{
		string playerName = memberInfo.PlayerName;
		Close();
		Singleton<cMyAllianceServerUpdated>.Instance.PromotePlayer(playerName);
	}

	/// <summary>
	/// Hands the lead of the alliance to the member.
	/// </summary>
	public void LeaderClicked()
	{
		string playerName = memberInfo.PlayerName;
		Close();
		Singleton<cMyAllianceServerUpdated>.Instance.AppointLeader(playerName);
	}

	public void Close()
	{
		if (refs != null)
		{
			NGUITools.SetActive(refs.gameObject, false);
		}
		memberInfo = null;
	}
}
