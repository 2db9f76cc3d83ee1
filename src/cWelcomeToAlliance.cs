using UnityEngine;

/// <summary>
/// Popup shown after the player has created or joined an alliance; closing it shows the new
/// alliance.
/// </summary>
public class cWelcomeToAlliance : Singleton<cWelcomeToAlliance>
{
	public enum DialogType
	{
		CreateAlliance,
		JoinAlliance
	}

	rWelcomeToAlliance refs;

	protected cWelcomeToAlliance() { }

	public void Open(string allianceName, DialogType type)
	{
		refs = Singleton<cAllianceManager>.Instance.refs.welcometoAllianceRef;
		NGUITools.SetActive(refs.gameObject, true);

		Singleton<cLocale>.Instance.SetLabelString("KEY_WELCOME_TO_ALLIANCE", refs.titleLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", refs.okBtnLbl);
		refs.allianceNameLbl.text = allianceName;
		refs.allianceIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);

		if (type == DialogType.CreateAlliance)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_CREATED_SUCCESFULLY", refs.descriptionTextLbl);
			Singleton<cAudioUtilities>.Instance.PlaySfxAllianceCreated();
		}
		else
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_SUCCESFULLY_JOINED", refs.descriptionTextLbl);
			Singleton<cAudioUtilities>.Instance.PlaySfxAllianceJoined();
		}
	}

	/// <summary>
	/// The alliance is fetched afresh, since the cached one may be an alliance the player left.
	/// </summary>
	public void Close()
	{
		if (refs != null)
		{
			NGUITools.SetActive(refs.gameObject, false);
		}
		Singleton<cAllianceManager>.Instance.ReloadAlliance();
	}
}
