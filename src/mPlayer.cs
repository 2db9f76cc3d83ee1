/*
 * Holds one player's state, built once from a dictionary whose values are read by key through
 * GenericHelper, then read and changed through plain properties. The constructor fills stats,
 * skills, caps, counters and league strings from that dictionary. It sets fixed starting values
 * for war, mail and news state, and creates empty collections for heroes, VIP hero counts, owned
 * items, inbox, news and item counters. After loading, four scores are floored at zero. Only the
 * Energy and Stamina setters add logic, clamping each value to its current cap, so a cap should be
 * set before the value it limits.
 */
using System;
using System.Collections.Generic;

public class mPlayer {
    protected int gold;
    protected int gems;
    protected int experience;
    protected int reputation;
    protected int level;
    protected int health;
    protected int stamina;
    protected int energy;
    protected int skillAttack;
    protected int skillDefense;
    protected int skillEnergy;
    protected int skillHealth;
    protected int skillStamina;
    protected int skillFarming;
    protected int skillPoints;
    protected int fightsWon;
    protected int fightsLost;
    protected int hitKills;
    protected int hitDeaths;
    protected int mapLevel;
    protected int armyCount;
    protected int bankCoins;
    /// <summary>
    /// Not read from the dictionary; the constructor starts it at -1.
    /// </summary>
    protected int remainingStaminaCount;
    /// <summary>
    /// Stored as an int; the constructor starts it at 0 through its property.
    /// </summary>
    protected int isSpyPersonIsWarOpponent;
    /// <summary>
    /// Energy and Stamina clamp against energyCap and staminaCap when set through their properties;
    /// healthCap and reputationCap are stored, but no setter here checks against them.
    /// </summary>
    protected int energyCap;
    protected int staminaCap;
    protected int healthCap;
    protected int reputationCap;
    protected int honourPts; 
    protected int leagueStars;
    

    /// <summary>
    /// Not loaded; the constructor always sets it to 1.
    /// </summary>
    protected int gender;
    protected int  asn_count;
    protected string playername;
    /// <summary>
    /// Starts as "5010" and is replaced only by a loaded value that is non-null and differs from
    /// that text.
    /// </summary>
    protected string emailID;
    protected string emailQuestStatus;
    protected int sendGiftCount;
    protected int openGiftCount;
    protected int suppliesSentCount;
    protected int suppliesOpenedCount;
    /// <summary>
    /// The three war fields start at fixed values (null, 1 and -1) rather than dictionary values.
    /// </summary>
    protected string warId;
    protected int warStatus;
    protected int warType;
    protected mHero leftGuardian;
    protected mHero leftHand;
    protected mHero leader;
    protected mHero rightHand;
    protected mHero rightGuardian;
    protected Dictionary<string, mHero> heroDictionary;
    protected Dictionary<int, int> vipHeroCountDictionary;
    /// <summary>
    /// Holds the caller's dictionary object itself, not a copy, so later changes the caller makes
    /// to it are visible here.
    /// </summary>
    protected Dictionary<string, object> loadDictionary;
    /// <summary>
    /// Kept apart from ItemCounterDic; both start empty, and nothing in this class moves counts
    /// between them.
    /// </summary>
    protected Dictionary<int, int> ownedItemsCounts;
    /// <summary>
    /// The constructor does not assign it, so VipGiftsArray returns null until a caller sets it.
    /// </summary>
    protected List<object> vipGiftsArray;
    protected Dictionary<string , object > inboxMessages;
    protected Dictionary <string , object > news;
    /// <summary>
    /// Kept as a string and starts null; no parsing happens here.
    /// </summary>
    protected string latestMessageTimestamp;
    protected int newMailCount;
    protected int unreadNewsCount;
    protected int readSystemNewsCount;
    protected int vipTier;
    protected int totalSpending;
    /////LEAGUEDUEL/////
    protected string currentLeague;
    protected string tournamentLeague;
    protected string tournamentGroup;
    protected string isInPreviousTournament;
    /////LEAGUEDUEL/////

    //Group
    protected mAlliance allianceInfo;
    protected bool isFreeRenameAvailable; 
    /// <summary>
    /// Loaded and floored at 0 in the constructor; the AttackScore setter accepts negative values
    /// unchanged.
    /// </summary>
    private int attackScore;
    public int AttackScore {
        get {
            return attackScore;
        }
        set {
            attackScore = value;
        }
    }

    /// <summary>
    /// Built in the constructor from the same dictionary the player is read from.
    /// </summary>
    public mAlliance AllianceInfo {
        get {
            return allianceInfo;
        }
        set {
            allianceInfo = value;
        }
    }

    private int defenseScore;
    public int DefenseScore {
        get {
            return defenseScore;
        }
        set {
            defenseScore = value;
        }
    }

    private int reputationPercentage;
    public int ReputationPercentage {
        get {
            return reputationPercentage;
        }
        set {
            reputationPercentage = value;
        }
    }

    private int baseDefense;
    public int BaseDefense {
        get {
            return baseDefense;
        }
        set {
            baseDefense = value;
        }
    }
    /// <summary>
    /// Created empty in the constructor, so it is non-null unless a caller replaces it.
    /// </summary>
    private mItemCounter itemCounterDic;
    public mItemCounter ItemCounterDic
    {
        get
        {
            return itemCounterDic;
        }
        set
        {
            itemCounterDic = value;
        }
    }
    public mPlayer(Dictionary <string, object> dict){
        // Stores the reference first, before any fields are read from it.
        this.loadDictionary= dict;
        allianceInfo = new mAlliance (dict);
        // Assigned through the property, which stores this new empty dictionary.
        OwnedItemsCounts = new Dictionary<int, int> ();
        IsSpyPersonIsWarOpponent =0;
        // Each GetInt call reads one key of the dictionary; what comes back for a missing key is
        // decided inside GenericHelper.
        gold = GenericHelper.GetInt("i22", dict);
        gems = GenericHelper.GetInt("i17", dict);
        experience =  GenericHelper.GetInt("i34",dict);
        level =  GenericHelper.GetInt("i28",dict);
        // Written to the field, not the Energy property: energyCap is still 0 at this point, so
        // the setter would clamp any positive energy down to 0.
        energy =  GenericHelper.GetInt("i99",dict);
        reputation =  GenericHelper.GetInt("i26",dict);
        health =  GenericHelper.GetInt("i20",dict);
        // Written to the field for the same reason as energy, since staminaCap is loaded only
        // later.
        stamina =  GenericHelper.GetInt("i16",dict);

        // These two go through their properties, which only store the value.
        HonourPts =  GenericHelper.GetInt("i3245", dict);
        LeagueStars =  GenericHelper.GetInt("i3464", dict);

        skillAttack =  GenericHelper.GetInt("i13",dict);
        skillDefense =  GenericHelper.GetInt("i23",dict);
        skillHealth =  GenericHelper.GetInt("i18",dict);
        skillEnergy =  GenericHelper.GetInt("i76",dict);
        skillStamina =  GenericHelper.GetInt("i14",dict);
        skillFarming =  GenericHelper.GetInt("i19",dict);
        skillPoints =  GenericHelper.GetInt("i21",dict);
        fightsWon =  GenericHelper.GetInt("i27",dict);
        fightsLost =  GenericHelper.GetInt("i12",dict);
        hitKills =  GenericHelper.GetInt("i24",dict);
        hitDeaths =  GenericHelper.GetInt("i25",dict);
        mapLevel =  GenericHelper.GetInt("i54",dict);
        armyCount =  GenericHelper.GetInt("i15",dict);
        bankCoins =  GenericHelper.GetInt("i172",dict);
        gender = 1;
        // Caps load after energy and stamina and go straight to fields, so a loaded energy or
        // stamina above its cap is kept as loaded.
        energyCap =  GenericHelper.GetInt("i102",dict);
        staminaCap =  GenericHelper.GetInt("i101", dict);
        healthCap =  GenericHelper.GetInt("i100", dict);
        reputationCap =  GenericHelper.GetInt("i180", dict);
        vipTier  = GenericHelper.GetInt("i3290",dict);
        totalSpending  = GenericHelper.GetInt("i3291",dict);
        // Both strings start as "5010", and the checks below keep that text when the loaded value
        // is null or equal to it.
        emailID = "5010";
        emailQuestStatus="5010";

        /////LEAGUEDUEL/////
        currentLeague = GenericHelper.GetString("i3461", dict);
        tournamentLeague = GenericHelper.GetString("i3462", dict);
        tournamentGroup = GenericHelper.GetString("i3463", dict);
        isInPreviousTournament = GenericHelper.GetString("i3472", dict);
        /////LEAGUEDUEL/////

        remainingStaminaCount = -1;
        asn_count= GenericHelper.GetInt("i416",dict);
        playername =  GenericHelper.GetString("i31",dict);
        // The key is looked up once to test for null and again to read it, so tmpEmail stays null
        // when the lookup gives null.
        string tmpEmail = null;
        if(GenericHelper.GetString("i188",dict)!=null)
            tmpEmail = GenericHelper.GetString("i188",dict);
        // Equals is called on a non-null tmpEmail, so the null test must come first to avoid a
        // NullReferenceException.
        if(tmpEmail != null && !tmpEmail.Equals("5010")) {
            emailID = GenericHelper.GetString("i188",dict);
        }
        string tmpEQuestStatus = null;
        if(GenericHelper.GetString("i695",dict)!=null)
            tmpEQuestStatus = GenericHelper.GetString("i695",dict);
        // Same rule as the email: a null or "5010" status leaves the default in place.
        if( tmpEQuestStatus != null && !tmpEQuestStatus.Equals("5010")) {
            emailQuestStatus = GenericHelper.GetString("i695",dict);
            if(emailQuestStatus.Equals("2")) {
            }
        }

        // Gift and supply counters are loaded as ints with no range check.
        sendGiftCount =  GenericHelper.GetInt("i550",dict);
        openGiftCount =  GenericHelper.GetInt("i557",dict);

        suppliesSentCount =  GenericHelper.GetInt("i549",dict);
        suppliesOpenedCount =  GenericHelper.GetInt("i556",dict);
        // Rename
        if(GenericHelper.GetString("i3475", dict)== "5002") {
            // String == compares contents in C#, so only the exact text "5002" sets the flag; null
            // or any other value leaves it false.
            isFreeRenameAvailable = true;
        }
        else {
            isFreeRenameAvailable = false;
        }
        // War state is not loaded from the dictionary; every new player starts with these same
        // three values.
        warId = null;
        warStatus = 1;
        warType = -1;
        // Goes through the auto-property; like remainingStaminaCount it starts at -1.
        RemainingSkillPoints = -1;
        // Fresh, empty collections, so a newly built player has no heroes, VIP hero counts,
        // messages or news until callers fill them.
        heroDictionary = new Dictionary<string,  mHero> ();
        vipHeroCountDictionary = new  Dictionary<int, int>();
        inboxMessages = new Dictionary<string, object> ();
        news = new Dictionary<string, object>();
        latestMessageTimestamp = null;

        // Mail and news counters always start at 0, whatever the dictionary holds.
        newMailCount = 0;
        unreadNewsCount = 0;
        readSystemNewsCount = 0;
        ItemCounterDic = new mItemCounter();
        //Extension
        soldiersUnit = new mIsoObjectExt();

        // Read into fields first, then floored below; the floors run only here, not in the
        // setters.
        attackScore = GenericHelper.GetInt("i3333", dict);
        defenseScore = GenericHelper.GetInt("i3334", dict);
        baseDefense = GenericHelper.GetInt("i169", dict);
        reputationPercentage = GenericHelper.GetInt("i166", dict);

        // Each negative score becomes 0 and others stay as loaded: -12 becomes 0, while 40 stays
        // 40.
        attackScore = attackScore < 0 ? 0 : attackScore;
        defenseScore = defenseScore < 0 ? 0 : defenseScore;
        baseDefense = baseDefense < 0 ? 0 : baseDefense;
        reputationPercentage = reputationPercentage < 0 ? 0 : reputationPercentage;

    }
    public int Gold {
        get{ return this.gold;}
        set{ this.gold = value;}
    }
    public int Gems {
        get{ return this.gems;}
        set{ this.gems = value;}
    }
    public int Experience {
        get{ return this.experience;}
        set{ this.experience = value;}
    }
    /// <summary>
    /// Returns the dictionary object itself, so callers that add or remove entries change this
    /// player's counts directly.
    /// </summary>
    public Dictionary<int,int> OwnedItemsCounts {
        get{return ownedItemsCounts;}
        set{ ownedItemsCounts = value;}
    }
    public List<object> VipGiftsArray {
        get{
            return vipGiftsArray;
        }
        set{ vipGiftsArray = value;}
    }
    public int Energy {
        get{ return this.energy;}
        // Clamps only from above: with energyCap 50, Energy = 70 stores 50, while Energy = -5
        // stores -5.
        set{ 
            this.energy = value;
            if(this.energy > this.energyCap) {
                this.energy = this.energyCap;
            }
        }
    }
    public int VipTier {
        get{ return vipTier;}
        set{ vipTier = value;}
    }
    public int Level {
        get{ return level;}
        set{ level = value;}
    }
    public Dictionary<int,int> VipHeroCountDictionary {
        get{ return vipHeroCountDictionary;}
        set{ vipHeroCountDictionary = value;}
    }
    public int TotalSpending {
        get{ return totalSpending;}
        set{ totalSpending = value;}
    }
    public int Reputation {
        get{ return this.reputation;}
        set{ this.reputation = value;}
    }
    public int Health {
        get{ return this.health;}
        set{ this.health = value;}
    }
    public int HonourPts {
        get{ return this.honourPts;}
        set{ this.honourPts = value;}
    }
    public int LeagueStars {
        get{ return this.leagueStars;}
        set{ this.leagueStars = value;}
    }
    public int Stamina {
        get{ return this.stamina;}
        // Same upper clamp as Energy: with staminaCap 20, Stamina = 25 stores 20; there is no
        // lower bound.
        set{ 
            this.stamina = value;
            if( this.stamina > this.staminaCap) {
                this.stamina = this.staminaCap;
            }
        }
    }
    public int SkillAttack {
        get{return this.skillAttack;}
        set{this.skillAttack = value;}
    }
    public int SkillDefense {
        get{return this.skillDefense;}
        set{this.skillDefense = value;}
    }
    public int SkillHealth {
        get{return this.skillHealth;}
        set{this.skillHealth = value;}
    }
    public int SkillEnergy {
        get{return this.skillEnergy;}
        set{this.skillEnergy = value;}
    }
    public int SkillStamina {
        get{return this.skillStamina;}
        set{this.skillStamina = value;}
    }
    public int SkillFarming {
        get{return this.skillFarming;}
        set{this.skillFarming = value;}
    }
    public int SkillPoints {
        get{return this.skillPoints;}
        set{this.skillPoints = value;}
    }
    public int FightsWon {
        get{return this.fightsWon;}
        set{this.fightsWon = value;}
    }
    public int FightsLost {
        get{return this.fightsLost;}
        set{this.fightsLost= value;}
    }
    public int HitKills {
        get{return this.hitKills;}
        set{this.hitKills = value;}
    }
    public int HitDeaths {
        get{return this.hitDeaths;}
        set{this.hitDeaths = value;}
    }
    public int MapLevel {
        get{return this.mapLevel;}
        set{this.mapLevel = value;}
    }
    public int ArmyCount {
        get{return  this.armyCount;}
        set{this.armyCount = value;}
    }
    public int BankCoins {
        get{return this.bankCoins;}
        set{this.bankCoins = value;}
    }
    /// <summary>
    /// Changing the cap does not touch energy: lowering it from 50 to 30 leaves energy at 50 until
    /// Energy is next set.
    /// </summary>
    public int EnergyCap {
        get{return this.energyCap;}
        set{ this.energyCap = value;}
    }
    /// <summary>
    /// Like EnergyCap, changing the cap leaves stamina as it is until Stamina is set again.
    /// </summary>
    public int StaminaCap {
        get{return this.staminaCap;}
        set{ this.staminaCap =value;}
    }
    public int HealthCap {
        get{return this.healthCap;}
        set{this.healthCap = value;}
    }
    public int ReputationCap {
        get{return this.reputationCap;}
        set{this.reputationCap = value;}
    }
    public int Asn_count {
        get{return this.asn_count;}
        set{this.asn_count = value;}
    }
    public int Gender {
        get{return this.gender;}
        set{this.gender = value;}
    }
    /// <summary>
    /// Loaded as a string in the constructor and stored as given.
    /// </summary>
    public string PlayerName {
        get{return this.playername;}
        set{this.playername = value;}
    }
    public string EmailID {
        get{return this.emailID;}
        set{this.emailID = value;}
    }
    public string EmailQuestStatus {
        get{return this.emailQuestStatus;}
        set{this.emailQuestStatus = value;}
    }
    public int SendGiftCount {
        get{return this.sendGiftCount;}
        set{this.sendGiftCount = value;}
    }
    public int OpenGiftCount {
        get{return this.openGiftCount;}
        set{this.openGiftCount = value;}
    }
    public int SuppliesSentCount {
        get{return this.suppliesSentCount;}
        set{this.suppliesSentCount = value;}
    }
    /// <summary>
    /// An int rather than a bool; the constructor sets it to 0.
    /// </summary>
    public int IsSpyPersonIsWarOpponent {
        get{return isSpyPersonIsWarOpponent;}
        set{isSpyPersonIsWarOpponent = value;}
    }
    /// <summary>
    /// Starts at -1, which the constructor sets instead of a loaded value.
    /// </summary>
    public int RemainingStaminaCount
    {
        get {
            return remainingStaminaCount;
        }
        set {
            remainingStaminaCount = value;
        }
    }
    public string WarId
    {
        get
        {
            return warId;
        }
        set
        {
            warId = value;
        }
    }
    /// <summary>
    /// Starts at 1 from the constructor; no values are checked here.
    /// </summary>
    public int WarStatus
    {
        get
        {
            return warStatus;
        }
        set
        {
            warStatus = value;
        }
    }
    /// <summary>
    /// Starts at -1 from the constructor; stored without validation.
    /// </summary>
    public int WarType
    {
        get
        {
            return warType;
        }
        set
        {
            warType = value;
        }
    }

    /// <summary>
    /// Auto-property with no backing field of its own; the constructor sets it to -1.
    /// </summary>
    public int RemainingSkillPoints {
        get;
        set;
    }

    /// <summary>
    /// The five hero slots are never set by the constructor, so each reads null until assigned.
    /// Nothing here ties them to HeroDictionary.
    /// </summary>
    public mHero LeftGuardian {
        get {
            return leftGuardian;
        }
        set {
            leftGuardian = value;
        }
    }

    public int SuppliesOpenedCount {
        get {
            return suppliesOpenedCount;
        }
        set {
            suppliesOpenedCount = value;
        }
    }

    public mHero LeftHand {
        get {
            return leftHand;
        }
        set {
            leftHand = value;
        }
    }

    public mHero Leader {
        get {
            return leader;
        }
        set {
            leader = value;
        }
    }

    public mHero RightHand {
        get {
            return rightHand;
        }
        set {
            rightHand = value;
        }
    }

    public mHero RightGuardian {
        get {
            return rightGuardian;
        }
        set {
            rightGuardian = value;
        }
    }

    /// <summary>
    /// Null at start; stored as text with no format check.
    /// </summary>
    public string LatestMessageTimestamp {
        get {
            return latestMessageTimestamp;
        }
        set {
            latestMessageTimestamp = value;
        }
    }

    /// <summary>
    /// Keyed by string; the constructor creates it empty, and the setter swaps in the caller's
    /// dictionary object.
    /// </summary>
    public Dictionary<string, mHero> HeroDictionary {
        get {
            return heroDictionary;
        }
        set {
            heroDictionary = value;
        }
    }

    /// <summary>
    /// Values are typed as object, so readers must cast entries to their real types.
    /// </summary>
    public Dictionary<string, object> InboxMessages {
        get {
            return inboxMessages;
        }
        set {
            inboxMessages = value;
        }
    }

    /// <summary>
    /// Created in the constructor, so SoldierUnit is non-null unless a caller replaces it.
    /// </summary>
    private mIsoObjectExt soldiersUnit;
    public mIsoObjectExt SoldierUnit {
        get {
            return soldiersUnit;
        }
        set {
            soldiersUnit = value;
        }
    }

    /// <summary>
    /// Starts empty, like InboxMessages; the setter stores whatever dictionary the caller passes,
    /// including null.
    /// </summary>
    public Dictionary<string, object> News {
        get {
            return news;
        }
        set {
            news = value;
        }
    }

    /// <summary>
    /// Not loaded from the dictionary; starts at 0 and changes only through this setter.
    /// </summary>
    public int NewMailCount {
        get {
            return newMailCount;
        }
        set {
            newMailCount = value;
        }
    }

    /// <summary>
    /// Starts at 0; nothing in this class updates it as entries are added to News.
    /// </summary>
    public int UnreadNewsCount {
        get {
            return unreadNewsCount;
        }
        set {
            unreadNewsCount = value;
        }
    }

    /// <summary>
    /// Starts at 0 and is kept apart from unreadNewsCount; neither setter adjusts the other.
    /// </summary>
    public int ReadSystemNewsCount {
        get {
            return readSystemNewsCount;
        }
        set {
            readSystemNewsCount = value;
        }
    }

    /////LEAGUEDUEL/////
    public string CurrentLeague {
        get {
            return currentLeague;
        }
        set {
            currentLeague = value;
        }
    }
    /// <summary>
    /// The four league strings are read as text in the constructor and stored as given, without
    /// parsing.
    /// </summary>
    public string TournamentLeague {
        get {
            return tournamentLeague;
        }
        set {
            tournamentLeague = value;
        }
    }
    public string TournamentGroup {
        get {
            return tournamentGroup;
        }
        set {
            tournamentGroup = value;
        }
    }
    /// <summary>
    /// Held as a string rather than a bool, exactly as read from the dictionary.
    /// </summary>
    public string IsInPreviousTournament {
        get {
            return isInPreviousTournament;
        }
        set {
            isInPreviousTournament = value;
        }
    }
    /////LEAGUEDUEL/////

    //Rename
    public bool IsFreeRenameAvailable {
        get {
            return isFreeRenameAvailable;
        }
        // Changes only this flag; its starting value came from the "5002" check in the
        // constructor.
        set {
            isFreeRenameAvailable = value;
        }
    }
}
