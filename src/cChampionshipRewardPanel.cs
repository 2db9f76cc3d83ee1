/*
 * Shows a dialog announcing a league reward and sends the claim for it. Open stores the pending
 * reward, instantiates the panel prefab under the HUD camera, registers ClaimReward with the view
 * stack for this view and fills the labels from the reward. ClaimReward sends the claim for the
 * stored tournament id and then Close pops the view, destroys the panel and clears all three
 * fields. Open must therefore run before either of the other public methods.
 */
using System.Collections.Generic;

using UnityEngine;

public class cChampionshipRewardPanel : Singleton<cChampionshipRewardPanel>
{
	private	mLeagueReward				pendingLeagueReward				= null;
	private	GameObject					championshipRewardPanel			= null;
	private	rChampionshipRewardPanel	championshipRewardPanelRef		= null;

	//
	// cChampionshipRewardPanel - openning it up and loading it all
	//
	public void Open(mLeagueReward leagueReward)
	{
		this.pendingLeagueReward	= leagueReward;
        championshipRewardPanel		= Instantiate(Resources.Load("ChampionshipRewardPanel")) as GameObject;

		// ClaimReward, not Close, is the handler the view stack holds for this view, so going
		// through that handler always sends the claim before teardown.
		Singleton<cViewStack>.Instance.PushView( championshipRewardPanel, ClaimReward, ViewScreen.Dialog );

		// Setting the parent keeps the old world transform, so local position and scale are reset
		// right after to centre the panel on the HUD camera at unit scale.
		championshipRewardPanel		.transform.parent		= Singleton<cHUD>.Instance.hudRefs.camera.transform;
		championshipRewardPanel		.transform.localPosition= Vector3.zero;
		championshipRewardPanel		.transform.localScale	= Vector3.one;

		championshipRewardPanelRef	= championshipRewardPanel.GetComponent<rChampionshipRewardPanel>();

        this.Init();
	}

    private void Init()
    {
		string	position	= null;

		Singleton<cLocale>.Instance.SetLabelString("KEY_CONGRATULATIONS",		championshipRewardPanelRef.titleLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CLAIM",					championshipRewardPanelRef.claimButtonLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_REWARDS",				championshipRewardPanelRef.rewardLabel);

		// Positions 1 to 3 map to ordinal text, for example 2 gives "2nd", which is then passed to
		// the format string as FMT_POSITION.
		switch ( this.pendingLeagueReward.position )
		{
			case 1:	position = "1st";	break;
			case 2:	position = "2nd";	break;
			case 3:	position = "3rd";	break;
		}

		Dictionary<string, string> parms	= new Dictionary<string, string>();

		parms.Add("FMT_POSITION", position);

		championshipRewardPanelRef.winnerPlaceDetailLabel.text		= Singleton<cLocale>.Instance.GetStringWithFormat("KEY_LEAGUE_WON_JALVONOR", parms);

		// Each amount is put before its localized unit text, so 5 gems shows "5 " followed by the
		// KEY_GEMS string.
		championshipRewardPanelRef.starRewardLabel.text				= pendingLeagueReward.Stars + " " + Singleton<cLocale>.Instance.GetString("KEY_LEAGUE_STARS");
		championshipRewardPanelRef.gemRewardLabel.text				= pendingLeagueReward.Gems + " " + Singleton<cLocale>.Instance.GetString("KEY_GEMS");
    }

	//	User claims the reward
    public void ClaimReward()
    {
        // The tournament id has to be read here, before Close sets pendingLeagueReward to null.
        Singleton<cLeaderboardServer>.Instance.ClaimReward(this.pendingLeagueReward.tournamentId);
		this.Close();
    }

    public void Close()
    {
		this.pendingLeagueReward	= null;
        Singleton<cViewStack>.Instance.PopView( championshipRewardPanel );

		this.championshipRewardPanel		= null;
		// The panel is destroyed through the component reference because championshipRewardPanel
		// was cleared on the line above.
		GameObject.Destroy( this.championshipRewardPanelRef.gameObject );
		this.championshipRewardPanelRef		= null;
    }
}
