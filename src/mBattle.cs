/*
 * Holds one battle's data: the two players, their equipment, outcome flags, league changes,
 * rewards and the battle steps, keyed by step number as text. A counter selects the current step.
 * executeNextStep advances the counter, and HasMoreTurns reports whether it can still advance;
 * both compare it with the step count. The constructor creates the players, equipment lists, step
 * dictionary and stake, and leaves the per-side data dictionaries null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class mBattle {

    // counter for battle instructions so we can keep track of the active instruction
    int _battleStepsCounter = 0;
    /// <summary>
    /// The public setter can reset or jump the counter, and CurrentStep follows whatever value it
    /// holds.
    /// </summary>
    public int BattleStepsCounter
    {
        get { return _battleStepsCounter; }
        set { _battleStepsCounter = value; }
    }

    string _battleUID;
    public string BattleUID
    {
        get { return this._battleUID; }
        set { this._battleUID = value; }
    }

    List<mIsoObjectExt> _atkEquipmentArray;
    public List<mIsoObjectExt> AttackerEquipmentArray
    {
        get { return this._atkEquipmentArray; }
        set { this._atkEquipmentArray = value; }
    }

    List<mIsoObjectExt> _defEquipmentArray;
    public List<mIsoObjectExt> DefenderEquipmentArray
    {
        get { return this._defEquipmentArray; }
        set { this._defEquipmentArray = value; }
    }

    // *********** battle player detail ***********
    mBattlePlayer _atkBattlePlayer;
    public mBattlePlayer AttackerPlayer
    {
        get { return this._atkBattlePlayer; }
        set { this._atkBattlePlayer = value; }
    }

    mBattlePlayer _defBattlePlayer;
    public mBattlePlayer DefenderPlayer
    {
        get { return this._defBattlePlayer; }
        set { this._defBattlePlayer = value; }
    }

    #region battle steps management
    /// <summary>
    /// Keys are step numbers written as decimal text, the form CurrentStep uses to look them up.
    /// </summary>
    public Dictionary<string, mBattleStep> BattleSteps
    {
        get;
        set;
    }

    public mBattle()
    {
        AttackerEquipmentArray = new List<mIsoObjectExt>();
        DefenderEquipmentArray = new List<mIsoObjectExt>();

        AttackerPlayer = new mBattlePlayer();
        DefenderPlayer = new mBattlePlayer();
        BattleSteps = new Dictionary<string, mBattleStep>();
        battleStake = new mBattleStake();
    }

    public mBattleStep CurrentStep {
        get {
            // The key is built by string concatenation, so a counter of 2 looks up "2".
            return GenericHelper.GetValue(BattleSteps, "" + BattleStepsCounter);
        }
    }

    /// <summary>
    /// Advances only while the counter is below the step count: with 3 steps it goes 0, 1, 2, 3,
    /// then returns false and stays at 3.
    /// </summary>
    public bool executeNextStep() {
        if (BattleStepsCounter < this.BattleSteps.Count) {
            BattleStepsCounter++;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same test as executeNextStep without moving the counter; with 3 steps it is true until the
    /// counter reaches 3.
    /// </summary>
    public bool HasMoreTurns()
    {        
        if (BattleStepsCounter < this.BattleSteps.Count) {
            return true;
        }
        return false;
    }
    #endregion

    int _atkTotalEuipmentUsed;
    public int AttackerTotalEuipmentUsed
    {
        get { return this._atkTotalEuipmentUsed; }
        set { this._atkTotalEuipmentUsed = value; }
    }

    int _defTotalEuipmentUsed;
    public int DefenderTotalEuipmentUsed
    {
        get { return this._defTotalEuipmentUsed; }
        set { this._defTotalEuipmentUsed = value; }
    }

    /// <summary>
    /// Set on its own; nothing here ties it to BattleSteps.Count, which the turn checks use.
    /// </summary>
    int _totalBattleSteps;
    public int TotalBattleSteps
    {
        get { return this._totalBattleSteps; }
        set { this._totalBattleSteps = value; }
    }

    bool _atkWon;
    public bool AttackerWon
    {
        get { return this._atkWon; }
        set { this._atkWon = value; }
    }

    bool _atkFlees;
    public bool AttackerFlees
    {
        get { return this._atkFlees; }
        set { this._atkFlees = value; }
    }

    int _battleTime;
    public int BattleTime
    {
        get { return this._battleTime; }
        set { this._battleTime = value; }
    }

    /// <summary>
    /// Left null by the constructor, so it must be assigned before it is read.
    /// </summary>
    Dictionary<string, object> _atk_data;
    public Dictionary<string, object> Attacker_data
    {
        get { return this._atk_data; }
        set { this._atk_data = value; }
    }

    Dictionary<string, object> _def_data; 
    public Dictionary<string, object> Defender_data
    {
        get { return this._def_data; }
        set { this._def_data = value; }
    }

    int _leaguePromoted;
    public int LeaguePromoted
    {
        get { return this._leaguePromoted; }
        set { this._leaguePromoted = value; }
    }
    
    int _leagueDemotedInCaseFlee;
    public int LeagueDemotedInCaseFlee
    {
        get { return this._leagueDemotedInCaseFlee; }
        set { this._leagueDemotedInCaseFlee = value; }
    }

    /// <summary>
    /// Created in the constructor with every reward at zero.
    /// </summary>
    mBattleStake battleStake;
    public mBattleStake BattleStake {
        get { return battleStake; }
        set { this.battleStake = value; }
    }
}
