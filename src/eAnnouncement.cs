/*
 * Forwards the announcement dialog's OK and do-not-show taps to their controllers.
 */
using UnityEngine;

public class eAnnouncement : MonoBehaviour 
{
    public void OkClick(){
		Singleton<cAnnouncement>.Instance.Close();
	}
	
	public void DonotShowAgainClick(){
		Singleton<cAnnouncementView>.Instance.DonotShowAgain();
	}
}
