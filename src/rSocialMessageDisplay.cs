using UnityEngine;

public class rSocialMessageDisplay : MonoBehaviour {
	
	/// <summary>
	/// Three panels share this component: a received message, a new message and an alliance join
	/// request. One set of eSocialMessageDisplay handlers serves all three.
	/// </summary>
	public UIPanel receivedMessageDisplay, newMessageDisplay, allianceJoinRequestDisplay;
	
	/// <summary>
	/// Labels for the received-message panel, including its reply and ignore buttons.
	/// </summary>
	public UILabel receivedFromTxtLbl;
	public UILabel receivedSubjectTxtLbl;
	public UILabel receivedFromNameLbl;
	public UILabel receivedSubjectContentLbl;

	public UILabel receivedMessageContentLbl;
	
	public UILabel receivedReplyBtnLbl;
	public UILabel receivedIgnoreBtnLbl;
	public GameObject receivedReplyBtnGo, receivedIgnoreBtnGo;
	
	public UILabel newSendBtnLbl;
	
	/// <summary>
	/// Labels for the new-message panel, including its error label and character-count label.
	/// </summary>
	public UILabel newToTxtLbl;
	public UILabel newSubjectTxtLbl;
	public UILabel newToNameLbl;
	public UILabel newSubjectContentLbl;
	
	public UILabel newMessageContentLbl;
	
	public UILabel newErrorMessageLbl;
	
	/// <summary>
	/// The message id that eSocialMessageDisplay.ReplyToMessage passes to cInbox.
	/// </summary>
	public string messageId;
	
	public UILabel newJalvonorCharCountLbl;

	/// <summary>
	/// The alliance request panel has two parallel stat sets, one group with Player in the name and
	/// one without, plus its accept and reject buttons.
	/// </summary>
	public UILabel allianceReqFromTxtLbl;
	public UILabel allianceReqSubjectTxtLbl;
	public UILabel allianceReqFromLbl;
	public UILabel allianceReqSubjectLbl;
	public UILabel allianceReqMessageLbl;
	public UILabel allianceReqUsernameLbl;
	public UILabel allianceReqLevelLbl;
	public UILabel allianceReqFightsWonLbl;
	public UILabel allianceReqDefScoreLbl;
	public UILabel allianceReqArmySizeLbl;
	public UILabel allianceReqHPLbl;
	public UILabel allianceReqBountiesLbl;
	public UILabel allianceReqPlayerLevelLbl;
	public UILabel allianceReqPlayerFightsWonLbl;
	public UILabel allianceReqPlayerDefScoreLbl;
	public UILabel allianceReqPlayerArmySizeLbl;
	public UILabel allianceReqPlayerHPLbl;
	public UILabel allianceReqPlayerBountiesLbl;
	public UILabel allianceReqRejectBtnLbl;
	public UILabel allianceReqAcceptBtnLbl;
	public UIButton allianceReqRejectBtn;
	public UIButton allianceReqAcceptBtn;	

	protected rSocialMessageDisplay() {
	}
}
