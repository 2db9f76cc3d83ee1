/*
 * Sends the player's alliance requests to the game server through cServer and turns each response
 * into dialogs and updates on cMyAllianceUpdated. Each completion handler checks response flags in
 * a fixed order and stops at the first match, so earlier checks take priority, and the final
 * branch is the success path. Promote, demote and appoint share ChangePlayerRankComplete, which
 * runs whichever success method the starting call stored in callBackDelegate, while
 * allianceMemberName carries the target's name into the messages. Because these fields are shared,
 * a second request started before the first is answered replaces both.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class cMyAllianceServerUpdated : Singleton<cMyAllianceServerUpdated>
{
	/// <summary>
	/// These are relative request paths; GetAllianceInfo appends the player's unique id and the
	/// alliance id to the get path.
	/// </summary>
	private const string GET_ALLIANCE_INFO_URL_STRING = "guild_info/get_guild/";
	private const string KICK_PLAYER_STRING = "guild_manage/kick";
	private const string PROMOTE_OR_DEMOTE_MEMBER_STRING = "guild_manage/promote_vp";
	private const string SEND_SUPPLIES_URL_STRING = "guild_supplies/send_supply";
	private const string LEAVE_URL = "guild_manage/leave";
	private const string APPOINT_LEADER = "guild_manage/appoint";

	/// <summary>
	/// Holds the success method chosen by PromotePlayer, DemotePlayer or AppointLeader;
	/// ChangePlayerRankComplete runs it once the response shows success.
	/// </summary>
	private ServerCallCompleteCallBack callBackDelegate;
	/// <summary>
	/// Holds the name of the member the current request targets, for use in the messages; it is
	/// cleared once a success message is built.
	/// </summary>
	private string allianceMemberName;

	protected cMyAllianceServerUpdated()
	{
	}

	public void GetAllianceInfo(string allianceId)
	{
		// Example: unique id "u1" and alliance "42" give "guild_info/get_guild/u1/42", which is
		// sent as a GET request.
		string gameServerUrl = GET_ALLIANCE_INFO_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + allianceId;		
		Singleton<cServer>.Instance.SendGetRequest(gameServerUrl,MyAllianceInfoComplete,MyAllianceInfoFailed,kServer.REQUEST_TYPE.None,false);
	}
	
	/// <summary>
	/// My alliance info complete.
	/// </summary>
	/// <param name="responsedict">Responsedict.</param>
	public void MyAllianceInfoComplete(Dictionary<string,object> responseDict)
	{
		// The null check lets a response without a usable "i530" value fall through to the normal
		// path.
		string error_code = GenericHelper.GetString("i530",responseDict);

		// New Error code added for disbanded or player kicked
		if (error_code != null && error_code.Equals("5002"))
		{
			Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
			
			string title = Singleton<cLocale>.Instance.GetString("KEY_ALLIANCE_DISBANDED");
			
			Dictionary<string, string> format = new Dictionary<string,string>();
			// The message names the alliance from the player's stored alliance data rather than
			// from the response.
			format.Add("FMT_NAME", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName);
			string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_ALLIANCE_DISBANDED_DESC",format);

			// On Ok, cAllianceManager handles the disbanded-or-kicked state; the loader is hidden
			// and the response is not passed on.
			Singleton<cCommonDialog>.Instance.ShowText(title, text, cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceManager>.Instance.AllianceDisbandedOrPlayerKicked);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}
		else
			Singleton<cMyAllianceUpdated>.Instance.MyAllianceInfoComplete(responseDict);

		Singleton<SNSLoader>.Instance.Hide();
	}
	
	/// <summary>
	/// My alliance info failed.
	/// </summary>
	public void MyAllianceInfoFailed()
	{}

	public void KickPlayer(string playerName)
	{
		// Shows the loader, which KickPlayerComplete hides before any check.
		Singleton<SNSLoader>.Instance.Show(false);
		string url = KICK_PLAYER_STRING;
		Dictionary<string, string> parameterDict = new Dictionary<string, string>();
		parameterDict.Add("member_name", playerName);
		parameterDict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		Singleton<cServer>.Instance.SendPostRequest(url, parameterDict, KickPlayerComplete, KickPlayerError, kServer.REQUEST_TYPE.None,false);
	}
	
	private void KickPlayerComplete(Dictionary<string,object> resDict)
	{
		Singleton<SNSLoader>.Instance.Hide();

		// Checks run in this order, and the first true flag shows its dialog and ends the handler;
		// for example, a response with both "i512" and "i580" true shows only the server-busy
		// dialog.
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i512",resDict) == true)
		{//server_busy 
			Singleton<cCommonDialog>.Instance.Show("KEY_SERVER_BUSY","KEY_SERVER_BUSY_LONG",cCommonDialog.dialogButtonType.Ok,null);
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i580",resDict) == true)
		{//war in progress cannot perform operation
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_ACTION_DISALLOWED_DURING_WAR",cCommonDialog.dialogButtonType.Ok,null);
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i503",resDict) == true)
		{//player_not_allowed_in_guild
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_NOT_AUTHORISED",cCommonDialog.dialogButtonType.Ok,null);
			return;
		}
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i525",resDict) == true)// KEY_YOU_NOT_MEMBER_ANY_ALLIANCE
		{
			// Clears the manager's notification flag before showing the dialog, whose Ok runs
			// cAllianceUtills.AllianceDisbandedOrPlayerKicked.
			Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_YOU_NOT_MEMBER_ANY_ALLIANCE",cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceUtills>.Instance.AllianceDisbandedOrPlayerKicked);
			return;	
		}
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i499",resDict) == true)
		{//id_member_not_found
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_MEMBER_NOT_IN_ALLIANCE",cCommonDialog.dialogButtonType.Ok,null);
			return;
		}
		
		// Reaching here means none of the checked flags was true; cMyAllianceUpdated.KickComplete
		// runs only after Ok is pressed.
		Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS","KEY_KICK_DONE",cCommonDialog.dialogButtonType.Ok,(Singleton<cMyAllianceUpdated>.Instance.KickComplete));
	}
	
	private void KickPlayerError()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_ERROR","KEY_SORRY",cCommonDialog.dialogButtonType.Ok,null);
	}

	public void PromotePlayer(string playerName)
	{
		// The name and callback must be stored before the request, because
		// ChangePlayerRankComplete reads them when the answer arrives.
		allianceMemberName = playerName;
		callBackDelegate = PromotePlayerComplete;
		// The promote value is the only difference from DemotePlayer's request.
		ChangePlayerRank(playerName, "5002");
	}

	public void DemotePlayer(string playerName)
	{
		allianceMemberName = playerName;
		callBackDelegate = DemotePlayerComplete;
		ChangePlayerRank(playerName, "5003");
	}

	public void AppointLeader(string playerName)
	{
		Singleton<SNSLoader>.Instance.Show(false);
		allianceMemberName = playerName;
		callBackDelegate = AppointLeaderComplete;
		string url = APPOINT_LEADER;
		Dictionary<string, string> parameterDict = new Dictionary<string, string>();
		parameterDict.Add("member_name", playerName);
		parameterDict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		// Uses the appoint path but the rank-change handlers, so its response goes through the
		// same flag checks as promote and demote.
		Singleton<cServer>.Instance.SendPostRequest (url, parameterDict, ChangePlayerRankComplete, ChangePlayerRankError, kServer.REQUEST_TYPE.None,false);
	}

	private void AppointLeaderComplete()
	{
		// The name is formatted into the message before the field is cleared.
		Dictionary<string, string> format = CreateFormatDictionaryForIdentifier("FMT_NAME", allianceMemberName);
		string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_FMT_NAME_HAS_BEEN_APPOINTED", format);
		string title = Singleton<cLocale>.Instance.GetString("KEY_APPIIONTED_LEADER");
		allianceMemberName = null;
		// The local player's rank is set to 3 as soon as success is known, before the dialog's Ok
		// is pressed.
		Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank = 3;

		Singleton<cCommonDialog>.Instance.ShowText(title,text,cCommonDialog.dialogButtonType.Ok, Singleton<cMyAllianceUpdated>.Instance.AppointLeaderComplete);
	}

	private void PromotePlayerComplete()
	{
		Dictionary<string, string> format = CreateFormatDictionaryForIdentifier("FMT_NAME", allianceMemberName);
		string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_FMT_NAME_HAS_BEEN_PROMOTED", format);
		string title = Singleton<cLocale>.Instance.GetString("KEY_PROMOTED");
		allianceMemberName = null;
		
		Singleton<cCommonDialog>.Instance.ShowText(title,text,cCommonDialog.dialogButtonType.Ok, Singleton<cMyAllianceUpdated>.Instance.PromoteOrDemoteComplete);
	}
	
	private void DemotePlayerComplete()
	{
		Dictionary<string, string> format = CreateFormatDictionaryForIdentifier("FMT_NAME", allianceMemberName);
		string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_FMT_NAME_HAS_BEEN_DEMOTED", format);
		string title = Singleton<cLocale>.Instance.GetString("KEY_DEMOTED");
		allianceMemberName = null;
		
		Singleton<cCommonDialog>.Instance.ShowText(title,text,cCommonDialog.dialogButtonType.Ok, Singleton<cMyAllianceUpdated>.Instance.PromoteOrDemoteComplete);
	}

	private void ChangePlayerRank(string playerName, string promoteFlag)
	{
		Singleton<SNSLoader>.Instance.Show(false);
		string url = PROMOTE_OR_DEMOTE_MEMBER_STRING;
		Dictionary<string, string> parameterDict = new Dictionary<string, string>();
		parameterDict.Add("member_name", playerName);
		parameterDict.Add("promote", promoteFlag);
		parameterDict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		Singleton<cServer>.Instance.SendPostRequest (url, parameterDict, ChangePlayerRankComplete, ChangePlayerRankError, kServer.REQUEST_TYPE.None,false);
	}

	private void ChangePlayerRankComplete(Dictionary<string,object> resDict)
	{
		// The loader is hidden before any check, so the silent "i528" return still removes it.
		Singleton<SNSLoader>.Instance.Hide();
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i512",resDict) == true)
		{//server_busy 
			Singleton<cCommonDialog>.Instance.Show("KEY_SERVER_BUSY","KEY_SERVER_BUSY_LONG",cCommonDialog.dialogButtonType.Ok,null);
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i528",resDict) == true)
		{//player_hq_low then return silently
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i525",resDict) == true)// KEY_YOU_NOT_MEMBER_ANY_ALLIANCE
		{
			Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_YOU_NOT_MEMBER_ANY_ALLIANCE",cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceUtills>.Instance.AllianceDisbandedOrPlayerKicked);
			return;	
		}
		// The message names the war chief through a nested localized string passed as FMT_NAME.
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i533",resDict) == true)
		{//change_vp_chief_pos
			string title = Singleton<cLocale>.Instance.GetString("KEY_ERROR");
			Dictionary<string, string> format = new Dictionary<string, string>();
			format.Add("FMT_NAME", Singleton<cLocale>.Instance.GetString("KEY_WARCHIEF"));
			string message = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_VP_FULL", format);

			Singleton<cCommonDialog>.Instance.ShowText(title, message, cCommonDialog.dialogButtonType.Ok, null);

			return;
		}
		
		// IsFalse and IsTrue on "i497" split the remaining cases: false reports a missing
		// alliance, true runs the stored success method, and a response for which neither holds
		// ends with no dialog.
		if(Singleton<cAllianceUtills>.Instance.IsFalse("i497",resDict))
		{//Guild not found.
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_ALLIANCE_DOES_NOT_EXIST",cCommonDialog.dialogButtonType.Ok,null);
			return ;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i499",resDict) == true)
		{//id_member_not_found
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_MEMBER_NOT_IN_ALLIANCE",cCommonDialog.dialogButtonType.Ok,null);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}
		
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i497",resDict) == true)
		{//error 0
			// Runs PromotePlayerComplete, DemotePlayerComplete or AppointLeaderComplete, whichever
			// was stored last.
			callBackDelegate.Invoke();
		}
	}
		
	/// <summary>
	/// Also handles AppointLeader failures.
	/// </summary>
	private void ChangePlayerRankError()
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cCommonDialog>.Instance.Show("KEY_ERROR","KEY_SORRY",cCommonDialog.dialogButtonType.Ok,null);
	}

	public void SendSuppliesToPlayer(string playerName)
	{
		Singleton<SNSLoader>.Instance.Show(false);
		string url = SEND_SUPPLIES_URL_STRING;
		Dictionary<string, string> parameterDict = new Dictionary<string, string>();
		parameterDict.Add("player_name", playerName);
		parameterDict.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		Singleton<cServer>.Instance.SendPostRequest(url, parameterDict,SendSuppliesComplete, SendSuppliesError, kServer.REQUEST_TYPE.None, false);
		// Stored after the request is sent; the completion handler uses it in both the refusal and
		// the success messages.
		allianceMemberName = playerName;
	}
	
	private void SendSuppliesComplete(Dictionary<string,object> resDict)
	{
		Singleton<SNSLoader>.Instance.Hide();
		// checkFalse is false in every call here, so each condition fires when its flag is true.
		if(ShouldShowDialogForCondition("i512", "KEY_SERVER_BUSY", "KEY_SERVER_BUSY_LONG", resDict, false, false))
		{
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i525",resDict) == true)
		{//you_not_member_any_gui 
			Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_YOU_NOT_MEMBER_ANY_ALLIANCE",cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceUtills>.Instance.AllianceDisbandedOrPlayerKicked);
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i499",resDict) == true)
		{//id_player_not_member
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_MEMBER_NOT_IN_ALLIANCE",cCommonDialog.dialogButtonType.Ok,null);
			return;
		}
			
		if(ShouldShowDialogForCondition("i544", "KEY_ERROR", "KEY_NO_MORE_SUPPLIES_LEFT", resDict, false, false))
		{
			return;
		}

		// The refusal text is built before the check because the helper needs the finished string.
		string title = Singleton<cLocale>.Instance.GetString("KEY_SUPPLY");
		Dictionary<string, string> format = new Dictionary<string, string>();
		format.Add("FMT_NAME", allianceMemberName);
		string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CANNOT_SEND_SUPPLIES_TO_NAME", format);

		// These are resolved strings rather than locale keys, so customDialog is true and sends
		// them through ShowText.
		if(ShouldShowDialogForCondition("i545", title, text, resDict, false, true))
		{
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}

		// The field is cleared here, but the format dictionary already holds the name, so the
		// success message below still shows it.
		allianceMemberName = null;

		// Only a response with a user dictionary under "i4" counts as success: it refreshes the
		// player's data, shows the message, updates the supplies count if the my-alliance screen
		// is open, and plays the gift sound. Without that dictionary, nothing is shown.
		Dictionary<string,object> user = GenericHelper.GetDictionary("i4",resDict);

		if(user != null)
		{
			Singleton<cData>.Instance.UpdateUserData(user, true);

			title = Singleton<cLocale>.Instance.GetString("KEY_SUCCESS");
			text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_SENT_SUPPLY_SUCCESSFULLY_TO_NAME",format);

			Singleton<cCommonDialog>.Instance.ShowText(title,text,cCommonDialog.dialogButtonType.Ok,null);
			if( Singleton<cMyAllianceUpdated>.Instance.isOpen )
			{
				Singleton<cMyAllianceUpdated>.Instance.UpdateSuppliesCount();
			}

			Singleton<cAudioUtilities>.Instance.PlaySfxGiftSent();
		}
	}

	private void SendSuppliesError()
	{}

	/// <summary>
	/// Returns true when it showed a dialog, and callers return on true. checkFalse chooses IsFalse
	/// instead of IsTrue for the test, and customDialog chooses ShowText for resolved strings
	/// instead of Show for locale keys. Both dialog paths hide the loader.
	/// </summary>
	private bool ShouldShowDialogForCondition(string keyCondition, string dialogTitle, string dialogText, Dictionary<string, object> resDict, bool checkFalse = false, bool customDialog = false)
	{
		if(!checkFalse)
		{
			if(Singleton<cAllianceUtills>.Instance.IsTrue(keyCondition, resDict))
			{
				if(!customDialog)
				{
					ShowDialog(dialogTitle, dialogText);
				}
				else
				{
					ShowCustomDialog(dialogTitle, dialogText);
				}

				return true;
			}
		}
		else
		{
			if(Singleton<cAllianceUtills>.Instance.IsFalse(keyCondition, resDict))
			{
				if(!customDialog)
				{
					ShowDialog(dialogTitle, dialogText);
				}
				else
				{
					ShowCustomDialog(dialogTitle, dialogText);
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Builds a one-entry placeholder map, for example ("FMT_NAME", "member1").
	/// </summary>
	private Dictionary<string, string> CreateFormatDictionaryForIdentifier(string identifier, string toReplaceIdentifier)
	{
		Dictionary<string, string> format = new Dictionary<string, string>();
		format.Add(identifier, toReplaceIdentifier);
		return format;
	}

	/// <summary>
	/// Hides the loader, then shows a dialog whose title and text are locale keys.
	/// </summary>
	private void ShowDialog( string title, string text)
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cCommonDialog>.Instance.Show(title,text,cCommonDialog.dialogButtonType.Ok,null);
	}
	
	private void ShowCustomDialog( string title, string text)
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cCommonDialog>.Instance.ShowText(title,text,cCommonDialog.dialogButtonType.Ok,null);
	}

	/// <summary>
	/// Used to Leave Alliance
	/// </summary>
	public void LeaveAlliance()
	{
		Singleton<SNSLoader>.Instance.Show(false);
		string url  = LEAVE_URL;
		
		Dictionary<string , string > parameterDict = new Dictionary<string , string>();
		// The request carries only the player's unique id.
		parameterDict.Add("uid",Singleton<cData>.Instance.GameData.UniqueId);
		
		Singleton<cServer>.Instance.SendPostRequest(url,parameterDict,LeaveAllianceComplete,LeaveAllianceFailed, kServer.REQUEST_TYPE.None, false);
	}

	/// <summary>
	/// Leave alliance complete.
	/// </summary>
	/// <param name="responseDict">Response dict.</param>
	private void LeaveAllianceComplete(Dictionary< string , object > responseDict)
	{
		// Unlike the other handlers, this one hides the loader inside each branch after its dialog
		// rather than at the start.
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i512", responseDict))
		{// server_busy break
			Singleton<cCommonDialog>.Instance.Show("KEY_SERVER_BUSY", "KEY_SERVER_BUSY_LONG", cCommonDialog.dialogButtonType.Ok,null);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}
		
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i503", responseDict))
		{// player_not_allowed_in_guild break
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_NOT_AUTHORISED", cCommonDialog.dialogButtonType.Ok,null);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i525", responseDict))
		{// you_not_member_any_gui break
			Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_YOU_NOT_MEMBER_ANY_ALLIANCE", cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceUtills>.Instance.AllianceDisbandedOrPlayerKicked);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}
		
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i580", responseDict))
		{//war in progress cannot perform operation
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY","KEY_ACTION_DISALLOWED_DURING_WAR",cCommonDialog.dialogButtonType.Ok,null);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}
		
		// This is checked after the war check, so during a war a leader sees the war message
		// rather than the appoint-a-leader one.
		if(Singleton<cAllianceUtills>.Instance.IsTrue("i526", responseDict))
		{// error_leader_cant_leave break
			Singleton<cCommonDialog>.Instance.Show("KEY_LEAVE_ALLIANCE", "KEY_APPOINT_LEADER_TO_LEAVE", cCommonDialog.dialogButtonType.Ok,null);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsFalse("i497", responseDict))
		{// guild_not_exist break
			Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_NO_GUILD_FOUND", cCommonDialog.dialogButtonType.Ok,null);
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}

		if(Singleton<cAllianceUtills>.Instance.IsTrue("i497", responseDict))
		{// guild_exist break
			// On the success path, cMyAllianceUpdated.LeaveAllianceSuccess takes over the leave.
			Singleton<cMyAllianceUpdated>.Instance.LeaveAllianceSuccess();
			Singleton<SNSLoader>.Instance.Hide();
			return;
		}
	}
	
	/// <summary>
	/// Leave alliance failed.
	/// </summary>
	private void LeaveAllianceFailed()
	{
		// A failed request shows a generic error and hides the loader that LeaveAlliance showed.
		Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_ERROR", cCommonDialog.dialogButtonType.Ok,null);
		Singleton<SNSLoader>.Instance.Hide();
	}

	/// <summary>
	/// Has no parameters because the success methods read allianceMemberName instead of taking
	/// arguments.
	/// </summary>
	delegate void ServerCallCompleteCallBack();
}
