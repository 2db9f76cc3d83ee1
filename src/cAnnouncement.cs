/*
 * Decides whether a server announcement is shown, and handles its dismissal. The announcement
 * dictionary comes from the loading response, and the announcement is shown when its timestamp
 * differs from the one saved in player prefs. Closing saves that timestamp only while "do not show
 * again" is on. It then opens the daily bonus, or else shows the HUD's priority items.
 */
using UnityEngine;
using System.Collections.Generic;

public class cAnnouncement : Singleton<cAnnouncement> 
{
    public cAnnouncement()
    {
    }

	public Dictionary<string,object> announcementDict;
	bool donotShowAgain = false;
	
	// Check for announcement
	public bool CheckAnnouncement(){
		announcementDict = GenericHelper.GetDictionary("i3436",Singleton<cLoading>.Instance.ecResponseDict);
		
		if(announcementDict != null){			
			long playerPrefAnnouncementTimestamp = Singleton<cPlayerPrefs>.Instance.AnnouncementTimestamp;
			long announceTimestamp = long.Parse(GenericHelper.GetValue<string,object>(announcementDict,"i3433").ToString());
			
			if((playerPrefAnnouncementTimestamp == 0) || (playerPrefAnnouncementTimestamp != announceTimestamp)){
				return true;
			}
		}
		return false;
	}
	
	// Show announcement
	public void ShowAnnouncement(){
		Singleton<cAnnouncementView>.Instance.Open();
	}
	
	public void DonotShowAgain(){
		// Each tap flips the flag, so two taps leave it off.
		donotShowAgain = !donotShowAgain;
	}
	
	public void Close(){
		// Set the pref value
		if(donotShowAgain){
			Singleton<cPlayerPrefs>.Instance.AnnouncementTimestamp = long.Parse(GenericHelper.GetValue<string,object>(announcementDict,"i3433").ToString());
		}

        // The email-goal update runs only when no daily bonus opens.
        if (Singleton<cDailyBonus>.Instance.CheckForDailyBonus()) {
            Singleton<cDailyBonus>.Instance.Open();
        }
        else {
            if (Singleton<cData>.Instance.PlayerData.EmailQuestStatus.Equals("2")) { // Email verified and goal not done
                Singleton<cGoalsUpdate>.Instance.Update_GOAL_EMAIL();
                Singleton<cData>.Instance.PlayerData.EmailQuestStatus = "3";  // Email Goal Done
            }
            Singleton<cHUD>.Instance.ShowPriorityItems();
        }
		
		Singleton<cAnnouncementView>.Instance.Close();
	}
}
