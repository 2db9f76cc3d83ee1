/*
 * Forwards the send and close actions of the message form to cSendAllianceMessage.
 */
using UnityEngine;

public class eSendAllianceMessage : MonoBehaviour {
	public void Send(){
		Singleton<cSendAllianceMessage>.Instance.Send();
	}
	public void Close(){
		Singleton<cSendAllianceMessage>.Instance.Close();
	}
}
