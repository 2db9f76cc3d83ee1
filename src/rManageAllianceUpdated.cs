using UnityEngine;

/// <summary>
/// Widget references for the manage view: the title with its sigil and background, the editable
/// description with its count and minimum-length hint, the sigil choice, the disband label, the
/// status toggles and the embedded sigil selector.
/// </summary>
public class rManageAllianceUpdated : MonoBehaviour {
	public UILabel titleLbl;
	public UISprite titleSigilIcon;
	public UITexture titleBg;
	
	public UILabel allianceDescTextLbl;
	public UILabel tapToEditLbl;
	public UILabel descCountLbl;
	public UILabel minimumDescLengthLbl;
	public UIInput descInput;
	
	public UILabel selectSigilLbl;
	public UISprite sigilIcon;
	
	public UILabel disbandBtnLbl;
	
	public UILabel statusLbl;
	public UILabel openLbl;
	public UILabel closeLbl;
	public UILabel joinByRequestLbl;
	public UIToggle open;
	public UIToggle close;
	public UIToggle byRequest;
	
	public rSelectSigil selectSigilGrp;
}
