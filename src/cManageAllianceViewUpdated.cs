/*
 * Fills and reads the manage-alliance panel. Open takes the panel references from cAllianceManager
 * and stores the alliance data, then Init localizes the labels and loads the description input,
 * title, status toggles and sigil icons. The other methods read or change that panel, so Open must
 * run first, because refs is null until then. Status travels as a string, with the open, close and
 * by-request toggles standing for "1", "3" and "2".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

public class cManageAllianceViewUpdated : Singleton<cManageAllianceViewUpdated>
{
	rManageAllianceUpdated refs;
	mAllianceDetailInfo allianceInfo;

	protected cManageAllianceViewUpdated()
	{
	}

	/// <summary>
	/// Open Alliance
	/// </summary>
	public void Open(mAllianceDetailInfo info)
	{
		refs = Singleton<cAllianceManager>.Instance.refs.manageAllianceGrpRefs;
		allianceInfo = info;
		NGUITools.SetActive(refs.gameObject, true);
		Init();
	}
	
	/// <summary>
	/// Inits the Alliance Details
	/// </summary>
	public void Init()
	{
		NGUITools.SetActive(refs.gameObject, true);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_DESCRIPTION", refs.allianceDescTextLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_SIGIL", refs.selectSigilLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DISBAND", refs.disbandBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OPEN", refs.openLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CLOSE", refs.closeLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_JOIN_BY_REQUEST", refs.joinByRequestLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_STATUS", refs.statusLbl);

		refs.descInput.characterLimit = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength;
		refs.descInput.defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_ALLIANCE_DESCRIPTION");
		// Shows the current length over the limit; for example, a 12-character description with a
		// limit of 150 reads "12/150".
		refs.descCountLbl.text = allianceInfo.AllianceDesc.Length + "/" + Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength; 
		refs.descInput.value = allianceInfo.AllianceDesc;

		refs.titleLbl.text = allianceInfo.AllianceName;

		SetSelectedAllianceStatus(allianceInfo.AllianceStatus);

		SetSigilImage(Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(allianceInfo.SigilId) );
	
		// The title background is sized to the title label plus 100, so it grows with longer
		// names.
		refs.titleBg.width = refs.titleLbl.width + 100;
		Dictionary<string,string> dic = new Dictionary<string,string>(2);
		dic.Add("FMT_MIN",Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescMinLength.ToString());
		dic.Add("FMT_MAX",Singleton<cData>.Instance.GameData.AllianceSettings.AllianceDescLength.ToString());
		// The hint shows the allowed range by filling FMT_MIN and FMT_MAX from the alliance
		// settings; whether it is visible is left to SetMinDescWarningState.
		refs.minimumDescLengthLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CHARS_BETWEEN",dic);
	}
	
	/// <summary>
	/// Toggles box selection to current alliance status
	/// </summary>
	/// <param name="allianceStatus">Alliance status.</param>
	public void SetSelectedAllianceStatus(string allianceStatus)
	{
		// All three toggles are cleared first so that exactly one ends up on; any value other than
		// "1" or "3", including unknown ones, selects join-by-request.
		refs.open.value = false;
		refs.close.value = false;
		refs.byRequest.value = false;
		
		if (allianceStatus.Equals("1"))
		{
			refs.open.value = true;
		}
		else if (allianceStatus.Equals("3"))
		{
			refs.close.value = true;
		}
		else
		{
			refs.byRequest.value = true;
		}
	}
	
	/// <summary>
	/// Gets current alliance status
	/// </summary>
	/// <returns>The selected alliance status.</returns>
	public string GetSelectedAllianceStatus()
	{
		// Toggles are checked in the order open, close, by-request; if none is on, "2" is still
		// returned.
		string status;
		
		if (refs.open.value)
		{
			status = "1";
		}
		else if (refs.close.value)
		{
			status = "3";
		}
		else
		{
			status = "2";
		}
		
		return status;
	}

	/// <summary>
	/// Closes the manage alliance
	/// </summary>
	public void Close()
	{
		NGUITools.SetActive(refs.gameObject,false);
	}

	public string GetDescInput()
	{
		return refs.descInput.value;
	}

	public rSelectSigil GetSigilSelectionGrpRef()
	{
		return refs.selectSigilGrp;
	}

	/// <summary>
	/// The panel icon and the title icon both show the same sprite.
	/// </summary>
	public void SetSigilImage(string spriteName)
	{	
		refs.sigilIcon.spriteName = spriteName;
		refs.titleSigilIcon.spriteName = spriteName;
	}

	public void SetMAnageAllianceState(bool state)
	{
		NGUITools.SetActive(refs.gameObject,state);
	}

	public void SetMinDescWarningState(bool state)
	{
		NGUITools.SetActive(refs.minimumDescLengthLbl.gameObject,state);
	}
}
