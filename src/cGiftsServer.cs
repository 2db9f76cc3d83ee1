/*
 * Wraps the three gift-shop server calls: sending a gift, sending a supply and opening a package.
 * Each request shows the loader. Its success callback hides the loader and passes the response to
 * cGifts only when the status under i8 equals "5005"; OpenPackageComplete first screens alliance,
 * limit and expiry fields. Failure callbacks hide the loader and show a shared error dialog.
 * giftSentFromWorldChat is set through GiftSentFromWorldChatCallBack, read by the next SendGift to
 * change its URL, and reset when that request completes or fails.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class cGiftsServer : Singleton<cGiftsServer>
{
	private const string SENDGIFT_URL_STRING = "guild_supplies/send_gift/";
	private const string SENDSUPPLY_URL_STRING = "guild_supplies/send_supply/";
	private const string OPENPACKAGE_URL_STRING = "guild_supplies/open_package/";
	/// <summary>
	/// Set before a send from world chat and consumed by the following SendGift; it stays true
	/// until a send-gift response or failure arrives.
	/// </summary>
	public bool giftSentFromWorldChat;
	
	protected cGiftsServer () 
	{ 
		giftSentFromWorldChat = false;
	} 

	public void GiftSentFromWorldChatCallBack()
	{
		giftSentFromWorldChat = true;
	}   

	public void SendGift(string username)
	{
		int chatIntegration = 0;
		string toggleSuccessfulStatus = "5003";

		if(giftSentFromWorldChat)
		{
			chatIntegration = 1;
			toggleSuccessfulStatus = "5002";
		}
		
		Singleton<SNSLoader>.Instance.Show (false);

		// Example: a normal send posts to guild_supplies/send_gift/0/5003, and a world-chat send
		// posts to guild_supplies/send_gift/1/5002.
		string url = SENDGIFT_URL_STRING + chatIntegration.ToString() + "/" + toggleSuccessfulStatus;
		Dictionary<string, string> unEncryptedData = new Dictionary<string, string>();
		unEncryptedData.Add ("player_name", username);
		unEncryptedData.Add ("uid",Singleton<cData>.Instance.GameData.UniqueId);

		
		Singleton<cServer>.Instance.SendPostRequest(url, unEncryptedData, this.SendGiftComplete, SendGiftFailed,kServer.REQUEST_TYPE.None,false);
	}   

	public void SendGiftComplete(Dictionary<string, object> responseDict)
	{
		// Cleared before the status check, so the flag never carries over to the next send,
		// whatever the response was.
		giftSentFromWorldChat = false;

		Singleton<SNSLoader>.Instance.Hide ();
		
		string status = GenericHelper.GetString("i8", responseDict);
		if (status.Equals("5005"))
		{
			Singleton<cGifts>.Instance.SendGiftComplete(responseDict);
		} 
	}
	
	public void SendGiftFailed()
	{
		giftSentFromWorldChat = false;
		Singleton<SNSLoader>.Instance.Hide ();
		Singleton<cCommonDialog>.Instance.Show (Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the gift shop?", cCommonDialog.dialogButtonType.Ok, null);
	}
	
	public void SendSupply(string username)
	{
		Singleton<SNSLoader>.Instance.Show (false);
		
		string url = SENDSUPPLY_URL_STRING;

		Dictionary<string, string> unEncryptedData = new Dictionary<string, string>();
		unEncryptedData.Add ("player_name", username);
		unEncryptedData.Add ("uid", Singleton<cData>.Instance.GameData.UniqueId);

		
		Singleton<cServer>.Instance.SendPostRequest(url, unEncryptedData, this.SendSupplyComplete, SendSupplyFailed,kServer.REQUEST_TYPE.None,false);		
	}  

	public void SendSupplyComplete(Dictionary<string, object> responseDict)
	{		
		Singleton<SNSLoader>.Instance.Hide ();
		
		string status = GenericHelper.GetString("i8", responseDict);
		if (status.Equals("5005"))
		{
			Singleton<cGifts>.Instance.SendSupplyComplete(responseDict); 
		} 
	}
	
	public void SendSupplyFailed()
	{
		Singleton<SNSLoader>.Instance.Hide ();
		Singleton<cCommonDialog>.Instance.Show (Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the gift shop?", cCommonDialog.dialogButtonType.Ok, null);
	}
	
	public void OpenPackage(string supplyId)
	{
		Singleton<SNSLoader>.Instance.Show (false);
		
		// Here the player's UniqueId and the package id are path segments sent with a GET, rather
		// than posted fields.
		string url = OPENPACKAGE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + supplyId;

		Singleton<cServer>.Instance.SendGetRequest(url, this.OpenPackageComplete, OpenPackageFailed,kServer.REQUEST_TYPE.None,false);
		
	}
	
	
	public void OpenPackageComplete(Dictionary<string, object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide ();

		// These three fields are checked before i8, and each stops the flow with its own dialog,
		// so cGifts never removes the package in those cases.
		string allianceState = GenericHelper.GetString("i525", responseDict);
		if (allianceState != null && allianceState.Equals("5002"))
		{
			Singleton<cCommonDialog>.Instance.Show ("KEY_ERROR", "KEY_MEMBER_NOT_IN_ALLIANCE", cCommonDialog.dialogButtonType.Ok, null);
			return;
		}

		string supplyLimitStatus = GenericHelper.GetString("i559", responseDict);
		if (supplyLimitStatus != null && supplyLimitStatus == "5002")
		{
			Singleton<cCommonDialog>.Instance.Show ("KEY_SUPPLY_LIMIT_REACHED_HEADER", "KEY_GIFT_OPEN_LIMIT_REACHED", cCommonDialog.dialogButtonType.Ok, null);
			return;
		}

		string supplyExpiryStatus = GenericHelper.GetString("i560", responseDict);
		if (supplyExpiryStatus != null && supplyExpiryStatus.Equals("5002"))
		{
			Singleton<cCommonDialog>.Instance.Show ("KEY_EXPIRED", "KEY_PACKAGE_EXPIRED", cCommonDialog.dialogButtonType.Ok, null);
			return;
		}

		string status = GenericHelper.GetString("i8", responseDict);
		if (status.Equals("5005"))
		{
			Singleton<cGifts>.Instance.OpenPackageComplete(responseDict); 
		} 
	}
	
	public void OpenPackageFailed()
	{
		Singleton<SNSLoader>.Instance.Hide ();
		Singleton<cCommonDialog>.Instance.Show (Singleton<cLocale>.Instance.GetString("KEY_INVALID_TRANSACTION"), "Problems in the gift shop?", cCommonDialog.dialogButtonType.Ok, null);
	}
	
}
