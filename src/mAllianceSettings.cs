/*
 * Holds alliance configuration: name and description limits, costs, level requirements, member and
 * page sizes, gift and supply limits, war periods and flags. The values are plain get/set
 * properties that start at zero or null. The only logic is getOpenSupplyCount, which reads a gift
 * count from the rank settings list by rank. Ranks 1 and 2 use fixed entries, and rank 3 scans
 * later entries for a war-point threshold.
 */
using System.Collections.Generic;

public class mAllianceSettings
{
    protected int allianceNameLength;
    protected int allianceDescLength;
    protected int allianceNameMinLength;
    protected int allianceDescMinLength;
    protected int allianceCreateCost;
    protected int allianceMinCreateLevel;
    protected int allianceMinJoinLevel;
    protected int allianceMaxMembers;
	protected int allianceMaxVpCount;
    protected int allianceRenameCost;
    protected int alliancePageSize;
    protected int allianceGiftSendMax;
    protected int allianceGiftOpenMax;
    protected int allianceGiftExpireMin;
    protected int allianceSupplyExpireMin;

    /// <summary>
    /// Each entry is expected to be a Dictionary&lt;string, object&gt;; getOpenSupplyCount skips
    /// entries of any other type. The constructor assigns a fresh empty list again.
    /// </summary>
    protected List<object> allianceRanksSettingArray = new List<object>();

    protected float warPreparePeriod;
    protected float warBattlePeriod;
    protected float warHistoryPeriod;
	
	protected int goldToGems;
	protected int allianceMinMemberForWar;
	protected int betaFlag;
    protected string alliancePrepLockFlag;
    protected int allianceForceWarCost;
    protected int allianceWarStaminaLimit;
    protected float allianceForceWarCooldownDuration;
    protected float allianceWarProtectionTime;

    /// <summary>
    /// Every numeric field starts at zero except allianceMinJoinLevel, which starts at -1.
    /// </summary>
    public mAllianceSettings()
    {
        allianceNameLength = 0;
        allianceDescLength = 0;
        allianceNameMinLength = 0;
        allianceDescMinLength = 0;
        allianceCreateCost = 0;
        allianceMinCreateLevel = 0;
        // -1 keeps "not found" distinct from a real level of 0.
        allianceMinJoinLevel = -1; //-1 is the default value if value not found
        allianceMaxMembers = 0;
        allianceMaxVpCount = 0;
        allianceRenameCost = 0;
        alliancePageSize = 0;
        allianceGiftSendMax = 0;
        allianceGiftOpenMax = 0;
        allianceGiftExpireMin = 0;
        allianceSupplyExpireMin = 0;
        allianceRanksSettingArray = new List<object>();

        warPreparePeriod = 0f;
        warBattlePeriod = 0f;
        warHistoryPeriod = 0f;
		
		goldToGems = 0;
		allianceMinMemberForWar = 0;
		betaFlag = 0;
        // Null until assigned.
        alliancePrepLockFlag = null;
        allianceForceWarCost = 0;
        allianceWarStaminaLimit = 0;
        allianceForceWarCooldownDuration = 0f;
        allianceWarProtectionTime = 0f;
    }

    public int AllianceDescMinLength
    {
        get { return allianceDescMinLength; }
        set { allianceDescMinLength = value; }
    }

    public int AllianceCreateCost
    {
        get { return allianceCreateCost; }
        set { allianceCreateCost = value; }
    }

    public int AllianceMinCreateLevel
    {
        get { return allianceMinCreateLevel; }
        set { allianceMinCreateLevel = value; }
    }

    public int AllianceNameLength
    {
        get { return allianceNameLength; }
        set { allianceNameLength = value; }
    }

    public float AllianceWarProtectionTime {
        get { return allianceWarProtectionTime; }
        set { allianceWarProtectionTime = value; }
    }

    public float AllianceForceWarCooldownDuration {
        get { return allianceForceWarCooldownDuration; }
        set { allianceForceWarCooldownDuration = value; }
    }

    public int AllianceWarStaminaLimit {
        get { return allianceWarStaminaLimit; }
        set { allianceWarStaminaLimit = value; }
    }

    public int AllianceForceWarCost {
        get { return allianceForceWarCost; }
        set { allianceForceWarCost = value; }
    }

    public string AlliancePrepLockFlag {
        get { return alliancePrepLockFlag; }
        set { alliancePrepLockFlag = value; }
    }

    public float WarPreparePeriod {
        get { return warPreparePeriod; }
        set { warPreparePeriod = value; }
    }

    public int AllianceMinMemberForWar {
        get { return allianceMinMemberForWar; }
        set { allianceMinMemberForWar = value; }
    }

    public int BetaFlag {
        get { return betaFlag; }
        set { betaFlag = value; }
    }

    public int AllianceMaxVpCount {
		get { return allianceMaxVpCount; }
		set { allianceMaxVpCount = value; }
	}

    public int GoldToGems {
		get { return goldToGems; }
		set { goldToGems = value; }
	}

    public float WarHistoryPeriod {
        get { return warHistoryPeriod; }
        set { warHistoryPeriod = value; }
    }

    public float WarBattlePeriod {
        get { return warBattlePeriod; }
        set { warBattlePeriod = value; }
    }

    public int AllianceSupplyExpireMin {
        get { return allianceSupplyExpireMin; }
        set { allianceSupplyExpireMin = value; }
    }

    /// <summary>
    /// The setter replaces the whole list. getOpenSupplyCount reads whatever list is current and
    /// needs it to be non-null.
    /// </summary>
    public List<object> AllianceRanksSettingArray {
        get { return allianceRanksSettingArray; }
        set { allianceRanksSettingArray = value; }
    }

    public int AllianceMaxMembers {
        get { return allianceMaxMembers; }
        set { allianceMaxMembers = value; }
    }

    public int AllianceGiftExpireMin
    {
        get { return allianceGiftExpireMin; }
        set { allianceGiftExpireMin = value; }
    }

    public int AllianceGiftOpenMax {
        get { return allianceGiftOpenMax; }
        set { allianceGiftOpenMax = value; }
    }

    public int AllianceDescLength
    {
        get { return allianceDescLength; }
        set { allianceDescLength = value; }
    }

    public int AllianceGiftSendMax {
        get { return allianceGiftSendMax; }
        set { allianceGiftSendMax = value; }
    }

    public int AlliancePageSize {
        get { return alliancePageSize; }
        set { alliancePageSize = value; }
    }

    public int AllianceRenameCost
    {
        get { return allianceRenameCost; }
        set { allianceRenameCost = value; }
    }

    public int AllianceNameMinLength
    {
        get { return allianceNameMinLength; }
        set { allianceNameMinLength = value; }
    }

    public int AllianceMinJoinLevel
    {
        get { return allianceMinJoinLevel; }
        set { allianceMinJoinLevel = value; }
    }

    /// <summary>
    /// Method to return the supply that can be given based on the rank of the alliance & warpoints
    /// </summary>
    /// <param name="rank">1 , 2 or 3 or anything else</param>
    /// <param name="warPoints">war points of the alliance</param>
    public int getOpenSupplyCount(int rank, int warPoints)
    {
        // Stays 0 when rank is not 1 to 3, when the chosen entry is not a dictionary, or when no
        // rank 3 threshold is met.
        int giftCount = 0;
        if (rank == 1)
        {
            // Rank 1 reads entry 0 directly with no count check, so the list must hold at least
            // one entry; rank 2 needs at least two.
            Dictionary<string, object> dict = allianceRanksSettingArray[0] as Dictionary<string, object>;
            if (dict != null)
            {
                giftCount = GenericHelper.GetInt("i554", dict);
            }
        }
        else if (rank == 2)
        {
            Dictionary<string, object> dict = allianceRanksSettingArray[1] as Dictionary<string, object>;
            if (dict != null)
            {
                giftCount = GenericHelper.GetInt("i554", dict);
            }
        }
        else if (rank == 3 && allianceRanksSettingArray.Count > 0)
        {
            // The first entry from index 2 whose threshold the alliance meets wins, so entries
            // must run from highest threshold down. For example, thresholds 1000, 500 and 0 with
            // counts 5, 3 and 1 and warPoints 700 fail at index 2 and return 3 from index 3.
            for (int i = 2; i < allianceRanksSettingArray.Count; i++)
            {
                Dictionary<string, object> dict = allianceRanksSettingArray[i] as Dictionary<string, object>;
                if (dict != null)
                {
                    int warPointStored = GenericHelper.GetInt("i494", dict);
                    if (warPoints >= warPointStored)
                    {
                        giftCount = GenericHelper.GetInt("i554", dict);
                        break;
                    }
                }
            }
        }

        return giftCount;
    }
}
