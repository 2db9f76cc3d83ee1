/*
 * Holds one side's battle state: name, level, scores, coins, HP with its shield and cap, five card
 * slots, and buffs with their sprites. HP writes never store a negative value, and each one
 * records the value it replaces in PreviousHealth. getAdjustedHealthIncrement spreads a leftover
 * remainder over successive health increments, one unit per call. The constructor zeroes the
 * counters, sets level to 1 and creates the buff list and sprite dictionary, leaving the name and
 * card slots null.
 */
using System.Collections.Generic;
using UnityEngine;

public class mBattlePlayer
{
    private string name;
    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    private int level;
    public int Level
    {
        get { return this.level; }
        set { this.level = value; }
    }

    private int attackScore;
    public int AttackScore
    {
        get { return this.attackScore; }
        set { this.attackScore = value; }
    }

    private int defenseScore;
    public int DefenseScore
    {
        get { return this.defenseScore; }
        set { this.defenseScore = value; }
    }

    private int openCoins;
    public int OpenCoins
    {
        get { return this.openCoins; }
        set { this.openCoins = value; }
    }

    private int def_vaultCoins;
    public int Def_vaultCoins
    {
        get { return this.def_vaultCoins; }
        set { this.def_vaultCoins = value; }
    }

    private int def_minRaidLoot;
    public int Def_minRaidLoot
    {
        get { return this.def_minRaidLoot; }
        set { this.def_minRaidLoot = value; }
    }

    private int hp;
    public int Hp
    {
        get { return this.hp; }
        // Negative values are stored as 0, and every write first copies the old HP into
        // PreviousHealth; setting -5 when hp is 30 gives Hp 0 and PreviousHealth 30.
        set
        {
            if (value < 0)
            {
                value = 0;
            }

            this.PreviousHealth = this.hp;           
            this.hp = value;
        }
    }

    private int healthCap;
    public int HealthCap
    {
        get { return this.healthCap; }
        set { this.healthCap = value; }
    }

    private int mod_HPShield;
    public int Mod_HPShield
    {
        get { return this.mod_HPShield; }
        set { this.mod_HPShield = value; }
    }

    /// <summary>
    /// Not stored separately; it always reads HealthCap.
    /// </summary>
    public int InitialHp
    {
        get {
            return this.HealthCap;
        }
    }

    private int initialHPShield;
    public int InitialHPShield
    {
        get { return this.initialHPShield; }
        set { this.initialHPShield = value; }
    }

    private bool resetHPFlagForUI;

    public bool ResetHPFlagForUI
    {
        get { return resetHPFlagForUI; }
        set { resetHPFlagForUI = value; }
    }

    #region card slot management
    mCardSlot _leaderSlot;
    public mCardSlot LeaderSlot
    {
        get { return _leaderSlot; }
        set { _leaderSlot = value; }
    }

    mCardSlot _rHandSlot;
    public mCardSlot RHandSlot
    {
        get { return _rHandSlot; }
        set { _rHandSlot = value; }
    }

    mCardSlot _lHandSlot;
    public mCardSlot LHandSlot
    {
        get { return _lHandSlot; }
        set { _lHandSlot = value; }
    }

    mCardSlot _lGuardSlot;
    public mCardSlot LGuardSlot
    {
        get { return _lGuardSlot; }
        set { _lGuardSlot = value; }
    }

    mCardSlot _rGuardSlot;
    public mCardSlot RGuardSlot
    {
        get { return _rGuardSlot; }
        set { _rGuardSlot = value; }
    }
    #endregion

    #region buffs - also used as a strategy to store the buff sprites for the battle screen
    List<mPlayerBuff> _buffs;
    public List<mPlayerBuff> Buffs
    {
        get
        {
            return this._buffs;
        }
        
        set {
            this._buffs = value;
        }
    }
    #endregion
    
    #region hp - changed for battle animation
    int previousHealth;
    public int PreviousHealth
    {
        get { return previousHealth; }
        set { previousHealth = value; }
    }

    int healthIncrement;
    public int HealthIncrement
    {
        get { return healthIncrement; }
        set { healthIncrement = value; }
    }

    int remainingAdjustmentHealth;
    public int RemainingAdjustmentHealth
    {
        get { return remainingAdjustmentHealth; }
        set { remainingAdjustmentHealth = value; }
    }

    /// <summary>
    /// Returns HealthIncrement, one larger in magnitude while RemainingAdjustmentHealth has the
    /// same sign, and moves that remainder one step toward zero on each such call. For example,
    /// increment 3 with remainder 2 gives 4, 4, then 3 from then on; increment -3 with remainder -1
    /// gives -4, then -3. A zero or opposite-signed value returns the increment unchanged and
    /// leaves the remainder as it is.
    /// </summary>
    public int getAdjustedHealthIncrement() {

        if(HealthIncrement > 0 && RemainingAdjustmentHealth > 0) {
             RemainingAdjustmentHealth--;
            return HealthIncrement + 1;
        }
        else if(HealthIncrement < 0 && RemainingAdjustmentHealth < 0) {
            RemainingAdjustmentHealth++;
            return HealthIncrement - 1;
            }
        
        return HealthIncrement;
    }

    int deltaHealthAmount;
    public int DeltaHealthAmount
    {
        get { return deltaHealthAmount; }
        set { deltaHealthAmount = value; }
    }
    #endregion

    Dictionary<string, GameObject> buffSpritesDic;
    public Dictionary<string, GameObject> BuffSpritesDic {
        get { return buffSpritesDic; }
        set { buffSpritesDic = value; }
    }

    public mBattlePlayer()
    {
        this.ResetHPFlagForUI = false;
        this.InitialHPShield = 0;
        this.Level = 1;
        this.AttackScore = 0;
        this.DefenseScore = 0;
        this.OpenCoins = 0;
        this.Def_vaultCoins = 0;
        this.Def_minRaidLoot = 0;
        // Going through the setter also writes PreviousHealth, which is set to 0 again explicitly
        // below.
        this.Hp = 0;
        this.Mod_HPShield = 0;

        this.Buffs = new List<mPlayerBuff>();
        PreviousHealth = 0;
        HealthIncrement = 0;
        RemainingAdjustmentHealth = 0;

        buffSpritesDic = new Dictionary<string, GameObject>();
    }
}
