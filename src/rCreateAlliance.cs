/*
 * Widget references for the create-alliance form. It covers the name and description inputs with
 * their length hints, the sigil choice and creation cost, and the open, close and by-request
 * status toggles. It also holds the embedded sigil selector and a manage-button group with
 * renaming cost, save and leave labels.
 */
using UnityEngine;

public class rCreateAlliance : MonoBehaviour {
	public UILabel allianceNameTextLbl;
	public UILabel minimumNameLengthLbl;
	public UIInput nameInput;
	
	public UILabel allianceDescTextLbl;
	public UILabel minimumDescLengthLbl;
	public UILabel descCountLbl;
	public UIInput descInput;
	
	public UILabel selectSigilLbl;
	public UISprite sigilIcon;
	
	public UILabel createBtnLbl;
	public UILabel creationCostLbl;
	public UILabel gemsLbl;
	
	public UILabel statusLbl;
	public UILabel openLbl;
	public UILabel closeLbl;
	public UILabel joinByRequestLbl;
	public UIToggle open;
	public UIToggle close;
	public UIToggle byRequest;
	
	public rSelectSigil selectSigilGrp;
	public GameObject manageAllianceBtnsGrp;
	public UILabel renamingCostLbl;
	public UILabel saveBtnLbl;
	public UILabel leaveBtnLbl;
}
