/*
 * Builds and shows the announcement dialog one second after Open. The dialog is placed under the
 * loading camera if there is one, or else under the HUD camera. Title and message are picked from
 * the announcement dictionary by user language, and the checkmark starts hidden. The dialog is
 * pushed on the view stack with cAnnouncement.Close as its close callback, and Close destroys the
 * dialog and pops it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cAnnouncementView : Singleton<cAnnouncementView> 
{
    private GameObject accouncementDialog;
    private rAnnouncement refAnnouncenemt;

    public cAnnouncementView()
    {
    }

	public void Open() {
		// announcementDict must already be set by CheckAnnouncement, since the dialog text is read
		// from it.
		StartCoroutine(WaitAndShowDialog());
	}
	
	public IEnumerator WaitAndShowDialog() {
		yield return new WaitForSeconds(1);
		ShowAnnouncementDialog();
	}

	private void ShowAnnouncementDialog (){
		Singleton<cAudioUtilities>.Instance.PlaySfxAnnouncement();
		accouncementDialog = Instantiate(Resources.Load("AnnouncementDialog")) as GameObject;
		if (Singleton<cLoadingView>.Instance.refLoading.camera != null) {
			accouncementDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
		}else{
			accouncementDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.gameObject.transform;
		}
		
		accouncementDialog.transform.localPosition = Vector3.zero;
		accouncementDialog.transform.localScale = Vector3.one;
		
        refAnnouncenemt = accouncementDialog.GetComponent<rAnnouncement>();
			
		refAnnouncenemt.announcementTitle.text = GenericHelper.GetString(Singleton<cLocale>.Instance.userLanguage,GenericHelper.GetDictionary("i3434",Singleton<cAnnouncement>.Instance.announcementDict));
		refAnnouncenemt.announcementMessage.text = GenericHelper.GetString(Singleton<cLocale>.Instance.userLanguage,GenericHelper.GetDictionary("i3435",Singleton<cAnnouncement>.Instance.announcementDict));
		refAnnouncenemt.checkMark.enabled = false;
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", refAnnouncenemt.okLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DO_NOT_SHOW_AGAIN", refAnnouncenemt.donotShowAgainLabel);
		
		//Add the dialog to the view controller
		Singleton<cViewStack>.Instance.PushView(accouncementDialog, Singleton<cAnnouncement>.Instance.Close, ViewScreen.Dialog);
	}
	
	public void DonotShowAgain(){
		Singleton<cAnnouncement>.Instance.DonotShowAgain();
		// Toggles the visible checkmark in step with the flag flip in cAnnouncement.
		refAnnouncenemt.checkMark.enabled = !refAnnouncenemt.checkMark.enabled;
	}
	
	public void Close(){
		// Destroy takes effect at the end of the frame, so the reference still names the dialog
		// for PopView.
		Destroy(accouncementDialog);
		Singleton<cViewStack>.Instance.PopView(accouncementDialog);
	}
}
