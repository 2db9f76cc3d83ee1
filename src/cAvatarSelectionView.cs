/*
 * Runs a modal dialog for picking a male or female avatar. Open loads the prefab, pushes it on the
 * view stack with Close as its callback, records each avatar's default scale, derives an enlarged
 * one and blocks the HUD. The select and unselect methods tween between those scales and switch
 * the glows. Open must run before any of them, since they read refs and the stored scales.
 */
using UnityEngine;

public class cAvatarSelectionView : Singleton<cAvatarSelectionView>
{
	GameObject avatarSelectionDlg;
	rAvatarSelection refs;
	Vector3 maleDefaultScale;
	Vector3 maleAnimatedScale;
	Vector3 femaleDefaultScale;
	Vector3 femaleAnimatedScale;

	public void Open()
	{
		avatarSelectionDlg = Instantiate(Resources.Load("AvatarSelection")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(avatarSelectionDlg, Close, ViewScreen.Dialog);
		avatarSelectionDlg.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		avatarSelectionDlg.transform.localPosition = Vector3.zero;
		avatarSelectionDlg.transform.localScale = Vector3.one;
		refs = avatarSelectionDlg.GetComponent<rAvatarSelection>();
		refs.title.text = Singleton<cLocale>.Instance.GetString("KEY_SELECT_YOUR_AVATAR");
		refs.maleAvatarGlow.SetActive(false);
		refs.femaleAvatarGlow.SetActive(false);
		maleDefaultScale = refs.maleAvatar.transform.localScale;
		femaleDefaultScale = refs.femaleAvatar.transform.localScale;
		// The enlarged scale adds 0.18 to x and y and fixes z at 1, so a default of (1,1,1)
		// becomes (1.18,1.18,1).
		maleAnimatedScale = new Vector3(maleDefaultScale.x + 0.18f, maleDefaultScale.y + 0.18f, 1f);
		femaleAnimatedScale = new Vector3(femaleDefaultScale.x + 0.18f, femaleDefaultScale.y + 0.18f, 1f);
		Singleton<cHUD>.Instance.DisableHud();
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
	}
	
	public void MaleAvatarSelect()
	{
		TweenScale ts = refs.maleAvatar.GetComponent<TweenScale>();
		ts.from = maleDefaultScale;
		ts.to = maleAnimatedScale;
		ts.enabled = true;
		// Resetting before playing restarts the tween from its new start value, even when an
		// earlier tween is still running.
		ts.ResetToBeginning();
		ts.PlayForward();
		
		// reset female selection if there's any
		if (Singleton<cAvatarSelection>.Instance.selectedAvatar == cAvatarSelection.Avatar.Female)
		{
			FemaleAvatarUnSelect();
		}
		
		refs.maleAvatarGlow.SetActive(true);
		refs.femaleAvatarGlow.SetActive(false);
	}
	
	public void MaleAvatarUnSelect()
	{
		TweenScale ts = refs.maleAvatar.GetComponent<TweenScale>();
		ts.from = maleAnimatedScale;
		ts.to = maleDefaultScale;
		ts.enabled = true;
		ts.ResetToBeginning();
		ts.PlayForward();
	}
	
	public void FemaleAvatarSelect()
	{
		TweenScale ts = refs.femaleAvatar.GetComponent<TweenScale>();
		ts.from = femaleDefaultScale;
		ts.to = femaleAnimatedScale;
		ts.enabled = true;
		ts.ResetToBeginning();
		ts.PlayForward();
		
		// reset male selection if there's any
		if (Singleton<cAvatarSelection>.Instance.selectedAvatar == cAvatarSelection.Avatar.Male)
		{
			MaleAvatarUnSelect();
		}
		
		refs.maleAvatarGlow.SetActive(false);
		refs.femaleAvatarGlow.SetActive(true);
	}
	
	public void FemaleAvatarUnSelect()
	{
		TweenScale ts = refs.femaleAvatar.GetComponent<TweenScale>();
		ts.from = femaleAnimatedScale;
		ts.to = femaleDefaultScale;
		ts.enabled = true;
		ts.ResetToBeginning();
		ts.PlayForward();
	}

	public void Close()
	{
		// Close undoes Open: it pops the view, restores the HUD and leaves the menu blocker on
		// until the next frame.
		Singleton<cViewStack>.Instance.PopView(avatarSelectionDlg);
		Singleton<cHUD>.Instance.EnableHud();
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
		DestroyObject(avatarSelectionDlg);
		refs = null;		
		GenericHelper.FreeMemory();
	}
}
