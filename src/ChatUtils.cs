/// <summary>
/// Static shortcuts that read the current player's name, alliance data, rank title, league, level,
/// VIP tier and the chat length limit from the cData and cAllianceUtills singletons on every
/// access, with nothing cached.
/// </summary>
public class ChatUtils {
    public static string ownUsername {
        get {
            return Singleton<cData>.Instance.PlayerData.PlayerName;
        }
    }

    public static string ownAllainceName {
        get {
            return Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
        }
    }

    public static string ownRankTitle {
        get {
            return Singleton<cAllianceUtills>.Instance.GetRankTitle(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank,
                                                                         Singleton<cData>.Instance.PlayerData.HonourPts);
        }
    }

    public static int ownLeagueNumber {
        get {
            // Subtracts one from the league's Category, so category 1 gives 0; ownLeagueDivision
            // does the same with Division.
            return GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, 
                                                   Singleton<cData>.Instance.PlayerData.CurrentLeague).Category - 1;
        }
    }

    public static int ownLeagueDivision {
        get {
            return GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, 
                                                    Singleton<cData>.Instance.PlayerData.CurrentLeague).Division - 1;
        }
    }

    public static int ownSigilId {
        get {
            return Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil;
        }
    }

    public static int ownLevel {
        get {
            return Singleton<cData>.Instance.PlayerData.Level;
        }
    }

    public static int ownVipTier {
        get {
            return Singleton<cData>.Instance.PlayerData.VipTier;
        }
    }

    public static int inputMessageCharacterLimit {
        get {
            return Singleton<cData>.Instance.GameData.ChatMaxLength;
        }
    }

    public static bool IsOwnUsername(string username) {
        // Plain string equality: case-sensitive, and false for null unless the stored name is null
        // too.
        return username == Singleton<cData>.Instance.PlayerData.PlayerName;
    }

    public static string FormatTime(int seconds) {
        // Uses the Hours component, not TotalHours, so whole days are dropped: 90061 seconds (1
        // day, 1 h, 1 m, 1 s) prints as 01h:01m:01s.
        System.TimeSpan t = System.TimeSpan.FromSeconds(seconds);
        return string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);
    }
}
