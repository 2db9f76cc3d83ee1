/*
 * Open borrows the guide widgets from cAllianceManager's refs, so the alliance screen must be
 * open; Close hides them again.
 */
using UnityEngine;

/// <summary>
/// Shows the alliance guide over my alliance.
/// </summary>
public class cAllianceGuideView : Singleton<cAllianceGuideView>
{
	rAllianceGuide refs;

	protected cAllianceGuideView() { }

	public void Open()
	{
		refs = Singleton<cAllianceManager>.Instance.refs.guideGrpRefs;
		NGUITools.SetActive(refs.gameObject, true);

		Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_TITLES_GUIDE", refs.titleLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_HELP_TEXT", refs.helpTextLbl);
	}

	public void Close()
	{
		// Null when Open never ran, so Close then does nothing.
		if (refs != null)
		{
			NGUITools.SetActive(refs.gameObject, false);
		}
	}
}
