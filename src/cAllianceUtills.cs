/*
 * Reads the alliance rank settings list in cData's game data and turns a member's rank number and
 * war points into titles, supply values and badge sprite names, plus small lookups for statuses,
 * sigils, descriptions and flag values. Rank 1 reads entry 0 and rank 2 reads entry 1. Rank 3
 * walks the entries from index 2 upward and takes the first whose i494 value is at or below the
 * war points, so the order of those entries decides the tier. GetSupplyLimit instead scans every
 * entry for an i484 value of 3.
 */
using System;
using System.Collections.Generic;

public class cAllianceUtills : Singleton<cAllianceUtills>
{
    protected cAllianceUtills() { }

    /// <summary>
    /// Returns null when the rank is not 1, 2 or 3, when the chosen entry is not a
    /// Dictionary&lt;string, object&gt;, or when no rank 3 requirement is met. Example for rank 3:
    /// if entries 2, 3 and 4 hold i494 values 500, 200 and 0 and warPoints is 300, index 2 fails,
    /// index 3 matches and its title is returned. The same values in a different order could give a
    /// different title.
    /// </summary>
    public string GetRankTitle(int rank, int warPoints)
    {
        string title = null;
        switch (rank)
        {
            case 1:
                Dictionary<string, object> warlord_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[0]) as Dictionary<string, object>;
                if (warlord_setting != null) {
                    title = GetLocalizedTitleString(warlord_setting);
                }
                break;

            case 2:
                Dictionary<string, object> warchief_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[1]) as Dictionary<string, object>;
                if (warchief_setting != null)
                {
                    title = GetLocalizedTitleString(warchief_setting);
                }
                break;

            case 3:
                if (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count > 0)
                {
                    // Starts at 2 because indexes 0 and 1 belong to ranks 1 and 2. The break on
                    // the first met requirement means later entries are never looked at.
                    for (int i = 2; i < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count; i++)
                    {
                        Dictionary<string, object> member_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[i]) as Dictionary<string, object>;
                        if (member_setting != null)
                        {
                            int warPointRequirement = GenericHelper.GetInt("i494", member_setting);
                            if (warPoints >= warPointRequirement)
                            {
                                title = GetLocalizedTitleString(member_setting);
                                break;
                            }
                        }
                    }
                }
                break;

        }
        return title;
    }

    /// <summary>
    /// Uses the same entry choice as GetRankTitle but reads i496 instead of a title. The result
    /// stays 1 when nothing matches, such as an unknown rank or a rank 3 member below every
    /// requirement. GetSupplyCrateName maps that 1 to the Medium crate.
    /// </summary>
    public int GetSupplyQuality(int rank, int warPoints)
    {
        int quality = 1;
        switch (rank)
        {
            case 1:
                Dictionary<string, object> warlord_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[0]) as Dictionary<string, object>;
                if (warlord_setting != null)
                {
                    quality = GenericHelper.GetInt("i496", warlord_setting);
                }
                break;

            case 2:
                Dictionary<string, object> warchief_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[1]) as Dictionary<string, object>;
                if (warchief_setting != null)
                {
                    quality = GenericHelper.GetInt("i496", warchief_setting);
                }
                break;

            case 3:
                if (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count > 0)
                {
                    for (int i = 2; i < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count; i++)
                    {
                        Dictionary<string, object> member_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[i]) as Dictionary<string, object>;
                        if (member_setting != null)
                        {
                            int warPointRequirement = GenericHelper.GetInt("i494", member_setting);
                            if (warPoints >= warPointRequirement)
                            {
                                quality = GenericHelper.GetInt("i496", member_setting);
                                break;
                            }
                        }
                    }
                }
                break;

        }
        return quality;
    }

    /// <summary>
    /// Upper-cases the entry's i493 string and prefixes KEY_, so a value of abc looks up KEY_ABC in
    /// cLocale.
    /// </summary>
    private string GetLocalizedTitleString(Dictionary<string, object> dict)
    {
        string labelKey = "KEY_" + GenericHelper.GetString("i493", dict).ToUpper();
        string title = Singleton<cLocale>.Instance.GetString(labelKey);
        return title;
    }

    /// <summary>
    /// Negative ids are clamped to 0, so -5 gives sigil_0 and 12 gives sigil_12. No upper clamp is
    /// applied here; the create flow limits ids to 27 separately in isValidInput.
    /// </summary>
    public string GetAllianceSigilName(int id)
    {
        id = (id >= 0) ? id : 0;
        string spriteName = "sigil_" + id;
        return spriteName;
    }

    /// <summary>
    /// Uses the same codes as the create view's status toggles: 1 is open, 3 is closed and 2 is by
    /// request. Any other string, including null, falls to the default and returns null.
    /// </summary>
    public string GetStatusAsString(string statusId)
    {
        switch (statusId)
        {
            case "1":
                return Singleton<cLocale>.Instance.GetString("KEY_OPEN");
            case "3":
                return Singleton<cLocale>.Instance.GetString("KEY_CLOSE");
            case "2":
                return Singleton<cLocale>.Instance.GetString("KEY_BY_REQUEST");
            default:
                return null;
        }
    }

    /// <summary>
    /// Ranks 1 and 2 match the settings entries at indexes 0 and 1. Rank 3 is the member rank that
    /// JoinAllianceSuccess assigns.
    /// </summary>
    public bool IsWarlord(int rank)
    {
        return rank == 1;
    }

    public bool IsWarChief(int rank)
    {
        return rank == 2;
    }

    /// <summary>
    /// A null or empty description is replaced with a random localized one. With int arguments,
    /// Random.Range excludes the upper bound, so the index always falls inside ALLIANCE_DESC_KEYS.
    /// A description made only of spaces is not empty and is returned unchanged.
    /// </summary>
    public string GetValidDesc(string desc)
    {
        if (desc == null || desc.Equals(string.Empty))
        {
            int index = UnityEngine.Random.Range(0, kAlliances.ALLIANCE_DESC_KEYS.Count);
            return Singleton<cLocale>.Instance.GetString(kAlliances.ALLIANCE_DESC_KEYS[index]);
        }
        return desc;
    }

    /// <summary>
    /// IsTrue and IsFalse each test one exact value. A value that is neither, or is absent, makes
    /// both return false, which lets DisbandComplete tell three outcomes apart.
    /// </summary>
    public bool IsTrue(string key, Dictionary<string, object> dict)
    {
        string val = GenericHelper.GetString(key, dict);
        if (val != null && val.Equals("5002"))
        {
            return true;
        }
        return false;
    }

    public bool IsFalse(string key, Dictionary<string, object> dict)
    {
        string val = GenericHelper.GetString(key, dict);
        if (val != null && val.Equals("5003"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets both outputs in one pass using the same entry choice as GetRankTitle. The defaults, an
    /// empty title and memberRank_8, are kept when nothing matches. For rank 3 the badge number is
    /// the entry index plus one, so index 2 gives memberRank_3 and index 4 gives memberRank_5.
    /// </summary>
    public void SetTitleAndRank(int rank, int warPoints, out string title, out string badgeName)
    {
        title = string.Empty;
        badgeName = "memberRank_" + 8;
        if (rank == 1)
        {
            Dictionary<string, object> warlord_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[0]) as Dictionary<string, object>;
            if (warlord_setting != null)
            {
                title = GetLocalizedTitleString(warlord_setting);
                badgeName = "memberRank_" + 1;
            }
        }
        else if (rank == 2)
        {
            Dictionary<string, object> warchief_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[1]) as Dictionary<string, object>;
            if (warchief_setting != null)
            {
                title = GetLocalizedTitleString(warchief_setting);
                badgeName = "memberRank_" + 2;
            }
        }
        else if (rank == 3 && Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count > 0)
        {
            for (int i = 2; i < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count; i++)
            {
                Dictionary<string, object> member_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[i]) as Dictionary<string, object>;
                if (member_setting != null)
                {
                    int warPointRequirement = GenericHelper.GetInt("i494", member_setting);
                    if (warPoints >= warPointRequirement)
                    {
                        title = GetLocalizedTitleString(member_setting);
                        badgeName = "memberRank_" + (i + 1);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Follows the same badge rule as SetTitleAndRank but without the title. Ranks 1 and 2 get
    /// their badge only when their entry is a dictionary; otherwise memberRank_8 is returned.
    /// </summary>
    public string GetRankSpriteName(int rank, int warPoints)
    {
        string badgeName = "memberRank_" + 8;

        if (rank == 1)
        {
            Dictionary<string, object> warlord_setting = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[0] as Dictionary<string, object>;
            if (warlord_setting != null)
            {
                badgeName = "memberRank_" + 1;
            }
        }
        else if (rank == 2)
        {
            Dictionary<string, object> warchief_setting = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[1] as Dictionary<string, object>;
            if (warchief_setting != null)
            {
                badgeName = "memberRank_" + 2;
            }
        }
        else if (rank == 3 && Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count > 0)
        {
            for (int i = 2; i < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray.Count; i++)
            {
                Dictionary<string, object> member_setting = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[i] as Dictionary<string, object>;
                if (member_setting != null)
                {
                    int warPointRequirement = GenericHelper.GetInt("i494", member_setting);
                    if (warPoints >= warPointRequirement)
                    {
                        badgeName = "memberRank_" + (i + 1);
                        break;
                    }
                }
            }
        }

        return badgeName;
    }

    /// <summary>
    /// Takes rank and war points from the local player's PlayerData rather than from arguments. For
    /// rank 3 it scans the whole list from index 0, skips any entry whose i484 is not 3, and
    /// returns i538 of the first remaining entry whose i494 requirement is met. Returns 0 when
    /// nothing matches.
    /// </summary>
    public int GetSupplyLimit()
    {
        int rank = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank;
        int warPoints = Singleton<cData>.Instance.PlayerData.HonourPts;

        int supplyLimit = 0;
        switch (rank)
        {
            case 1:
                Dictionary<string, object> warlord_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[0]) as Dictionary<string, object>;
                if (warlord_setting != null)
                {
                    supplyLimit = GenericHelper.GetInt("i538", warlord_setting);
                }
                break;

            case 2:
                Dictionary<string, object> warchief_setting = (Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray[1]) as Dictionary<string, object>;
                if (warchief_setting != null)
                {
                    supplyLimit = GenericHelper.GetInt("i538", warchief_setting);
                }
                break;

            case 3:
                List<object> rank_array = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceRanksSettingArray;
                for (int i = 0; i < rank_array.Count; i++)
                {
                    Dictionary<string, object> member_setting = rank_array[i] as Dictionary<string, object>;
                    int rankNumber = GenericHelper.GetInt("i484", member_setting);
                    if (rankNumber != 3)
                    {
                        continue;
                    }
                    
                    int warPointRequirement = GenericHelper.GetInt("i494", member_setting);
                    if (warPoints >= warPointRequirement)
                    {
                        supplyLimit = GenericHelper.GetInt("i538", member_setting);
                        break;
                    }
                }
                break;
        }
        return supplyLimit;
    }

    /// <summary>
    /// Quality 3 gives Supply_High and 2 gives Supply_Good. Any other value, including the default
    /// 1, gives Supply_Medium.
    /// </summary>
    public string GetSupplyCrateName(int rank, int warPoints)
    {
        int quality = GetSupplyQuality(rank, warPoints);
        string tierString = "Medium";
        if (quality == 3)
        {
            tierString = "High";
        }
        else if (quality == 2)
        {
            tierString = "Good";
        }
        return "Supply_" + tierString;
    }

    /// <summary>
    /// The result is not clamped, so a limit of 5 with 7 supplies sent gives -2.
    /// </summary>
    public int GetRemainingSupplies()
    {
        return GetSupplyLimit() - Singleton<cData>.Instance.PlayerData.SuppliesSentCount;
    }

    /// <summary>
    /// Only forwards to cAllianceManager and changes no state here.
    /// </summary>
    public void AllianceDisbandedOrPlayerKicked()
    {
        Singleton<cAllianceManager>.Instance.AllianceDisbandedOrPlayerKicked();
    }
}
