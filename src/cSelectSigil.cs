using UnityEngine;

/// <summary>
/// Sigil picker of the create and manage views; the chosen sigil goes back to the view that opened
/// the picker.
/// </summary>
public class cSelectSigil : Singleton<cSelectSigil>
{
	public enum ViewType
	{
		Create,
		Manage
	}

	ViewType viewType;
	rSelectSigil refs;

	protected cSelectSigil() { }

	public void Open(ViewType type)
	{
		viewType = type;
		if (viewType == ViewType.Create)
		{
			refs = Singleton<cCreateAllianceViewUpdated>.Instance.GetSigilSelectionGrpRef();
		}
		else
		{
			refs = Singleton<cManageAllianceViewUpdated>.Instance.GetSigilSelectionGrpRef();
		}
		NGUITools.SetActive(refs.gameObject, true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_SIGIL", refs.allianceSigilTitle);

		// The ring marks the alliance's sigil when managing; a new alliance has none chosen yet.
		int sigilId = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil;
		if (viewType == ViewType.Manage && refs.sigilRefs != null && sigilId >= 0 && sigilId < refs.sigilRefs.Length)
		{
			PlaceRing(refs.sigilRefs[sigilId].transform);
		}
		else
		{
			NGUITools.SetActive(refs.selectedSigilRing, false);
		}
	}

	public void SelectSigil(int id, Transform sigilTransform)
	{
		PlaceRing(sigilTransform);

		string sigilSpriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(id);
		if (viewType == ViewType.Create)
		{
			Singleton<cCreateAllianceUpdated>.Instance.SetSigilId(id, sigilSpriteName);
		}
		else
		{
			Singleton<cManageAllianceUpdated>.Instance.SetSigilId(id, sigilSpriteName);
		}
	}

	void PlaceRing(Transform sigilTransform)
	{
		NGUITools.SetActive(refs.selectedSigilRing, true);
		refs.selectedSigilRing.transform.position = sigilTransform.position;
	}

	public void Close()
	{
		if (refs != null)
		{
			NGUITools.SetActive(refs.gameObject, false);
		}
	}
}
