using System.Collections.Generic;
using System;

using UnityEngine;

public class cInboxServer : Singleton<cInboxServer> {

	private const string CLEAR_MESSAGES_URL_STRING = "pm/clear/";
	private const string SEND_MESSAGE_URL_STRING = "pm/send_pm";
	private const string ACCEPT_ALLIANCE_JOIN_REQUEST_URL_STRING = "guild_requests/accept";
	private const string REJECT_ALLIANCE_JOIN_REQUEST_URL_STRING = "guild_requests/reject";

	protected cInboxServer () {}

	// Allows the player to clear any private messages they no longer need
	public void ClearMessages( string latestMessageId ) {
		// Builds a GET path of the form "pm/clear/<uid>/<latestMessageId>"; the uid segment is placed
		// before the message id, so swapping them changes the request.
		var postString = CLEAR_MESSAGES_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + latestMessageId;
		// No loading screen is shown for this request, so neither callback has to hide one.
		Singleton<cServer>.Instance.SendGetRequest( postString, ClearMessagesComplete, ClearMessagesFailed, kServer.REQUEST_TYPE.None, false );
	}
	
	// Response to the ClearMessages server request
	public void ClearMessagesComplete ( Dictionary<string, object> responseDict  ) {
	}
	
	// Callback if the ClearMessages server request failed
	public void ClearMessagesFailed() {
		// The dialog title is a fixed English string and only the body text is localized.
		Singleton<cCommonDialog>.Instance.Show( Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the Inbox?", cCommonDialog.dialogButtonType.Ok, null );
	}

	// Sends a private message from the player to another someone
	public void SendMessage( string username, string subject, string message ) {
		// Call the Loading Screen
		Singleton<SNSLoader>.Instance.Show(false);
		
		// Add args into a dict
		var parameters = new Dictionary<string, string>();
		// The keys "message", "subject", "uid" and "uname" are the POST field names sent to the
		// server, so renaming them changes the request.
		parameters.Add( "message", message );
		parameters.Add( "subject", subject );
		parameters.Add( "uid", Singleton<cData>.Instance.GameData.UniqueId );
		parameters.Add( "uname", username );
		
		// Send message
		var postString = SEND_MESSAGE_URL_STRING;
		// The loading screen shown above stays up until one of the two callbacks runs.
		Singleton<cServer>.Instance.SendPostRequest ( postString, parameters, SendMessageSuccessCallback, SendMessageFailureCallback, kServer.REQUEST_TYPE.None, false );
	}
	
	// Response to the SendMessage server request
	public void SendMessageSuccessCallback ( Dictionary<string, object> responseDict ) {
		// Close Loading Screen
		Singleton<SNSLoader>.Instance.Hide();
		// Check for possible server error codes
		var responseCode = GenericHelper.GetString("i8", responseDict);
		// Only the code "5005" in "i8" counts as success; any other code hides the loader and does
		// nothing more, with no dialog.
		if ( responseCode.Equals("5005") ) { // Success
			Singleton<cInbox>.Instance.MessageSent( responseDict );
		}
	}

	// Callback if the SendMessage server request failed
	public void SendMessageFailureCallback() {
		// This failure path, unlike the alliance failure callbacks, never calls Hide, so the
		// loading screen shown in SendMessage is left up.
		Singleton<cCommonDialog>.Instance.Show( Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the Inbox?", cCommonDialog.dialogButtonType.Ok, null );
	}

	// Sends an accept alliance request message to the server
	public void AcceptAllianceRequest( string username, string messageId ) {
		// Call the Loading Screen
		Singleton<SNSLoader>.Instance.Show(false);
		// Need to fetch transId of given messageId
		var transaction = new mTransaction();
		// The transaction built here is the source of "tran_id"; the success callback later uses
		// the "i55" id to look it up again to recover the message id.
		transaction = transaction.PrepareMessageTransaction(messageId);
		
		// Add args into a dict
		var parameters = new Dictionary<string, string>();
		parameters.Add( "requester_name", username );
		parameters.Add( "uid", Singleton<cData>.Instance.GameData.UniqueId );
		// The transaction id is sent as text, formatted by ToString.
		parameters.Add( "tran_id", transaction.TransactionID.ToString() );
		
		// Send message
		var postString = ACCEPT_ALLIANCE_JOIN_REQUEST_URL_STRING;
		Singleton<cServer>.Instance.SendPostRequest ( postString, parameters, AcceptAllianceRequestSuccessCallback, AcceptAllianceRequestFailureCallback, kServer.REQUEST_TYPE.None, false );
	}
	
	// Response to the Accept Alliance Request server request
	public void AcceptAllianceRequestSuccessCallback ( Dictionary<string, object> responseDict) {
		// Close Loading Screen
		Singleton<SNSLoader>.Instance.Hide();
		// Check for possible server error codes
		var responseCode = GenericHelper.GetString("i8", responseDict);
		// As with sending, a code other than "5005" is dropped without telling the player.
		if ( responseCode.Equals("5005") ) { // Success
			// Grab the message object linked to transId
			mTransaction transaction = new mTransaction();
			// "i55" is the id under which the transaction is stored in GameData.TransactionDict;
			// the cast below assumes the entry exists and is an mTransaction.
			var transId = GenericHelper.GetInt("i55", responseDict);
			// The object created just above is replaced by this lookup, so only the looked-up
			// entry's MessageId reaches cInbox.
			transaction = (mTransaction) GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, transId);
			
			// Request accepted in cInbox, passing our message id to it
			Singleton<cInbox>.Instance.RequestAccepted(responseDict, transaction.MessageId);
		}
	}
	
	// Callback if the Accept Alliance Request server request failed
	public void AcceptAllianceRequestFailureCallback() {
		// Close Loading Screen
		Singleton<SNSLoader>.Instance.Hide();
		// Error Dialogue
		Singleton<cCommonDialog>.Instance.Show( Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the Inbox?", cCommonDialog.dialogButtonType.Ok, null );
	}
	
	// Sends a reject alliance request message to the server
	public void RejectAllianceRequest( string username, string messageId ) {
		// Call the Loading Screen
		Singleton<SNSLoader>.Instance.Show(false);
		
		// Need to fetch transId of given messageId
		var transaction = new mTransaction();
		// This follows the same transaction preparation as AcceptAllianceRequest; both send the
		// same three fields to different endpoints.
		transaction = transaction.PrepareMessageTransaction(messageId);
		
		// Add args into a dict
		var parameters = new Dictionary<string, string>();
		parameters.Add( "requester_name", username );
		parameters.Add( "uid", Singleton<cData>.Instance.GameData.UniqueId );
		parameters.Add( "tran_id", transaction.TransactionID.ToString() );
		
		// Send message
		var postString = REJECT_ALLIANCE_JOIN_REQUEST_URL_STRING;
		Singleton<cServer>.Instance.SendPostRequest ( postString, parameters, RejectAllianceRequestSuccessCallback, RejectAllianceRequestFailureCallback, kServer.REQUEST_TYPE.None, false );
	}

	// Response to the Reject Alliance Request server request
	public void RejectAllianceRequestSuccessCallback ( Dictionary<string, object> responseDict) {
		// Close Loading Screen
		Singleton<SNSLoader>.Instance.Hide();
		// Check for possible server error codes
		var responseCode = GenericHelper.GetString("i8", responseDict);
		if ( responseCode.Equals("5005") ) { // Success
			// Grab the message object linked to transId
			mTransaction transaction = new mTransaction();
			var transId = GenericHelper.GetInt("i55", responseDict);
			// A missing or non-mTransaction entry for this id makes the cast or the MessageId read
			// below fail.
			transaction = (mTransaction) GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, transId);
			
			// Request rejected in cInbox, passing our message id to it
			Singleton<cInbox>.Instance.RequestRejected(responseDict, transaction.MessageId);
		}
	}
	
	// Callback if the Reject Alliance Request server request failed
	public void RejectAllianceRequestFailureCallback() {
		// Close Loading Screen
		Singleton<SNSLoader>.Instance.Hide();
		// Error Dialogue
		Singleton<cCommonDialog>.Instance.Show( Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the Inbox?", cCommonDialog.dialogButtonType.Ok, null );
	}

}
