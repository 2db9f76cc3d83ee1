using UnityEngine;

/// <summary>
/// Form for a message to the whole alliance; it closes once the message has been sent.
/// </summary>
public class cSendAllianceMessage : Singleton<cSendAllianceMessage>
{
	AllianceMessageTypes.MessageType messageType;
	rSendAllianceMessage refs;

	protected cSendAllianceMessage() { }

	/// <summary>
	/// to is shown as the receiver (the alliance name); a null subject leaves the subject empty.
	/// </summary>
	public void Open(AllianceMessageTypes.MessageType type, string to, string subject)
	{
		messageType = type;
		refs = Singleton<cAllianceManager>.Instance.refs.sendAllianceRequestRef;
		NGUITools.SetActive(refs.gameObject, true);

		Singleton<cLocale>.Instance.SetLabelString("KEY_TO", refs.toTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SUBJECT", refs.subjectTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SEND", refs.sendBtnLbl);

		refs.to.value = to;
		refs.subject.value = (subject != null) ? subject : string.Empty;
		refs.body.value = string.Empty;
	}

	/// <summary>
	/// An empty message is not sent.
	/// </summary>
	public void Send()
	{
		string body = refs.body.value;
		if (string.IsNullOrEmpty(body.Trim()))
		{
			return;
		}
		Singleton<cAllianceMessageServer>.Instance.SendMessage(messageType, body, refs.subject.value, Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId, Close);
	}

	public void Close()
	{
		if (refs != null)
		{
			NGUITools.SetActive(refs.gameObject, false);
		}
	}
}
