/*
 * Holds the rewards and honour changes at stake in one battle: win XP, coins, WP, bounty, league
 * bonus, honour gained, honour lost, and honour lost on fleeing. Every value is a plain integer
 * with no checks, and the constructor sets each one to zero, so a stake that is never filled in
 * reads as all zeros.
 */
using UnityEngine;

public class mBattleStake {

    #region battle rewards
    int battle_Win_XP;
    public int Battle_Win_XP {
        get { return this.battle_Win_XP; }
        set { this.battle_Win_XP = value; }
    }

    int battle_Win_Coins;
    public int Battle_Win_Coins
    {
        get { return this.battle_Win_Coins; }
        set { this.battle_Win_Coins = value; }
    }

    int bountyAmount;
    public int BountyAmount
    {
        get { return this.bountyAmount; }
        set { this.bountyAmount = value; }
    }

    int honourPtsGain;
    public int HonourPtsGain
    {
        get { return this.honourPtsGain; }
        set { this.honourPtsGain = value; }
    }

    int honourPtsLoss; // always -ve
    public int HonourPtsLoss
    {
        get { return this.honourPtsLoss; }
        set { this.honourPtsLoss = value; }
    }

    /// <summary>
    /// Kept apart from HonourPtsLoss; nothing here links the two amounts.
    /// </summary>
    int honourPtsLossOnFlee;
    public int HonourPtsLossOnFlee
    {
        get { return this.honourPtsLossOnFlee; }
        set { this.honourPtsLossOnFlee = value; }
    }

    int battle_Win_WP;
    public int Battle_Win_WP
    {
        get { return this.battle_Win_WP; }
        set { this.battle_Win_WP = value; }
    }

    int leagueBonus;
    public int LeagueBonus {
        get { return this.leagueBonus; }
        set { leagueBonus = value; }
    }

    /// <summary>
    /// The backing fields are zeroed directly rather than through the properties; an int field
    /// already starts at zero, so this only makes the starting values explicit.
    /// </summary>
    public mBattleStake() {

        battle_Win_XP = 0;
        battle_Win_Coins = 0;
        bountyAmount = 0;
        honourPtsGain = 0;
        honourPtsLoss = 0;
        honourPtsLossOnFlee = 0;
        battle_Win_WP = 0;
        leagueBonus = 0;
    }
    #endregion
}
