/*
 * Drives the manage-alliance window. Open snapshots the alliance's description, sigil and status
 * as both previous and new values and shows the view; the new values then change through
 * SelectAllianceStatus, SetSigilId and the description input. On Close, any difference from the
 * snapshot triggers EditAlliance, which shows the edit locally first and then sends it to the
 * server, and EditAllianceFailed restores the snapshot. Disbanding goes through a yes/no dialog
 * and a server call, then DisbandCompleted resets the player's alliance data and notifies
 * OnDisbandAlliance listeners.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

public class cManageAllianceUpdated : Singleton<cManageAllianceUpdated>
{
	public UnityEvent OnDisbandAlliance;
	public bool isOpen = false;

	mAllianceDetailInfo allianceInfo;

	/// <summary>
	/// The prev values hold the snapshot taken at Open, which Close uses to detect edits and
	/// EditAllianceFailed uses to revert; the new values hold the pending edit.
	/// </summary>
	int prevAllianceSigil = 0;
	int newAllianceSigil = 0;

	private string prevAllianceDesc = string.Empty;
	private string newAllianceDesc = string.Empty;
	private string prevAllianceStatus = "0";
	private string newAllianceStatus = "0";

	protected cManageAllianceUpdated()
	{
	}

	void Awake()
	{
		// This replaces any serialized event, so listeners have to be added after Awake runs.
		OnDisbandAlliance = new UnityEvent();
	}

	/// <summary>
	/// Opens the manage alliance window
	/// </summary>
	public void Open()
	{
		allianceInfo = Singleton<cMyAllianceUpdated>.Instance.allianceData;

		prevAllianceDesc = newAllianceDesc = allianceInfo.AllianceDesc;
		prevAllianceSigil = newAllianceSigil = allianceInfo.SigilId;
		prevAllianceStatus = newAllianceStatus = allianceInfo.AllianceStatus;

		Singleton<cManageAllianceViewUpdated>.Instance.Open(allianceInfo);
		isOpen = true;
	}

	public void SelectAllianceStatus()
	{
		// Only this call updates the pending status; until the player picks one, it stays equal to
		// the snapshot.
		newAllianceStatus = Singleton<cManageAllianceViewUpdated>.Instance.GetSelectedAllianceStatus();
	}

	/// <summary>
	/// Closes the manage alliance window
	/// </summary>
	public void Close()
	{
		Singleton<cManageAllianceViewUpdated>.Instance.Close();

		// Get Input Desc
		newAllianceDesc = Singleton<cAllianceUtills>.Instance.GetValidDesc(Singleton<cManageAllianceViewUpdated>.Instance.GetDescInput());

		// Alliance has been edited
		if (!newAllianceDesc.Equals(prevAllianceDesc) || !newAllianceStatus.Equals(prevAllianceStatus) || newAllianceSigil != prevAllianceSigil)
		{
			// Example: opening and closing without touching anything leaves all three pairs equal,
			// so no server call is made.
			EditAlliance();
		}
		isOpen = false;
	}

	public void EditAlliance()
	{
		// Validates again so that callers other than Close also send a validated description.
		newAllianceDesc = Singleton<cAllianceUtills>.Instance.GetValidDesc(newAllianceDesc);
		
		// The local screen is updated before the request, so a failed request relies on
		// EditAllianceFailed to undo it.
		ApplyAllianceEdition();

		Singleton<cManageAllianceServerUpdated>.Instance.EditAlliance(newAllianceDesc, newAllianceStatus, newAllianceSigil.ToString() );
	}

	public void EditAllianceSuccess(Dictionary<string,object> responseDict)
	{
		// The displayed text is updated only when the response holds a non-null description and
		// the my-alliance screen is open.
		string allianceDesc = GenericHelper.GetString("i454",responseDict);
		
		if( allianceDesc != null && Singleton<cMyAllianceUpdated>.Instance.isOpen )
		{
			Singleton<cMyAllianceUpdated>.Instance.UpdateDescription(allianceDesc);		
		}
	}

	public void CloseSigilSelection()
	{
		Singleton<cSelectSigil>.Instance.Close();
	}

	public void SelectSigil()
	{
		Singleton<cSelectSigil>.Instance.Open(cSelectSigil.ViewType.Manage);
	}

	public void SetSigilId(int id,string sigilSpriteName)
	{
		// Ids outside 0 to 27 inclusive are ignored, leaving both the image and the pending sigil
		// unchanged.
		if( id < 0 || id > 27)
		{
			return;
		}
		
		newAllianceSigil = id;

		Singleton<cManageAllianceViewUpdated>.Instance.SetSigilImage(sigilSpriteName);

		// Also writes the sigil into the player's alliance data at once, before the edit is sent
		// on Close.
		Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil = newAllianceSigil;
	}

	/// <summary>
	/// Used to Disband Alliance
	/// </summary>
	public void DisbandAlliance()
	{
		Singleton<cYesNoDialog>.Instance.Show ("KEY_DISBAND_ALLIANCE", "KEY_DISBAND_CONFIRMATION", 
		                                       "KEY_YES", "KEY_NO", DisbandConfirmed, DisbandCanceled);
	}

	/// <summary>
	/// Disband Confirmation Yes Clicked
	/// </summary>
	public void DisbandConfirmed()
	{
		Singleton<cManageAllianceServerUpdated>.Instance.DisbandAlliance();
	}

	/// <summary>
	/// Disband Confirmation No Clicked
	/// </summary>
	public void DisbandCanceled()
	{}
	
	/// <summary>
	/// Disband Complete Callback
	/// </summary>
	public void DisbandCompleted()
	{
		Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
		
		// Player alliance data is reset before OnDisbandAlliance listeners run, so they see the
		// player as alliance-less.
		Singleton<cData>.Instance.PlayerData.AllianceInfo.ResetData();
		
		OnDisbandAlliance.Invoke();
		
		// AllianceLeft runs when the dialog's Ok is pressed and switches to the join view.
		Singleton<cCommonDialog>.Instance.Show ("KEY_DISBAND_ALLIANCE", "KEY_DISBAND_SUCCESSFUL", cCommonDialog.dialogButtonType.Ok, AllianceLeft);
		
		Singleton<cSearchAllianceUpdated>.Instance.getDataFromServer = true;
	}

	public void AllianceLeft()
	{
		Singleton<cSearchAllianceUpdated>.Instance.getDataFromServer = true;
		Singleton<cAllianceManager>.Instance.LoadJoinView();
	}
	
	/// <summary>
	/// Applies the changes to the RHS.
	/// </summary>
	public void ApplyAllianceEdition()
	{
		Singleton<cMyAllianceUpdated>.Instance.ApplyAllianceEdition(newAllianceDesc,newAllianceStatus,newAllianceSigil);
	}
	
	/// <summary>
	/// Edit Failed Callback
	/// </summary>
	public void EditAllianceFailed()
	{
		Singleton<cMyAllianceUpdated>.Instance.RevertAllianceEdition(prevAllianceDesc,prevAllianceStatus,prevAllianceSigil);
	}

	public void SetMAnageAllianceState(bool state)
	{
		Singleton<cManageAllianceViewUpdated>.Instance.SetMAnageAllianceState(state);
	}
}
