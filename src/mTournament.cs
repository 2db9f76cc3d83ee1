/*
 * Holds one tournament's timing and text data, which can be refreshed in place from a new server
 * dictionary through UpdateTournamentItems. The remaining time and the time to the next tournament
 * are settable, so callers can count them down, and the two isTime checks treat only positive
 * values as time left. A refresh also records the game timer as the last leaderboard close time
 * and may reset the persisted flag that says whether the tournament result was shown.
 */
using System.Collections.Generic;

public class mTournament
{
	private int startTime;
	private int duration;
	private int groupMemberCount;
    private int nextCycleDuration;
	private int tournamentRemainingTime;
	private int timeToNextTournament;
	private int lastLeaderboardCloseTime;

	private Dictionary<string, object> nameDictionary;
	private Dictionary<string, object> descriptionDictionary;

	public mTournament(Dictionary<string, object> tournamentDictionary)
	{
		// UpdateTournamentItems stores the current GameTimer as the close time; the line after it
		// overwrites that with 0, so only later refreshes keep a timer value.
		UpdateTournamentItems(tournamentDictionary);
		lastLeaderboardCloseTime = 0;
	}

	public int StartTime
	{
		get { return startTime; }
	}

	public int Duration
	{
		get { return duration; }
	}

	public int GroupMemberCount
	{
		get { return groupMemberCount; }
	}

    public int NextCycleDuration
    {
        get { return nextCycleDuration; }
    }

    public int TournamentRemainingTime
	{
		get { return tournamentRemainingTime; }
		set { tournamentRemainingTime = value; }
	}

    public int TimeToNextTournament
    {
        get { return timeToNextTournament; }
        set { timeToNextTournament = value; }
    }

    public int LastLeaderboardCloseTime
	{
		get { return lastLeaderboardCloseTime; }
		set { lastLeaderboardCloseTime = value; }
	}

    public Dictionary<string, object> NameDictionary
	{
		get { return nameDictionary; }
	}

    public Dictionary<string, object> DescriptionDictionary
	{
		get { return descriptionDictionary; }
	}

	/// <summary>
	/// Overwrites every parsed field from the new dictionary, so values missing from a partial
	/// update are replaced rather than kept.
	/// </summary>
	public void UpdateTournamentItems(Dictionary<string, object> tournamentDictionary)
	{
		startTime = GenericHelper.GetInt("i5011", tournamentDictionary);
		duration = GenericHelper.GetInt("i5013", tournamentDictionary);
		groupMemberCount = GenericHelper.GetInt("i5015", tournamentDictionary);
        nextCycleDuration = GenericHelper.GetInt("i5016", tournamentDictionary);
        tournamentRemainingTime = GenericHelper.GetInt("i3473", tournamentDictionary);
        timeToNextTournament = GenericHelper.GetInt("i3474", tournamentDictionary);
        lastLeaderboardCloseTime = Singleton<cData>.Instance.GameData.GameTimer;
		nameDictionary = GenericHelper.GetDictionary("i3434", tournamentDictionary);
		descriptionDictionary = GenericHelper.GetDictionary("i3435", tournamentDictionary);
		// When the remaining time comes back as -1 and the result was marked as shown, the flag is
		// cleared both in game data and in saved prefs, so the result can be shown again.
		if(tournamentRemainingTime == -1 && Singleton<cData>.Instance.GameData.IsTournamentResultShown)
		{
			Singleton<cData>.Instance.GameData.IsTournamentResultShown = false;
			Singleton<cPlayerPrefs>.Instance.IsTournamentResultShown = Singleton<cData>.Instance.GameData.IsTournamentResultShown;
			Singleton<cPlayerPrefs>.Instance.SavePrefs();
		}
	}

    /// <summary>
    /// Only strictly positive values count; 0 and -1 both return false.
    /// </summary>
    public bool isTimeRemaining()
    {
        if (tournamentRemainingTime > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same rule as isTimeRemaining: zero or negative means no time left.
    /// </summary>
    public bool isTimeToNextTournamentRemaining()
    {
        if (timeToNextTournament > 0)
        {
            return true;
        }

        return false;
    }
}
