/*
 * Drives the dialog used to read or write a single message. Open instantiates the
 * SocialMessageDisplay prefab, pushes it on the view stack and records the message type. For each
 * of the three known types it activates the matching sub-panel (new message, received message or
 * alliance join request) and then localizes that panel's labels. DisplaySocialMessage fills the
 * received or join-request panel from an mMessage, while DisplayNewMessage fills the compose panel
 * and sets its input limits from game data. UpdateCharCount and Close work on the messageRef that
 * Open stored.
 */
using UnityEngine;

using DG.Tweening;

public class cSocialMessageView : Singleton<cSocialMessageView> {

	private const string REPLY_PREFIX_STRING = "Re: ";
	private rSocialMessageDisplay messageRef;
	/// <summary>
	/// Set by Open and read by LocalizeLabels to choose which panel's labels to localize.
	/// </summary>
	private kServer.MESSAGE_TYPE messageType;
	public GameObject message;

	protected cSocialMessageView () {}

	// Opens Social Message screen
	public void Open( kServer.MESSAGE_TYPE createMessageType ) {
		message = Instantiate( Resources.Load("SocialMessageDisplay") ) as GameObject;
		Singleton<cViewStack>.Instance.PushView(message, Singleton<cInbox>.Instance.CloseMessageDisplay, ViewScreen.Dialog);
		message.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		message.transform.localPosition = Vector3.zero;
		message.transform.localScale = Vector3.one;
		messageRef = message.GetComponent<rSocialMessageDisplay>();
		messageType = createMessageType;
		// A type that matches none of the three branches leaves every panel in its prefab state
		// and gets no labels localized.
		if( messageType == kServer.MESSAGE_TYPE.NEW ) {
			messageRef.receivedMessageDisplay.gameObject.SetActive(false);
			messageRef.allianceJoinRequestDisplay.gameObject.SetActive(false);
			messageRef.newMessageDisplay.gameObject.SetActive(true);
			// The error label is cleared so that a new compose panel opens with no error text
			// showing.
			messageRef.newErrorMessageLbl.text = string.Empty;
			Singleton<cInbox>.Instance.UpdateCharCount(messageRef);
		}
		else if( messageType == kServer.MESSAGE_TYPE.PM ) {
			messageRef.allianceJoinRequestDisplay.gameObject.SetActive(false);
			messageRef.receivedMessageDisplay.gameObject.SetActive(true);
			messageRef.newMessageDisplay.gameObject.SetActive(false);
		}
		else if( messageType == kServer.MESSAGE_TYPE.ALLIANCE_JOIN_REQUEST ) {
			messageRef.allianceJoinRequestDisplay.gameObject.SetActive(true);
			messageRef.receivedMessageDisplay.gameObject.SetActive(false);
			messageRef.newMessageDisplay.gameObject.SetActive(false);
		}
		// This call has to come after messageType is assigned, because LocalizeLabels branches on
		// it.
		LocalizeLabels();
	}
	
	public void LocalizeLabels() {		

		if( messageType == kServer.MESSAGE_TYPE.NEW ) {			
			Singleton<cLocale>.Instance.SetLabelString("KEY_TO", messageRef.newToTxtLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_SUBJECT", messageRef.newSubjectTxtLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_SEND_CAPITALIZED", messageRef.newSendBtnLbl);
		}
		else if( messageType == kServer.MESSAGE_TYPE.PM ) {
			Singleton<cLocale>.Instance.SetLabelString("KEY_FROM", messageRef.receivedFromTxtLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_SUBJECT", messageRef.receivedSubjectTxtLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_REPLY", messageRef.receivedReplyBtnLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_IGNORE", messageRef.receivedIgnoreBtnLbl);
		}
		else if( messageType == kServer.MESSAGE_TYPE.ALLIANCE_JOIN_REQUEST ) {
			Singleton<cLocale>.Instance.SetLabelString("KEY_FROM", messageRef.allianceReqFromTxtLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_SUBJECT", messageRef.allianceReqSubjectTxtLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL_COLON", messageRef.allianceReqLevelLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_FIGHTS_WON_COLON", messageRef.allianceReqFightsWonLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE_SCORE_COLON", messageRef.allianceReqDefScoreLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_SIZE_COLON", messageRef.allianceReqArmySizeLbl);
			// Unlike the other stat keys this one has no colon form, so a colon is appended to the
			// label text after it is set.
			Singleton<cLocale>.Instance.SetLabelString("KEY_HONOR_POINTS", messageRef.allianceReqHPLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_BOUNTIES_CLAIMED_COLON", messageRef.allianceReqBountiesLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_REJECT", messageRef.allianceReqRejectBtnLbl);
			Singleton<cLocale>.Instance.SetLabelString("KEY_ACCEPT", messageRef.allianceReqAcceptBtnLbl);
			// adding colon
			messageRef.allianceReqHPLbl.text += ":";
		}
	}

	// Loads multilingual message with supplied parameters
	public void DisplaySocialMessage( mMessage message ) {
		var sender = message.Username;
		string subject;
		// The plain Subject is used only when there is no localized subject dictionary.
		if( message.MultiLingualSubject == null )	subject = message.Subject;
		else										subject =GenericHelper.GetStringFromDictionary(message.MultiLingualSubject, Singleton<cLocale>.Instance.userLanguage);
		
		string actualMessage;
		if( message.MultiLingualMessage == null )	actualMessage = message.Message;
		else {
			// The localized body is nested: the text dictionary under i3331 is indexed by the
			// user's language. When a list is stored under i3332, its items fill the text's format
			// placeholders; for example, "{0} sent {1}" with the list [A, B] becomes "A sent B".
			actualMessage = GenericHelper.GetStringFromDictionary(GenericHelper.GetDictionary("i3331", message.MultiLingualMessage), Singleton<cLocale>.Instance.userLanguage);
			if( GenericHelper.GetList("i3332", message.MultiLingualMessage) != null )
				actualMessage = string.Format( actualMessage, GenericHelper.GetList("i3332", message.MultiLingualMessage).ToArray() );
		}
		messageRef.messageId = message.MessageId;
		// Type "7" fills the join-request panel with the sender's stats and a fixed localized
		// subject. Every other type fills the received-message panel with the resolved subject and
		// body.
		if( message.Type == "7" ) {
			messageRef.allianceReqFromLbl.text = sender;
			messageRef.allianceReqSubjectLbl.text = Singleton<cLocale>.Instance.GetString("KEY_REQUEST_TO_JOIN_ALLIANCE");
			messageRef.allianceReqMessageLbl.text = actualMessage;
			messageRef.allianceReqUsernameLbl.text = sender;
			messageRef.allianceReqPlayerLevelLbl.text = message.Level;
			messageRef.allianceReqPlayerFightsWonLbl.text = message.FightsWon;
			messageRef.allianceReqPlayerDefScoreLbl.text = message.DefenseScore;
			messageRef.allianceReqPlayerArmySizeLbl.text = message.ArmySize;
			messageRef.allianceReqPlayerHPLbl.text = message.HonorPoints.ToString();
			messageRef.allianceReqPlayerBountiesLbl.text = message.BountyKills;
		}
		else {
			messageRef.receivedFromNameLbl.text = sender;
			messageRef.receivedSubjectContentLbl.text = subject;
			messageRef.receivedMessageContentLbl.text = actualMessage;
			// Special type = 14, hide ignore button
			if( message.Type == "14" ) {
				// With the ignore button hidden, the reply button moves to x = 0 and keeps its y.
				NGUITools.SetActive(messageRef.receivedIgnoreBtnGo, false );
				messageRef.receivedReplyBtnGo.transform.localPosition = new Vector2( 0f, messageRef.receivedReplyBtnGo.transform.localPosition.y );
			}
		}
		// disable buttons if alliance join request cell already acted on
		if( message.IsViewed == 1 ) {
			// This runs for any Type whenever IsViewed is 1. Both join-request buttons are tinted
			// with their disabled colour, and their button components are switched off so they no
			// longer respond.
			messageRef.allianceReqRejectBtn.gameObject.GetComponent<UISprite>().color = messageRef.allianceReqRejectBtn.disabledColor;
			messageRef.allianceReqAcceptBtn.gameObject.GetComponent<UISprite>().color = messageRef.allianceReqAcceptBtn.disabledColor;
			messageRef.allianceReqAcceptBtnLbl.color = messageRef.allianceReqAcceptBtn.disabledColor;
			messageRef.allianceReqRejectBtnLbl.color = messageRef.allianceReqAcceptBtn.disabledColor;			
			messageRef.allianceReqAcceptBtn.enabled = false;
			messageRef.allianceReqRejectBtn.enabled = false;
		}
	}

	// Loads new pm cell with optional parameters, for response or incomplete pm text
	public void DisplayNewMessage( bool reply = false, string to = "", string subject = "", 
								   string message = "" ) {
		messageRef.newToNameLbl.text = to;
		// Change char limit for to and subject depending on their type
		var newToNameInput = messageRef.newToNameLbl.GetComponent<UIInput>();
		newToNameInput.characterLimit = Singleton<cData>.Instance.GameData.MaximumUsernameLength;
		
		// The prefix is added only when replying and the subject doesn't already start with it, so
		// replying to "Hi" twice gives "Re: Hi", not "Re: Re: Hi".
		if( reply && !subject.StartsWith(REPLY_PREFIX_STRING) )
			messageRef.newSubjectContentLbl.text = REPLY_PREFIX_STRING+subject;
		else
			messageRef.newSubjectContentLbl.text = subject;
		var newSubjectContentInput = messageRef.newSubjectContentLbl.GetComponent<UIInput>();
		// The subject limit leaves room for the reply prefix: with PrivateSubMaxLength 40, the
		// field accepts 36 characters.
		newSubjectContentInput.characterLimit = Singleton<cData>.Instance.GameData.PrivateSubMaxLength-REPLY_PREFIX_STRING.Length;
		
		var newContentInput = messageRef.newMessageContentLbl.GetComponent<UIInput>();
		newContentInput.characterLimit = Singleton<cData>.Instance.GameData.PrivateMessageMaxLength;
		newContentInput.defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_MESSAGE");
		// An empty message clears any text left over from an earlier compose.
		if( message.Length > 0 )
			messageRef.newMessageContentLbl.text = message;
		else
			messageRef.newMessageContentLbl.text = string.Empty;
		// Brings the counter in line with the text that was just set.
		UpdateCharCount();
	}
	
	// Depicts new pm character count
	public void UpdateCharCount() {
		// Counts the characters in the label text; for example, 120 characters with
		// PrivateMessageMaxLength 500 shows "120/500".
		var count = messageRef.newMessageContentLbl.text.Length;
		messageRef.newJalvonorCharCountLbl.text = count.ToString()+"/"+Singleton<cData>.Instance.GameData.PrivateMessageMaxLength;
	}

	// Closes the Social Message screen
	public void Close() {
		// Both the reference and its GameObject are checked, so Close does nothing when the dialog
		// is already closed or its object is gone.
		if ( messageRef != null && messageRef.gameObject != null ) {
			Destroy(messageRef.gameObject);
			messageRef = null;
		}
	}
}
