/*
 * Sets up the championship join screen on a leaderboard view according to tournament timing. Show
 * keeps the rLeaderboard reference and picks one of three layouts: a countdown to the next
 * tournament, a starting-soon message, or the intro text with the raids button while a tournament
 * runs. The countdown is a coroutine whose handle is stored on cLeaderboard. Each second it calls
 * Tick, which shows the remaining time and decrements the shared TimeToNextTournament. Show also
 * toggles the previous-winners button, localizes labels and shows the player's league badge. Close
 * only drops the reference, which ends the coroutine at its next check.
 */
using System.Collections; 
using System.Collections.Generic;
using UnityEngine;

public class cJoinLeagueChampionship: Singleton<cJoinLeagueChampionship> 
{
	private	rLeaderboard						leaderboardRef		= null;

    //  Setting reference when we show pop up
    public void Show( rLeaderboard leaderboardReference )
    {
		this.leaderboardRef							= leaderboardReference;

        // With TournamentRemainingTime at -1, TimeToNextTournament above 0 shows the live
        // countdown and -1 shows the starting-soon text with the timer hidden. Any other value,
        // like a remaining time of 0, leaves the labels as they were.
        if( Singleton<cData>.Instance.GameData.Tournament.TournamentRemainingTime == -1 )
        {
            if (Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament > 0)
            {
                NGUITools.SetActive			(this.leaderboardRef.championshipIntroLabel1.gameObject,		false);
                NGUITools.SetActive			(this.leaderboardRef.championshipIntroLabel2.gameObject,		false);
                NGUITools.SetActive			(this.leaderboardRef.goToRaidsButton.gameObject,				false);
                NGUITools.SetActive			(this.leaderboardRef.championshipStartLabel.gameObject,			true);
                NGUITools.SetActive			(this.leaderboardRef.championshipStartTimerLabel.gameObject,	true);
                
				Singleton<cLocale>.Instance.SetLabelString("KEY_CHAMPIONSHIP_STARTS_IN", this.leaderboardRef.championshipStartLabel);
                // The handle lives on cLeaderboard, so showing the screen again while a countdown
                // runs does not start a second coroutine.
                if(Singleton<cLeaderboard>.Instance.TimerCoroutine == null)
                {
                    Singleton<cLeaderboard>.Instance.TimerCoroutine = StartTournamentTimer();
                    StartCoroutine(Singleton<cLeaderboard>.Instance.TimerCoroutine);
                }
            }
            else if (Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament == -1)
            {
                NGUITools.SetActive			(this.leaderboardRef.championshipIntroLabel1.gameObject,		false);
                NGUITools.SetActive			(this.leaderboardRef.championshipIntroLabel2.gameObject,		false);
                NGUITools.SetActive			(this.leaderboardRef.goToRaidsButton.gameObject,				false);
                NGUITools.SetActive			(this.leaderboardRef.championshipStartLabel.gameObject,			true);
                NGUITools.SetActive			(this.leaderboardRef.championshipStartTimerLabel.gameObject,	false);
                
				Singleton<cLocale>.Instance.SetLabelString("KEY_CHAMPIONSHIP_STARTING_SOON", this.leaderboardRef.championshipStartLabel);
            }
        }
        else if (Singleton<cData>.Instance.GameData.Tournament.TournamentRemainingTime > 0)
        {
                NGUITools.SetActive(this.leaderboardRef.championshipIntroLabel1.gameObject, true);
                NGUITools.SetActive(this.leaderboardRef.championshipIntroLabel2.gameObject, true);
                NGUITools.SetActive(this.leaderboardRef.goToRaidsButton.gameObject, true);
                NGUITools.SetActive(this.leaderboardRef.championshipStartLabel.gameObject, false);
                NGUITools.SetActive(this.leaderboardRef.championshipStartTimerLabel.gameObject, false);
        }

        //Previous Winners Check
        if (Singleton<cData>.Instance.PlayerData.IsInPreviousTournament == "5002")
        {
            // Shown only when IsInPreviousTournament equals this exact string; any other value,
            // including null, hides it.
            NGUITools.SetActive(this.leaderboardRef.joinScreenPreviousWinnersButton.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(this.leaderboardRef.joinScreenPreviousWinnersButton.gameObject, false);
        }
        
        LocalizeAllLabels();
        ShowPlayerLeague();
    }

    public IEnumerator StartTournamentTimer()
    {
        // Checks once per second that time remains and the screen is still open. After Close sets
        // leaderboardRef to null, the loop ends on the next check.
        while (Singleton<cData>.Instance.GameData.Tournament.isTimeToNextTournamentRemaining() && leaderboardRef != null)
        {
            Tick();
            yield return new WaitForSeconds(1f);
        }

        // Reaching exactly 0 with the screen still open switches to the running-tournament layout.
        // Leaving the loop because leaderboardRef is null changes nothing.
        if (Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament == 0 && leaderboardRef != null)
        {
            NGUITools.SetActive(this.leaderboardRef.championshipIntroLabel1.gameObject, true);
            NGUITools.SetActive(this.leaderboardRef.championshipIntroLabel2.gameObject, true);
            NGUITools.SetActive(this.leaderboardRef.goToRaidsButton.gameObject, true);
            NGUITools.SetActive(this.leaderboardRef.championshipStartLabel.gameObject, false);
            NGUITools.SetActive(this.leaderboardRef.championshipStartTimerLabel.gameObject, false);
        }
    }

    public void Tick()
    {
        // Shows the value before decrementing it, so a count of 3 shows "03s", "02s" and then
        // "01s" on successive ticks as it falls to 0.
        if (Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament > 0)
        {
            NGUITools.SetActive				(this.leaderboardRef.championshipIntroLabel1.gameObject,		false);
            NGUITools.SetActive				(this.leaderboardRef.championshipIntroLabel2.gameObject,		false);
            NGUITools.SetActive				(this.leaderboardRef.goToRaidsButton.gameObject,				false);
            NGUITools.SetActive				(this.leaderboardRef.championshipStartLabel.gameObject,			true);
            NGUITools.SetActive				(this.leaderboardRef.championshipStartTimerLabel.gameObject,	true);
			
            DisplayTime(Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament);
            // The decrement writes to the shared game data, so every reader of
            // TimeToNextTournament sees the countdown, not just this label.
            Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament--;
        }
    }

    private void DisplayTime(int timeToNextTournament)
    {
        // Splits total seconds into units: 93784 is 1 day (86400), and the remainder 7384 is 2
        // hours, 3 minutes and 4 seconds, shown as "01d 02h 03m 04s".
        int days	= timeToNextTournament / (24 * 3600);
        int hours	= timeToNextTournament % (24 * 3600) / 3600;
        int minutes	= timeToNextTournament % (24 * 3600) % 3600 / 60;
        int seconds	= timeToNextTournament % (24 * 3600) % 3600 % 60;

        // Leading zero units are dropped, so 125 seconds shows "02m 05s". Once days are above 0,
        // all four units show even when some are zero.
        if (days == 0 && hours == 0 && minutes == 0)
        {
            this.leaderboardRef.championshipStartTimerLabel.text = string.Format("{0:D2}s", seconds);
        }
        else if (days == 0 && hours == 0)
        {
            this.leaderboardRef.championshipStartTimerLabel.text = string.Format("{0:D2}m {1:D2}s", minutes, seconds);
        }
        else if (days == 0)
        {
            this.leaderboardRef.championshipStartTimerLabel.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", hours, minutes, seconds);
        }
        else {
            this.leaderboardRef.championshipStartTimerLabel.text = string.Format("{0:D2}d {1:D2}h {2:D2}m {3:D2}s", days, hours, minutes, seconds);
        }
    }

    private void LocalizeAllLabels()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_CHAMPIONSHIP_INTRO_1",		        leaderboardRef.championshipIntroLabel1);
        Singleton<cLocale>.Instance.SetLabelString("KEY_CHAMPIONSHIP_INTRO_2",		        leaderboardRef.championshipIntroLabel2);
		Singleton<cLocale>.Instance.SetLabelString("KEY_PREVIOUS_WINNERS",			        leaderboardRef.joinScreenPreviousWinnersButtonLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_YOUR_LEAGUE",					    leaderboardRef.yourLeagueLabel);
    }

    private void ShowPlayerLeague()
    {	
        // The player's CurrentLeague is the key into the game's leagues data.
        mLeague playerLeagueData	= GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, Singleton<cData>.Instance.PlayerData.CurrentLeague);

        NGUITools.SetActive					(leaderboardRef.joinChampionshipLeagueContainer.gameObject,		true);
		leaderboardRef.leagueBadgeImage		.mainTexture 	= Singleton<cCatalog>.Instance.GetImage(playerLeagueData.ImageDic);
        // Category and Division are one-based: Category 1 picks the first text-holder path and
        // Division 2 picks the second ROMAN_NUMERALS entry.
        leaderboardRef.leagueBadgeTextHolder.mainTexture	= Resources.Load( kLeaderboard.LEAGUE_TEXTHOLDERS[playerLeagueData.Category - 1] ) as Texture;
        leaderboardRef.leagueSubCategoryLabel.text			= kLeaderboard.ROMAN_NUMERALS[playerLeagueData.Division - 1];
        leaderboardRef.leagueLabel.text						= playerLeagueData.Name;
    }

    //	closing it all up
    public void Close()
    {
		// Clearing this reference stops StartTournamentTimer, because both its loop and its final
		// layout update require leaderboardRef to be non-null.
		this.leaderboardRef = null;
	}
}
