/*
 * Shows the dialog for an ended event, with the event's name, title image and the player's rank,
 * and removes it again. Open builds the dialog from a resource the first time, registers it on the
 * view stack with Close as its close callback and locks the stack; while the dialog still exists,
 * Open only replays its scale tween before refilling the texts. Close pops the dialog, unlocks the
 * stack and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class cEventClaimRewardView : Singleton<cEventClaimRewardView>
{

	GameObject eventRewardDlg;
	rEventReward eventRewardDlgRef;

	public void Open (mEventClaimRewardInfo eventRewardInfo)
	{
		if(eventRewardDlg==null)
		{
			eventRewardDlg=Instantiate (Resources.Load ("EventRewardDialog")) as GameObject;
			// Close is passed as the callback, so the view stack can dismiss the dialog through
			// the same path; the lock set next is released only in Close.
			Singleton<cViewStack>.Instance.PushView (eventRewardDlg, Close, ViewScreen.FullScreenBlurr);
			Singleton<cViewStack>.Instance.isLock=true;
			// The dialog is parented to the HUD camera, then its local position and scale are
			// reset so it sits at the camera origin at unit size.
			eventRewardDlg.transform.parent=Singleton<cHUD>.Instance.hudRefs.camera.transform;	
			eventRewardDlg.transform.localPosition = Vector3.zero;
			eventRewardDlg.transform.localScale = Vector3.one;
			
			eventRewardDlgRef=eventRewardDlg.GetComponent<rEventReward>();
		}
		else
		{
			eventRewardDlgRef=eventRewardDlg.GetComponent<rEventReward>();
			// The tween is rewound before playing, so a dialog that is already open animates in
			// again from its start state.
			eventRewardDlgRef.tweenScale.ResetToBeginning();
			eventRewardDlgRef.tweenScale.PlayForward();
		}
		
		eventRewardDlgRef.eventEndedLbl.text = Singleton<cLocale>.Instance.GetString("KEY_EVENT_ENDED");
		eventRewardDlgRef.eventNameLbl.text = GenericHelper.GetString (Singleton<cLocale>.Instance.userLanguage,eventRewardInfo.EventName);
		eventRewardDlgRef.claimLbl.text = Singleton<cLocale>.Instance.GetString ("KEY_CLAIM");
		eventRewardDlgRef.eventTitleImage.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture ( eventRewardInfo.EventTitleImage);
		eventRewardDlgRef.eventTitleImage.MakePixelPerfect();
		// The FMT_RANK placeholder in the KEY_YOU_RANKED text is filled with the rank as text;
		// rank 3 becomes "3".
		Dictionary<string,string> tempDict = new Dictionary<string, string>();
		tempDict.Add("FMT_RANK",eventRewardInfo.PlayerRank.ToString());
		eventRewardDlgRef.rankLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_YOU_RANKED",tempDict);
	}

	public void Close()
	{
		// The dialog is popped from the stack before it is destroyed, so the stack does not keep a
		// destroyed object.
		Singleton<cViewStack>.Instance.PopView (eventRewardDlg);
		Singleton<cViewStack>.Instance.isLock=false;
		Destroy (eventRewardDlg);
	}
}
