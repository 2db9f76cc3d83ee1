/*
 * Inspector references for the alliance manager screen. It holds each tab as a button paired with
 * its label, a shared view object and a reference component for every alliance sub-view: search,
 * info, welcome, message, create, my alliance, sigil, manage and guide. It also holds the two tab
 * groups and the member sub-menu.
 */
using UnityEngine;

public class rAllianceManager : MonoBehaviour {
	public UIButton joinTab;
	public UIButton createTab;
	public UILabel joinTabLbl;
	public UILabel createTabLbl;
	
	public UIButton optionsTab;
	public UILabel optionsTabLbl;
	public UIButton scanTab;
	public UILabel scanTabLbl;
	public UIButton myAllianceTab;
	public UILabel myAllianceTabLbl;
	
	public GameObject commonView;
	public rSearchAllianceUpdated joinAllianceGrpRef;	
	public rAllianceInfoUpdated allianceInfoGrpRef;
	public rWelcomeToAlliance welcometoAllianceRef;
	public rSendAllianceMessage sendAllianceRequestRef;
	public rCreateAlliance createAllinaceRefs;
	public rMyAlliance myAllianceGrpRefs;
	public rSelectSigil selectSigilRefs;
	public rManageAllianceUpdated manageAllianceGrpRefs;
	public rAllianceGuide guideGrpRefs;
	
	public GameObject MyAllianceViewTabsGrp;
	public GameObject createOrJoinViewTabsGrp;
	public rAllianceSubMenu allianceSubMenu;
}
