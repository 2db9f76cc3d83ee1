/*
 * Holds the state the rest of the game reads across scenes: server-tuned numbers, catalogs of
 * items, heroes and quests keyed by string, the player's inventory, session strings and on/off
 * switches. Nearly every member is a property that returns or replaces a private field with no
 * checks. So collections are shared by reference, and callers change them in place or swap them
 * whole. Both constructors set the same starting values but differ in a few members, so the one
 * used decides what starts null. Ignored players are read only through a copy or a lookup, and are
 * saved to the cPlayerPrefs singleton on each successful add and on every remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This file has all the variables that is used accross the game
/// The data is updated by the server NOT directly by the client
/// Variable from the server for Characters and inventory are stored here
/// Various other variables related to settings can also be stored here to be loaded across
/// all scenes
/// </summary>
public class mGameData
{

    /// <summary>
    /// Names the screens tracked by the public currentUI field. None is the first member and so has
    /// value 0, which is what currentUI holds until some code assigns it, because neither
    /// constructor touches that field. Adding members at the end keeps the numeric values of the
    /// existing ones, while inserting one in the middle shifts every value after it.
    /// </summary>
    public enum UI{

       None,
       hud,
       baseMarket,
       expansionsMarket,
       specialsMarket
    }

    /// <summary>
    /// Parameterless constructor. It gives every listed member its starting value and each
    /// collection a new empty instance, so reading DecorItems, ServerQueue, NewsFeed and the like
    /// right after construction yields an empty collection rather than null. Compared with the
    /// dictionary constructor, it starts PlistName as an empty string and CurrentPlayerInventory as
    /// an empty dictionary. It is also the one that creates EvolutionSettings, SummonSettings,
    /// EnhancementTable, LeagueTable, LeaguesData, AppleProductsConfiguration and ExpansionItems.
    /// </summary>
    public mGameData()
    {
        // Records the construction moment as whole seconds since the Unix epoch in UTC.
        // TotalSeconds is a double and the int cast drops the fraction toward zero, so 1234.9
        // seconds past the epoch is stored as 1234. This is only a starting value, and
        // ReqestTimeForServerCall can overwrite it later.
        reqestTimeForServerCall = (int) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

        // These two start at -1, whereas the counters below start at 0. Code that compares a level
        // against them sees a negative cap until a real one is assigned, so a check such as level
        // >= MaxLevelCap holds for every level from 0 up in that state.
        ZoneMasteryMaxLevel = -1;
        MaxLevelCap = -1;

        // Versions, experience, sync times and poll counters all start at 0. Nothing in this class
        // advances them; they change only when other code writes the properties.
        CatalogVersion = 0;
        LocalizationVersion = 0;
        ExpCurrentLevel = 0;
        ExpToNextLevel = 0;
        GameTimer = 0;
        GameLocalTimeAtSync = 0;
        GameServerTimeAtSync = 0;
        ServerPollCounter = 0;
        ServerPollInterval = 0;
        TotalUpdatesCount = 0;
        CurrentUpdateNumber = 0;
        
        // All five skill units and all five unit bonuses start at 0. StaminaSkillCap and
        // HealthSkillCap are not in this list and keep the field default, which is also 0.
        AttackSkillUnit = 0;
        DefenseSkillUnit = 0;
        StaminaSkillUnit = 0;
        HealthSkillUnit = 0;
        EnergySkillUnit = 0;

        AttackUnitBonus = 0;
        DefenseUnitBonus = 0;
        StaminaUnitBonus = 0;
        HealthUnitBonus = 0;
        EnergyUnitBonus = 0;

        // Fees, limits, economy rewards and regeneration values start at 0 here. Integer division
        // by EnergyRegen or StaminaRegen throws DivideByZeroException until a non-zero value has
        // been assigned.
        MinimumBounty = 0;
        HitListFee = 0;
        BankDepositCharge = 0;
        FarmPlotLimit = 0;
        FarmPlotNextLevel = 0;
        SkillResetCost = 0;
        FleeStaminaCost = 0;
        HealthCoins = 0;
		// HealthCoinsMult is a float, so the int literal 0 converts to 0f implicitly.
		HealthCoinsMult = 0;
        MarketLockLevel = 0;
        JobsEconCoins = 0;
        JobsEconExp = 0;
        FarmEconCoins = 0;
        FarmEconExp = 0;
        NextEnergySec = 0;
        NextStaminaSec = 0;
        NextHealthSec = 0;
        EnergyRegen = 0;
        StaminaRegen = 0;
        // Unlike most values in this block, these start non-zero: a diamond-to-coin ratio of 1000,
        // SellBuyRatio and MinimumRaidRep of 1 (both floats, so 1 becomes 1f), and a ServerTimeOut
        // of 30. Any code that reads them before they are reassigned works with these numbers
        // rather than with 0.
        DiamondToCoinRatio = 1000;
        SellBuyRatio = 1;
        MinimumRaidRep = 1;
        ServerTimeOut = 30;
        // Kept as one comma-separated string rather than a list. A reader has to split on commas
        // and parse each part, which for this default yields the three numbers 4, 7 and 15.
        PushNotificationDays = "4,7,15";
        PushNotificationLaunchCount = 3;
        Max_cash_property_days = 1;
        // MaxMovingCharacterCount starts at 10 and CurrentMovingCharacterCount at 0. Nothing in
        // this class ties the two together or stops the current count from passing the maximum.
        MaxMovingCharacterCount = 10;
        CurrentMovingCharacterCount = 0;
        FacebookRewardDiamond = 0;
        InviteFacebookFriendReward = 0;
        FadFlurryPercentage = 0;
		BuildingStaminaCap = 0;
		BuildingEnergyCap = 0;
		// ChatIgnoreTime starts at 5, while the other chat values further down start at 0.
		ChatIgnoreTime = 5;

        // Weather, region, offer, mob-click and fad values all start at 0, including the two
        // timestamps MobClickTimeStamp and FadTimeStamp.
        WeatherCode = 0;
        CurrentRegion = 0;
        SpyingFromRegion = 0;
        OfferCode = 0;
        MobClickCoinsReward= 0;
        MobClickDiamondsReward = 0;
        MobClickRandomization = 0;
        MobClickDiamondChance = 0;
        MobClickClientInterval = 0;
        MobClickTimeStamp = 0;

        FadReward = 0;
        FadCancelFee = 0;
        FadPeriod = 0;
        FadClientInterval = 0;
        FadTimeStamp = 0;
        SystemsNewsCounter = 0;
        maxGiftSendAllowed = 0;
        maxGiftOpenAllowed = 0;
        maxGiftDisplayWindow = 0;
        SoldierPrice = 0;
        ArmyCapacity = 0;
        // Assigned straight to the backing field rather than through MaxVipTiers. That property
        // has no logic, so the result is the same: 15.
        maxVipTiers=15;
        // 24*60*60 is a constant expression evaluated at compile time to 86400, the number of
        // seconds in a day.
        SixWavesPopupTime = 24*60*60;
        // Both the MobClick switch and the Fad switch start off.
        IsMobClickON = false;
        IsFadON = false;

        // Most switches start false. IsMusicEnable, IsSfxEnable, IsWeatherEnable and
        // IsTournamentResultShown are the ones that start true.
        IsTestMode = false;
        ShowTestNotice = false;
        IsSpyMode = false;
        FirstConnectionEstablished = false;
        StartGameTicker = false;
        AppPurchaseInProgress = false;
        WaitingForPollResponse = false;
        IsMusicEnable = true;
        IsSfxEnable = true;
        IsWeatherEnable = true;
        IsNotificationsEnabled = false;
        IsIPad = false;
        IsAutoDrinkEnable = false;
        IsTournamentResultShown = true;
        IsEmailSuccessPopupShown = false;


        // URLs, codes and ids start null, so calling a string method on one of them before
        // assignment throws NullReferenceException. PlistName and DeviceToken are the exceptions
        // here: both start as an empty string.
        UniqueId = null;
        DownloadURL = null;
        ElasticUrl = null;
        PlistName = string.Empty;
        MobClickCode = null;
        FadCode = null;
        GameHelpURL = null;
        SystemNewURL = null;
        FacebookPermissions = null;
        // The five mIsoObjectExt references start null, and nothing in this class fills them other
        // than their setters.
        FarmPlotObject = null;
        ReGrowthBoostObject = null;
        InstaGrowthBoostObject = null;
        BoostEnergyObject = null;
        BoostStaminaObject = null;
        // Chat limits start at 0, while the private message limits below start at 150 and 20
        // instead.
        ChatSpamLimit = 0;
        ChatBufferSize = 0;
        ChatMaxLength = 0;
        ChatDisplayTime = 0;
        ChatPollInterval = 0;

        PrivateMessageMaxLength = 150;
        PrivateSubMaxLength = 20;

        Crop_cap = 0;

        // Application.persistentDataPath is Unity's per-application folder for data kept between
        // runs. The field initializer for documentsDirectory has already stored the same path
        // before this constructor body runs, so this line writes the same value again through the
        // property.
        DocumentsDirectory = Application.persistentDataPath;
        // LiveCatalogDictionary starts null while CurrentPlayerInventory starts as an empty
        // dictionary here. The dictionary constructor leaves both null.
        LiveCatalogDictionary = null;
        CurrentPlayerInventory = new Dictionary<string, object>();
        VisitPlayerPlist = null;
        // ServerQueue is a non-generic ArrayList, so its items come back as object and must be
        // cast by whoever reads them.
        ServerQueue = new ArrayList();
        DecorItems = new Dictionary<string, object>();
        DefenseItems = new Dictionary<string, object>();
        GroundsItems = new Dictionary<string, object>();
        RealEstateItems = new Dictionary<string, object>();
		// VipSettingsDictionary and vipItems are created empty like the other item catalogs. The
		// first goes through its property and the second straight to the field, with the same
		// result.
		VipSettingsDictionary = new Dictionary<string, object>();
        WeaponItems = new Dictionary<string, object>();
        ArmorItems = new Dictionary<string, object>();
        VehicleItems = new Dictionary<string, object>();
        BoostItems = new Dictionary<string, object>();
        CropItems = new Dictionary<string, object>();
		vipItems = new Dictionary<string, object>();
        // NewsFeed, FarmRegions, FarmPlotsItems and CratesArray start as empty ArrayLists, while
        // ProductInfoList below starts null.
        NewsFeed = new ArrayList();
        FarmRegions = new ArrayList();

        FarmPlotsItems = new ArrayList();
        CratesArray = new ArrayList();

        // ProductInfoList and ActivePromoSplash start null, and DefaultLanguage starts at 0.
        ProductInfoList = null;
        DefaultLanguage = 0;

        ActivePromoSplash = null;

        // SkillsDictionary is typed by its value, mHeroSkill, unlike the many Dictionary<string,
        // object> catalogs whose values need a cast.
        SkillsDictionary = new Dictionary<string, mHeroSkill>();
        dailyBonusDict = new Dictionary<string, object>();

        EnemyHeroDictionary = new Dictionary<string, mHero>();
        // These hero and league settings are assigned to fields directly; going through the
        // pass-through properties would give the same outcome. Of this group, the dictionary
        // constructor creates only enhancementSettings.
        enhancementSettings = new Dictionary<string, object>();
        evolutionSettings = new Dictionary<string, object>();
        summonSettings = new Dictionary<string, object>();
        enhancementTable = new Dictionary<string, object>();
        leagueTable = new Dictionary<string, object>();
        leaguesData = new Dictionary<string, mLeague>();
        appleProductsConfiguration = new Dictionary<string, object>();

        // ExpansionItems and the typed catalogs below start empty. Each typed catalog maps a
        // string key to its own model type: mHeroBase, mContinent, mZone, mQuest or mHub.
        ExpansionItems = new Dictionary<string, object>();
        HeroBaseItems = new Dictionary<string, mHeroBase>();
        ContinentsItems = new Dictionary<string, mContinent>();
        ZonesItems = new Dictionary<string, mZone>();
        QuestItems = new Dictionary<string, mQuest>();
        HubsItems = new Dictionary<string, mHub>();

        // GoalServerDic nests one Dictionary<string, object> per string key and starts with no
        // keys.
        GoalServerDic = new Dictionary<string, Dictionary<string, object>>();

        // SummonCrateItems holds typed mCrate values, while SpecialsCrateItems keeps untyped
        // objects.
        SummonCrateItems = new Dictionary<string, mCrate>();
        SpecialsCrateItems = new Dictionary<string, object>();

        // enabledLanguages and ignoredPlayers start empty. The ignored-players methods further
        // down rely on ignoredPlayers not being null; if the IgnoredPlayers setter replaces it
        // with null, they throw.
        enabledLanguages = new Dictionary<string, object>();
        ignoredPlayers = new Dictionary<string, object>();

        // Both battle time values start at 0.
        TotalTimeForBattle = 0;
        TotalTutorialTimeForBattle = 0;
        // SecurityEnabled is a string, not a bool. It starts as the string "5002" in both
        // constructors, and its setter accepts any string.
        SecurityEnabled = "5002";
        DeviceToken = string.Empty;
        // TransactionId starts at 0 and TransactionDict starts empty, keyed by int. Nothing in
        // this class generates ids or adds entries to the dictionary.
        TransactionId = 0;
        TransactionDict = new Dictionary<int, object>();
        PurchaseFromVault = 0;

        // No item pack is enabled at first, and both pack lists start empty.
        currentlyEnabledItemPack = null;
        starterPackList = new List<mItemPack>();
        itemPackList = new List<mItemPack>();

        // StoreItemDictionary starts empty and SalesItem starts null.
        storeItemDictionary = new Dictionary<string, object>();
        salesItem = null;

        // LaunderingItems starts as an empty typed list and IsPrepModeON as false.
        launderingItems = new List<mIsoObjectExt>();
        isPrepModeON = false;

    }

    /// <summary>
    /// Dictionary constructor. It sets the same defaults as the parameterless one, with these
    /// differences: PlistName starts as "playerData", CurrentPlayerInventory starts null, and
    /// AppBackgroundRuntime is set to 0 explicitly. It does not create EvolutionSettings,
    /// SummonSettings, EnhancementTable, LeagueTable, LeaguesData, AppleProductsConfiguration or
    /// ExpansionItems. After this constructor those properties return null until assigned, so
    /// calling a method on one of them first throws NullReferenceException.
    /// </summary>
    public mGameData(Dictionary<string, object> dict)
    {
        // Takes the same epoch-seconds stamp as the parameterless constructor, cut to whole
        // seconds by the cast.
        reqestTimeForServerCall = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1))
            .TotalSeconds;
        ZoneMasteryMaxLevel = -1;
        MaxLevelCap = -1;
        CatalogVersion = 0;
        LocalizationVersion = 0;
        ExpCurrentLevel = 0;
        ExpToNextLevel = 0;
        GameTimer = 0;
        GameLocalTimeAtSync = 0;
        GameServerTimeAtSync = 0;
        ServerPollCounter = 0;
        ServerPollInterval = 0;
        TotalUpdatesCount = 0;
        CurrentUpdateNumber = 0;
        AttackSkillUnit = 0;
        DefenseSkillUnit = 0;
        StaminaSkillUnit = 0;
        HealthSkillUnit = 0;
        EnergySkillUnit = 0;

        AttackUnitBonus = 0;
        DefenseUnitBonus = 0;
        StaminaUnitBonus = 0;
        HealthUnitBonus = 0;
        EnergyUnitBonus = 0;

        MinimumBounty = 0;
        HitListFee = 0;
        BankDepositCharge = 0;
        FarmPlotLimit = 0;
        FarmPlotNextLevel = 0;
        SkillResetCost = 0;
        FleeStaminaCost = 0;
        AppBackgroundRuntime = 0;
        HealthCoins = 0;
        HealthCoinsMult = 0;
        MarketLockLevel = 0;
        JobsEconCoins = 0;
        JobsEconExp = 0;
        FarmEconCoins = 0;
        FarmEconExp = 0;
        NextEnergySec = 0;
        NextStaminaSec = 0;
        NextHealthSec = 0;
        EnergyRegen = 0;
        StaminaRegen = 0;
        DiamondToCoinRatio = 1000;
        SellBuyRatio = 1;
        MinimumRaidRep = 1;
        ServerTimeOut = 30;
        PushNotificationDays = "4,7,15";
        PushNotificationLaunchCount = 3;
        Max_cash_property_days = 1;
        MaxMovingCharacterCount = 10;
        CurrentMovingCharacterCount = 0;
        FacebookRewardDiamond = 0;
        InviteFacebookFriendReward = 0;
        FadFlurryPercentage = 0;
		BuildingStaminaCap = 0;
		BuildingEnergyCap = 0;
		ChatIgnoreTime = 5;

        WeatherCode = 0;
        CurrentRegion = 0;
        SpyingFromRegion = 0;
        OfferCode = 0;
        MobClickCoinsReward= 0;
        MobClickDiamondsReward = 0;
        MobClickRandomization = 0;
        MobClickDiamondChance = 0;
        MobClickClientInterval = 0;
        MobClickTimeStamp = 0;

        FadReward = 0;
        FadCancelFee = 0;
        FadPeriod = 0;
        FadClientInterval = 0;
        FadTimeStamp = 0;
        SystemsNewsCounter = 0;

        maxGiftSendAllowed = 0;
        maxGiftOpenAllowed = 0;
        maxGiftDisplayWindow = 0;
        SoldierPrice = 0;
        ArmyCapacity = 0;
        maxVipTiers=15;
        SixWavesPopupTime = 24*60*60;
        IsMobClickON = false;
        IsFadON = false;

        IsTestMode = false;
        ShowTestNotice = false;
        IsSpyMode = false;
        FirstConnectionEstablished = false;
        StartGameTicker = false;
        AppPurchaseInProgress = false;
        WaitingForPollResponse = false;
        IsMusicEnable = true;
        IsSfxEnable = true;
        IsWeatherEnable = true;
        IsNotificationsEnabled = false;
        IsIPad = false;
        IsAutoDrinkEnable = false;
        IsTournamentResultShown = true;
        IsEmailSuccessPopupShown = false;

        UniqueId = null;
        DownloadURL = null;
        ElasticUrl = null;
        // Here the plist name starts as "playerData" instead of the empty string the other
        // constructor uses.
        PlistName = "playerData";
        MobClickCode = null;
        FadCode = null;
        GameHelpURL = null;
        SystemNewURL = null;
        FacebookPermissions = null;
        FarmPlotObject = null;
        ReGrowthBoostObject = null;
        InstaGrowthBoostObject = null;
        BoostEnergyObject = null;
        BoostStaminaObject = null;
        ChatSpamLimit = 0;
        ChatBufferSize = 0;
        ChatMaxLength = 0;
        ChatDisplayTime = 0;
        ChatPollInterval = 0;

        PrivateMessageMaxLength = 150;
        PrivateSubMaxLength = 20;

        Crop_cap = 0;

        DocumentsDirectory = Application.persistentDataPath;
        LiveCatalogDictionary = null;
        // Starts null in this constructor, so code that reads the player's inventory must wait
        // until it has been assigned. The parameterless constructor gives an empty dictionary
        // instead.
        CurrentPlayerInventory = null;
        VisitPlayerPlist = null;
        ServerQueue = new ArrayList();
        DecorItems = new Dictionary<string, object>();
        DefenseItems = new Dictionary<string, object>();
        GroundsItems = new Dictionary<string, object>();
        RealEstateItems = new Dictionary<string, object>();
		VipSettingsDictionary = new Dictionary<string, object>();
        WeaponItems = new Dictionary<string, object>();
        ArmorItems = new Dictionary<string, object>();
        VehicleItems = new Dictionary<string, object>();
        BoostItems = new Dictionary<string, object>();
        CropItems = new Dictionary<string, object>();
		vipItems = new Dictionary<string, object>();
        NewsFeed = new ArrayList();
        FarmRegions = new ArrayList();
        FarmPlotsItems = new ArrayList();
        CratesArray = new ArrayList();

        ProductInfoList = null;
        DefaultLanguage = 0;

        ActivePromoSplash = null;

        SkillsDictionary = new Dictionary<string, mHeroSkill>();
        dailyBonusDict = new Dictionary<string, object>();

        EnemyHeroDictionary = new Dictionary<string, mHero>();
        // Set through the property this time. The sibling evolution and summon settings, the
        // tables and the league data are left null by this constructor.
        EnhancementSettings = new Dictionary<string, object>();
        HeroBaseItems = new Dictionary<string, mHeroBase>();
        ContinentsItems = new Dictionary<string, mContinent>();
        ZonesItems = new Dictionary<string, mZone>();
        QuestItems = new Dictionary<string, mQuest>();
        HubsItems = new Dictionary<string, mHub>();


        GoalServerDic = new Dictionary<string, Dictionary<string, object>>();

        SummonCrateItems = new Dictionary<string, mCrate>();
        SpecialsCrateItems = new Dictionary<string, object>();

        enabledLanguages = new Dictionary<string, object>();
        ignoredPlayers = new Dictionary<string, object>();

        TotalTimeForBattle = 0;
        TotalTutorialTimeForBattle = 0;
        SecurityEnabled = "5002";
        DeviceToken = string.Empty;
        TransactionId = 0;
        TransactionDict = new Dictionary<int, object>();
        PurchaseFromVault = 0;

        currentlyEnabledItemPack = null;
        starterPackList = new List<mItemPack>();
        itemPackList = new List<mItemPack>();

        storeItemDictionary = new Dictionary<string, object>();
        salesItem = null;

        launderingItems = new List<mIsoObjectExt>();

        AppBackgroundRuntime = 0;

        isPrepModeON = false;

        
    }
     /// <summary>
     /// The currency symbol is not set by either constructor, so it reads as null until assigned.
     /// </summary>
     public string CurrencySymbol{

        get{return currencySymbol;}
        set{currencySymbol = value;}
    }

    /// <summary>
    /// Null after both constructors. This property and the two pack-list properties below return
    /// the stored references, so adding to a returned list changes the list held here.
    /// </summary>
    public mItemPack CurrentlyEnabledItemPack{

        get{return currentlyEnabledItemPack;}
        set{currentlyEnabledItemPack = value;}
    }

    public  List<mItemPack> StarterPackList{

        get{return starterPackList;}
        set{starterPackList = value;}
    }

    public  List<mItemPack> ItemPackList{

        get{return itemPackList;}
        set{itemPackList = value;}
    }

    /// <summary>
    /// The store dictionary is returned by reference like every collection here. The setter swaps
    /// in a new one without copying and also accepts null.
    /// </summary>
    public Dictionary<string, object> StoreItemDictionary{

        get{return storeItemDictionary;}
        set{storeItemDictionary = value;}
    }

    /// <summary>
    /// SalesItem starts null after both constructors.
    /// </summary>
    public mSalesItem SalesItem{

        get{return salesItem;}
        set{salesItem = value;}
    }

    /// <summary>
    /// UpgradeUrl, like BuildVersion below, is never set by a constructor and reads as null until
    /// assigned.
    /// </summary>
    public string UpgradeUrl
    {
        get
        {
            return upgradeUrl;
        }
        set
        {
            upgradeUrl = value;
        }
    }

    /// <summary>
    /// Every read returns the same List&lt;mIsoObjectExt&gt; instance until a caller replaces it
    /// through the setter.
    /// </summary>
    public List<mIsoObjectExt> LaunderingItems
    {
        get
        {
            return launderingItems;
        }
        set
        {
            launderingItems = value;
        }
    }

    /// <summary>
    /// Starts false after both constructors. The property only stores the flag and triggers nothing
    /// when it changes.
    /// </summary>
    public bool IsPrepModeON
    {
        get
        {
            return isPrepModeON;
        }
        set
        {
            isPrepModeON = value;
        }
    }

    public string BuildVersion
    {
        get { return buildVersion; }
        set { buildVersion = value; }
    }

    /// <summary>
    /// EnergyRegen and StaminaRegen start at 0 after both constructors.
    /// </summary>
    public int EnergyRegen
    {
        get { return energyRegen; }
        set { energyRegen = value; }
    }

    public int StaminaRegen
    {
        get { return staminaRegen; }
        set { staminaRegen = value; }
    }

    /// <summary>
    /// Backed by the field transactioId. The getter and setter read and write that field with no
    /// increment of their own.
    /// </summary>
    public int TransactionId
    {
        get { return transactioId; }
        set { transactioId = value; }
    }

    /// <summary>
    /// WeatherState is not set by either constructor and keeps its field default until assigned.
    /// </summary>
    public mWeatherState WeatherState
    {
        get
        {
            return weatherState;
        }

        set
        {
            weatherState = value;
        }
    }

    /// <summary>
    /// Starts at 15 after both constructors, and the setter takes any int.
    /// </summary>
    public int MaxVipTiers
    {
        get { return maxVipTiers; }
        set { maxVipTiers = value; }
    }

    /// <summary>
    /// Backed by the field transactionList even though the property name ends in Dict; it maps int
    /// keys to untyped values.
    /// </summary>
    public Dictionary<int, object> TransactionDict
    {
        get { return transactionList; }
        set { transactionList = value; }
    }

    /// <summary>
    /// Not set by either constructor, so it starts at 0.
    /// </summary>
    public int OpenScreenBeforeEnteringBattle
    {
        get { return openScreenBeforeEnteringBattle; }
        set { openScreenBeforeEnteringBattle = value; }
    }

    /// <summary>
    /// The four DenizensCountExpansion properties, numbered 0 to 3, each have their own int field.
    /// No constructor sets them, so all start at 0.
    /// </summary>
    public int DenizensCountExpansion_3
    {
        get { return denizensCountExpansion_3; }
        set { denizensCountExpansion_3 = value; }
    }

    /// <summary>
    /// DailyBonusDict starts empty after both constructors.
    /// </summary>
    public Dictionary<string, object> DailyBonusDict
    {
        get { return dailyBonusDict; }
        set { dailyBonusDict = value; }
    }


    /// <summary>
    /// Not set by either constructor, so it starts at 0.
    /// </summary>
    public int DailySummonRemainingTime
    {
        get { return dailySummonRemainingTime; }
        set { dailySummonRemainingTime = value; }
    }

    /// <summary>
    /// Created empty by both constructors and shared by reference with callers.
    /// </summary>
    public Dictionary<string, object> VipSettingsDictionary
    {
        get { return vipSettingsDictionary; }
        set { vipSettingsDictionary = value; }
    }

    public int DenizensCountExpansion_1
    {
        get { return denizensCountExpansion_1; }
        set { denizensCountExpansion_1 = value; }
    }

    public int DenizensCountExpansion_2
    {
        get { return denizensCountExpansion_2; }
        set { denizensCountExpansion_2 = value; }
    }

    public int DenizensCountExpansion_0
    {
        get { return denizensCountExpansion_0; }
        set { denizensCountExpansion_0 = value; }
    }

    public int PurchaseFromVault
    {
        get { return purchaseFromVault; }
        set { purchaseFromVault = value; }
    }

    /// <summary>
    /// VipItems is the property for the field vipItems, which both constructors set.
    /// </summary>
    public Dictionary<string, object> VipItems
    {
        get { return vipItems; }
        set { vipItems = value; }
    }

    /// <summary>
    /// CatalogVersion and LocalizationVersion start at 0. The extra parentheses in these getters
    /// change nothing.
    /// </summary>
    public int CatalogVersion
    {
        get { return (catalogVersion); }
        set { catalogVersion = value; }
    }

    public int LocalizationVersion
    {
        get { return (localizationVersion); }
        set { localizationVersion = value; }
    }

    public int ExpCurrentLevel
    {
        get { return (expCurrentLevel); }
        set { expCurrentLevel = value; }
    }

    public int ExpToNextLevel
    {
        get { return (expToNextLevel); }
        set { expToNextLevel = value; }
    }

    /// <summary>
    /// GameTimer starts at 0 and is only stored here. AddPlayerToIgnoredPlayersList reads it as the
    /// value saved with each ignored name.
    /// </summary>
    public int GameTimer
    {
        get { return (gameTimer); }
        set { gameTimer = value; }
    }

    /// <summary>
    /// GameLocalTimeAtSync and GameServerTimeAtSync are kept as separate ints, and this class does
    /// no arithmetic on them.
    /// </summary>
    public int GameLocalTimeAtSync
    {
        get { return (gameLocalTimeAtSync); }
        set { gameLocalTimeAtSync = value; }
    }

    public int GameServerTimeAtSync
    {
        get { return (gameServerTimeAtSync); }
        set { gameServerTimeAtSync = value; }
    }

    /// <summary>
    /// An ArrayList, so its elements are untyped and need a cast when read.
    /// </summary>
    public ArrayList FarmPlotsItems
    {
        get { return (farmPlotsItems); }
        set { farmPlotsItems = value; }
    }

    public int BuildingStaminaCap
    {
        get { return (buildingStaminaCap); }
        set { buildingStaminaCap = value; }
    }

    /// <summary>
    /// ServerPollCounter, ServerPollInterval, TotalUpdatesCount and CurrentUpdateNumber are plain
    /// counters starting at 0. Nothing here increments or resets them.
    /// </summary>
    public int ServerPollCounter
    {
        get { return (serverPollCounter); }
        set { serverPollCounter = value; }
    }

    public int ServerPollInterval
    {
        get { return (serverPollInterval); }
        set { serverPollInterval = value; }
    }

    public int TotalUpdatesCount
    {
        get { return (totalUpdatesCount); }
        set { totalUpdatesCount = value; }
    }

    public int CurrentUpdateNumber
    {
        get { return (currentUpdateNumber); }
        set { currentUpdateNumber = value; }
    }

    /// <summary>
    /// Returns the typed skill dictionary, so its values come back as mHeroSkill without a cast.
    /// </summary>
    public Dictionary<string, mHeroSkill> SkillsDictionary
    {
        get { return (skillsDictionary); }
        set { skillsDictionary = value; }
    }

    /// <summary>
    /// A string rather than a bool, starting at "5002".
    /// </summary>
    public string SecurityEnabled
    {
        get { return (securityEnabled); }
        set { securityEnabled = value; }
    }

    public int AttackSkillUnit
    {
        get { return (attackSkillUnit); }
        set { attackSkillUnit = value; }
    }

    public int DefenseSkillUnit
    {
        get { return (defenseSkillUnit); }
        set { defenseSkillUnit = value; }
    }

    public int StaminaSkillUnit
    {
        get { return (staminaSkillUnit); }
        set { staminaSkillUnit = value; }
    }

    /// <summary>
    /// Keyed by string. Reading a missing key with the indexer throws KeyNotFoundException, so
    /// TryGetValue suits lookups of ids that may be absent.
    /// </summary>
    public Dictionary<string, mZone> ZonesItems
    {
        get { return (zonesItems); }
        set { zonesItems = value; }
    }

    public int HealthSkillUnit
    {
        get { return (healthSkillUnit); }
        set { healthSkillUnit = value; }
    }

    public int EnergySkillUnit
    {
        get { return (energySkillUnit); }
        set { energySkillUnit = value; }
    }

    /// <summary>
    /// StaminaSkillCap and HealthSkillCap, unlike the skill units, are not set by either
    /// constructor; both stay 0 until assigned.
    /// </summary>
    public int StaminaSkillCap
    {
        get { return (staminaSkillCap); }
        set { staminaSkillCap = value; }
    }

    public int HealthSkillCap
    {
        get { return (healthSkillCap); }
        set { healthSkillCap = value; }
    }

    public int AttackUnitBonus
    {
        get { return (attackUnitBonus); }
        set { attackUnitBonus = value; }
    }

    public int DefenseUnitBonus
    {
        get { return (defenseUnitBonus); }
        set { defenseUnitBonus = value; }
    }

    public int StaminaUnitBonus
    {
        get { return (staminaUnitBonus); }
        set { staminaUnitBonus = value; }
    }

    public int HealthUnitBonus
    {
        get { return (healthUnitBonus); }
        set { healthUnitBonus = value; }
    }

    public int EnergyUnitBonus
    {
        get { return (energyUnitBonus); }
        set { energyUnitBonus = value; }
    }

    public int MinimumBounty
    {
        get { return (minimumBounty); }
        set { minimumBounty = value; }
    }

    public int HitListFee
    {
        get { return (hitListFee); }
        set { hitListFee = value; }
    }

    public int BankDepositCharge
    {
        get { return (bankDepositCharge); }
        set { bankDepositCharge = value; }
    }

    public int FarmPlotLimit
    {
        get { return (farmPlotLimit); }
        set { farmPlotLimit = value; }
    }

    public int FarmPlotNextLevel
    {
        get { return (farmPlotNextLevel); }
        set { farmPlotNextLevel = value; }
    }

    public int SkillResetCost
    {
        get { return (skillResetCost); }
        set { skillResetCost = value; }
    }

    /// <summary>
    /// Neither username length bound is set by a constructor, so both read 0 until assigned. The
    /// setters do not keep the minimum at or below the maximum.
    /// </summary>
    public int MinimumUsernameLength
    {
        get { return (minimumUsernameLength); }
        set { minimumUsernameLength = value; }
    }

    public int MaximumUsernameLength
    {
        get { return (maximumUsernameLength); }
        set { maximumUsernameLength = value; }
    }

    public int FleeStaminaCost
    {
        get { return (fleeStaminaCost); }
        set { fleeStaminaCost = value; }
    }

    public int HealthCoins
    {
        get { return (healthCoins); }
        set { healthCoins = value; }
    }

    /// <summary>
    /// A float, unlike HealthCoins above, so it can hold fractional multipliers.
    /// </summary>
    public float HealthCoinsMult
    {
        get { return (healthCoinsMult); }
        set { healthCoinsMult = value; }
    }

    public int MarketLockLevel
    {
        get { return (marketLockLevel); }
        set { marketLockLevel = value; }
    }

    public int JobsEconCoins
    {
        get { return (jobsEconCoins); }
        set { jobsEconCoins = value; }
    }

    public int JobsEconExp
    {
        get { return (jobsEconExp); }
        set { jobsEconExp = value; }
    }

    public int FarmEconCoins
    {
        get { return (farmEconCoins); }
        set { farmEconCoins = value; }
    }

    public int FarmEconExp
    {
        get { return (farmEconExp); }
        set { farmEconExp = value; }
    }

    public int NextEnergySec
    {
        get { return (nextEnergySec); }
        set { nextEnergySec = value; }
    }

    public int NextStaminaSec
    {
        get { return (nextStaminaSec); }
        set { nextStaminaSec = value; }
    }

    public int NextHealthSec
    {
        get { return (nextHealthSec); }
        set { nextHealthSec = value; }
    }

    /// <summary>
    /// Starts at 1000 after both constructors rather than 0.
    /// </summary>
    public int DiamondToCoinRatio
    {
        get { return (diamondToCoinRatio); }
        set { diamondToCoinRatio = value; }
    }

    /// <summary>
    /// A float, starting at 1 after both constructors.
    /// </summary>
    public float SellBuyRatio
    {
        get { return (sellBuyRatio); }
        set { sellBuyRatio = value; }
    }

    /// <summary>
    /// A float, starting at 1 after both constructors.
    /// </summary>
    public float MinimumRaidRep
    {
        get { return (minimumRaidRep); }
        set { minimumRaidRep = value; }
    }

    /// <summary>
    /// Starts at 30 after both constructors.
    /// </summary>
    public int ServerTimeOut
    {
        get { return (serverTimeOut); }
        set { serverTimeOut = value; }
    }

    /// <summary>
    /// Not set by either constructor, so it starts at 0.
    /// </summary>
    public int RenameCost
    {
        get { return (renameCost); }
        set { renameCost = value; }
    }

    /// <summary>
    /// A comma-separated string starting as "4,7,15"; splitting and parsing it is left to the
    /// caller.
    /// </summary>
    public string PushNotificationDays
    {
        get { return (pushNotificationDays); }
        set { pushNotificationDays = value; }
    }

    public int PushNotificationLaunchCount
    {
        get { return (pushNotificationLaunchCount); }
        set { pushNotificationLaunchCount = value; }
    }

    public int Max_cash_property_days
    {
        get { return (max_cash_property_days); }
        set { max_cash_property_days = value; }
    }

    public int MaxMovingCharacterCount
    {
        get { return (maxMovingCharacterCount); }
        set { maxMovingCharacterCount = value; }
    }

    public int CurrentMovingCharacterCount
    {
        get { return (currentMovingCharacterCount); }
        set { currentMovingCharacterCount = value; }
    }

    public int FacebookRewardDiamond
    {
        get { return (facebookRewardDiamond); }
        set { facebookRewardDiamond = value; }
    }

    public int InviteFacebookFriendReward
    {
        get { return (inviteFacebookFriendReward); }
        set { inviteFacebookFriendReward = value; }
    }

    public int FadFlurryPercentage
    {
        get { return (fadFlurryPercentage); }
        set { fadFlurryPercentage = value; }
    }

    public int BuildingEnergyCap
    {
        get { return (buildingEnergyCap); }
        set { buildingEnergyCap = value; }
    }

    /// <summary>
    /// Starts at 86400 after both constructors.
    /// </summary>
    public int SixWavesPopupTime
    {
        get { return (sixWavesPopupTime); }
        set { sixWavesPopupTime = value; }
    }

    public int WeatherCode
    {
        get { return (weatherCode); }
        set { weatherCode = value; }
    }

    public int CurrentRegion
    {
        get { return (currentRegion); }
        set { currentRegion = value; }
    }

    public int SpyingFromRegion
    {
        get { return (spyingFromRegion); }
        set { spyingFromRegion = value; }
    }

    public int OfferCode
    {
        get { return (offerCode); }
        set { offerCode = value; }
    }

    public int MobClickCoinsReward
    {
        get { return (mobClickCoinsReward); }
        set { mobClickCoinsReward = value; }
    }

    public int MobClickDiamondsReward
    {
        get { return (mobClickDiamondsReward); }
        set { mobClickDiamondsReward = value; }
    }

    public int MobClickRandomization
    {
        get { return (mobClickRandomization); }
        set { mobClickRandomization = value; }
    }

    public int MobClickDiamondChance
    {
        get { return (mobClickDiamondChance); }
        set { mobClickDiamondChance = value; }
    }

    public int MobClickClientInterval
    {
        get { return (mobClickClientInterval); }
        set { mobClickClientInterval = value; }
    }

    public int MobClickTimeStamp
    {
        get { return (mobClickTimeStamp); }
        set { mobClickTimeStamp = value; }
    }

    public string MobClickCode
    {
        get { return (mobClickCode); }
        set { mobClickCode = value; }
    }

    public int FadReward
    {
        get { return (fadReward); }
        set { fadReward = value; }
    }

    public string FadCode
    {
        get { return (fadCode); }
        set { fadCode = value; }
    }

    public int FadCancelFee
    {
        get { return (fadCancelFee); }
        set { fadCancelFee = value; }
    }

    public int FadPeriod
    {
        get { return (fadPeriod); }
        set { fadPeriod = value; }
    }

    public int FadClientInterval
    {
        get { return (fadClientInterval); }
        set { fadClientInterval = value; }
    }

    public int FadTimeStamp
    {
        get { return (fadTimeStamp); }
        set { fadTimeStamp = value; }
    }

    /// <summary>
    /// IsMobClickON and IsFadON both start false.
    /// </summary>
    public bool IsMobClickON
    {
        get { return (isMobClickON); }
        set { isMobClickON = value; }
    }

    public bool IsFadON
    {
        get { return (isFadON); }
        set { isFadON = value; }
    }

    public int ChatIgnoreTime
    {
        get { return (chatIgnoreTime); }
        set { chatIgnoreTime = value; }
    }

    /// <summary>
    /// ChatMinLevel is not set by either constructor, so it starts at 0, unlike ChatIgnoreTime,
    /// which starts at 5.
    /// </summary>
    public int ChatMinLevel
    {
        get { return (chatMinLevel); }
        set { chatMinLevel = value; }
    }

    public int SystemsNewsCounter
    {
        get { return (systemsNewsCounter); }
        set { systemsNewsCounter = value; }
    }

    /// <summary>
    /// Starts at -1 after both constructors, as does ZoneMasteryMaxLevel below.
    /// </summary>
    public int MaxLevelCap
    {
        get { return (maxLevelCap); }
        set { maxLevelCap = value; }
    }

    public int ZoneMasteryMaxLevel
    {
        get { return (zoneMasteryMaxLevel); }
        set { zoneMasteryMaxLevel = value; }
    }

    public bool IsTestMode
    {
        get { return (isTestMode); }
        set { isTestMode = value; }
    }

    public bool ShowTestNotice
    {
        get { return (showTestNotice); }
        set { showTestNotice = value; }
    }

    public bool IsSpyMode
    {
        get { return (isSpyMode); }
        set { isSpyMode = value; }
    }

    public bool FirstConnectionEstablished
    {
        get { return (firstConnectionEstablished); }
        set { firstConnectionEstablished = value; }
    }

    public bool StartGameTicker
    {
        get { return (startGameTicker); }
        set { startGameTicker = value; }
    }

    public bool AppPurchaseInProgress
    {
        get { return (appPurchaseInProgress); }
        set { appPurchaseInProgress = value; }
    }

    public bool WaitingForPollResponse
    {
        get { return (waitingForPollResponse); }
        set { waitingForPollResponse = value; }
    }

    public bool IsMusicEnable
    {
        get { return (isMusicEnable); }
        set { isMusicEnable = value; }
    }

    public bool IsTournamentResultShown
    {
        get { return (isTournamentResultShown); }
        set { isTournamentResultShown = value; }
    }

    public bool IsAutoDrinkEnable
    {
        get { return (isAutoDrinkEnable); }
        set { isAutoDrinkEnable = value; }
    }

    public bool IsSfxEnable
    {
        get { return (isSfxEnable); }
        set { isSfxEnable = value; }
    }

    public bool IsWeatherEnable
    {
        get { return (isWeatherEnable); }
        set { isWeatherEnable = value; }
    }

    /// <summary>
    /// Backed by the field isPushNotificationEnable, whose name differs from the property's; it
    /// starts false.
    /// </summary>
    public bool IsNotificationsEnabled
    {
        get { return (isPushNotificationEnable); }
        set { isPushNotificationEnable = value; }
    }

    public bool IsIPad
    {
        get { return (isIPad); }
        set { isIPad = value; }
    }

    public bool IsEmailSuccessPopupShown
    {
        get { return (isEmailSuccessPopupShown); }
        set { isEmailSuccessPopupShown = value; }
    }

    public string GameHelpURL
    {
        get { return (gameHelpURL); }
        set { gameHelpURL = value; }
    }

    public string SystemNewURL
    {
        get { return (systemNewURL); }
        set { systemNewURL = value; }
    }

    public string FacebookPermissions
    {
        get { return (facebookPermissions); }
        set { facebookPermissions = value; }
    }

    public string UniqueId
    {
        get { return (uniqueId); }
        set { uniqueId = value; }
    }

    public string DownloadURL
    {
        get { return (downloadURL); }
        set { downloadURL = value; }
    }

    public string ElasticUrl
    {
        get { return elasticUrl; }
        set { elasticUrl = value; }
    }

    /// <summary>
    /// An empty string after the parameterless constructor and "playerData" after the dictionary
    /// constructor.
    /// </summary>
    public string PlistName
    {
        get { return (plistName); }
        set { plistName = value; }
    }

    public mIsoObjectExt FarmPlotObject
    {
        get { return (farmPlotObject); }
        set { farmPlotObject = value; }
    }

    public mIsoObjectExt ReGrowthBoostObject
    {
        get { return (reGrowthBoostObject); }
        set { reGrowthBoostObject = value; }
    }

    public mIsoObjectExt InstaGrowthBoostObject
    {
        get { return (instaGrowthBoostObject); }
        set { instaGrowthBoostObject = value; }
    }

    public mIsoObjectExt BoostEnergyObject
    {
        get { return (boostEnergyObject); }
        set { boostEnergyObject = value; }
    }

    public mIsoObjectExt BoostStaminaObject
    {
        get { return (boostStaminaObject); }
        set { boostStaminaObject = value; }
    }

    /// <summary>
    /// Starts at Application.persistentDataPath, which is set both by the field initializer and by
    /// each constructor.
    /// </summary>
    public string DocumentsDirectory
    {
        get { return (documentsDirectory); }
        set { documentsDirectory = value; }
    }

    /// <summary>
    /// Null after either constructor until a catalog is assigned.
    /// </summary>
    public Dictionary<string, object> LiveCatalogDictionary
    {
        get { return (liveCatalogDictionary); }
        set { liveCatalogDictionary = value; }
    }

    /// <summary>
    /// An empty dictionary after the parameterless constructor and null after the dictionary
    /// constructor.
    /// </summary>
    public Dictionary<string, object> CurrentPlayerInventory
    {
        get { return (currentPlayerInventory); }
        set { currentPlayerInventory = value; }
    }

    /// <summary>
    /// SpyInventory, CurrentPlayerInventoryTemp and VisitPlayerPlist hold dictionaries separate
    /// from CurrentPlayerInventory, and all three are null after construction.
    /// </summary>
    public Dictionary<string, object> SpyInventory
    {
        get { return (spyInventory); }
        set { spyInventory = value; }
    }

    public Dictionary<string, object> CurrentPlayerInventoryTemp
    {
        get { return (currentPlayerInventoryTemp); }
        set { currentPlayerInventoryTemp = value; }
    }

    public Dictionary<string, object> VisitPlayerPlist
    {
        get { return (visitPlayerPlist); }
        set { visitPlayerPlist = value; }
    }

    /// <summary>
    /// Every read returns the same ArrayList instance until it is replaced, so items added by one
    /// caller are visible to every other reader.
    /// </summary>
    public ArrayList ServerQueue
    {
        get { return (serverQueue); }
        set { serverQueue = value; }
    }

    public Dictionary<string, object> DecorItems
    {
        get { return (decorItems); }
        set { decorItems = value; }
    }

    public Dictionary<string, object> DefenseItems
    {
        get { return (defenseItems); }
        set { defenseItems = value; }
    }

    public Dictionary<string, object> GroundsItems
    {
        get { return (groundsItems); }
        set { groundsItems = value; }
    }

    public Dictionary<string, object> RealEstateItems
    {
        get { return (realEstateItems); }
        set { realEstateItems = value; }
    }

    public Dictionary<string, object> WeaponItems
    {
        get { return (weaponItems); }
        set { weaponItems = value; }
    }

    public Dictionary<string, object> ArmorItems
    {
        get { return (armorItems); }
        set { armorItems = value; }
    }

    public Dictionary<string, object> VehicleItems
    {
        get { return (vehicleItems); }
        set { vehicleItems = value; }
    }

    public Dictionary<string, object> BoostItems
    {
        get { return (boostItems); }
        set { boostItems = value; }
    }

    public Dictionary<string, object> CropItems
    {
        get { return (cropItems); }
        set { cropItems = value; }
    }

    public Dictionary<string, mHeroBase> HeroBaseItems
    {
        get { return (heroBaseItems); }
        set { heroBaseItems = value; }
    }

    /// <summary>
    /// The getter is private. Outside code can replace the whole list but can only read it through
    /// GetIgnoredPlayersCopy and IsPlayerIgnored, and can only change it through
    /// AddPlayerToIgnoredPlayersList and RemovePlayerFromIgnoredPlayersList, which keep it in the prefs.
    /// </summary>
    public Dictionary<string, object> IgnoredPlayers
    {
        // Returns the stored reference itself, not a copy, so the methods below change the list in
        // place through it.
        private get { return (ignoredPlayers); }
        set { ignoredPlayers = value; }
    }

    /// <summary>
    /// IsoEditedObjects and SpyUserData are not set by either constructor and read as null until
    /// assigned.
    /// </summary>
    public Dictionary<string, object> IsoEditedObjects
    {
        get { return (isoEditedObjects); }
        set { isoEditedObjects = value; }
    }

    public Dictionary<string, object> SpyUserData
    {
        get { return (spyUserData); }
        set { spyUserData = value; }
    }

    public Dictionary<string, mContinent> ContinentsItems
    {
        get { return (continentsItems); }
        set { continentsItems = value; }
    }

    /// <summary>
    /// Empty after the parameterless constructor and null after the dictionary constructor.
    /// </summary>
    public Dictionary<string, object> ExpansionItems
    {
        get { return (expansionItems); }
        set { expansionItems = value; }
    }

    public Dictionary<string, mHub> HubsItems{

        get{return hubsItems;}
        set{hubsItems = value;}
    }

    public Dictionary<string, mQuest> QuestItems{

        get{return questItems;}
        set{questItems = value;}
    }

    /// <summary>
    /// Returns the nested dictionary itself, so the inner dictionaries are shared with callers as
    /// well.
    /// </summary>
    public Dictionary<string, Dictionary<string, object>> GoalServerDic{

        get{return goalServerDic;}
        set{goalServerDic = value;}
    }

    /// <summary>
    /// Null after construction, unlike the other ArrayLists, which start empty.
    /// </summary>
    public ArrayList ProductInfoList
    {
        get { return (productInfoList); }
        set { productInfoList = value; }
    }

    public ArrayList NewsFeed
    {
        get { return (newsFeed); }
        set { newsFeed = value; }
    }

    public ArrayList FarmRegions
    {
        get { return (farmRegions); }
        set { farmRegions = value; }
    }

    public ArrayList CratesArray
    {
        get { return (cratesArray); }
        set { cratesArray = value; }
    }

    public int ChatSpamLimit
    {
        get { return (chatSpamLimit); }
        set { chatSpamLimit = value; }
    }

    public int ChatBufferSize
    {
        get { return (chatBufferSize); }
        set { chatBufferSize = value; }
    }

    public int ChatMaxLength
    {
        get { return (chatMaxLength); }
        set { chatMaxLength = value; }
    }

    public int ChatDisplayTime
    {
        get { return (chatDisplayTime); }
        set { chatDisplayTime = value; }
    }

    public int ChatPollInterval
    {
        get { return (chatPollInterval); }
        set { chatPollInterval = value; }
    }


    public int PrivateMessageMaxLength
    {
        get { return privateMessageMaxLength; }
        set { privateMessageMaxLength = value; }
    }


    public int PrivateSubMaxLength
    {
        get { return privateSubMaxLength; }
        set { privateSubMaxLength = value; }
    }

    public int Crop_cap
    {
        get { return (crop_cap); }
        set { crop_cap = value; }
    }

    public Dictionary<string, object> ActivePromoSplash
    {
        get { return (activePromoSplash); }
        set { activePromoSplash = value; }
    }

    /// <summary>
    /// Created empty by both constructors, unlike EvolutionSettings next to it, which the
    /// dictionary constructor leaves null.
    /// </summary>
    public Dictionary<string, mHero> EnemyHeroDictionary
    {
        get { return (enemyHeroDictionary); }
        set { enemyHeroDictionary = value; }
    }

    /// <summary>
    /// Empty after the parameterless constructor and null after the dictionary constructor. The
    /// same holds for SummonSettings, EnhancementTable, LeagueTable, LeaguesData and
    /// AppleProductsConfiguration below.
    /// </summary>
    public Dictionary<string, object> EvolutionSettings
    {
        get { return (evolutionSettings); }
        set { evolutionSettings = value; }
    }

    /// <summary>
    /// Created empty by both constructors.
    /// </summary>
    public Dictionary<string, object> EnhancementSettings
    {
        get { return (enhancementSettings); }
        set { enhancementSettings = value; }
    }

    public Dictionary<string, object> SummonSettings
    {
        get { return (summonSettings); }
        set { summonSettings = value; }
    }

    public Dictionary<string, object> EnhancementTable
    {
        get { return (enhancementTable); }
        set { enhancementTable = value; }
    }

    public Dictionary<string, object> LeagueTable
    {
        get { return (leagueTable); }
        set { leagueTable = value; }
    }

    /// <summary>
    /// Tournament is not set by either constructor and keeps its field default until assigned.
    /// </summary>
    public mTournament Tournament
    {
        get { return (tournament); }
        set { tournament = value; }
    }

    public Dictionary<string, mLeague> LeaguesData
    {
        get { return (leaguesData); }
        set { leaguesData = value; }
    }

    public Dictionary<string, object> AppleProductsConfiguration
    {
        get { return (appleProductsConfiguration); }
        set { appleProductsConfiguration = value; }
    }

    public int TotalTimeForBattle
    {
        get { return (totalTimeForBattle); }
        set { totalTimeForBattle = value; }
    }

    public int TotalTutorialTimeForBattle
    {
        get { return (totalTutorialTimeForBattle); }
        set { totalTutorialTimeForBattle = value; }
    }

    public Dictionary<string, mCrate> SummonCrateItems
    {
        get { return (summonCrateItems); }
        set { summonCrateItems = value; }
    }

    public Dictionary<string, object> SpecialsCrateItems
    {
        get { return (specialsCrateItems); }
        set { specialsCrateItems = value; }
    }

    /// <summary>
    /// The four unlock levels are not set by either constructor, so all start at 0.
    /// </summary>
    public int LeftHandUnlockLevel
    {
        get { return (leftHandUnlockLevel); }
        set { leftHandUnlockLevel = value; }
    }

    public int RightHandUnlockLevel
    {
        get { return (rightHandUnlockLevel); }
        set { rightHandUnlockLevel = value; }
    }


    public int LeftGuardUnlockLevel
    {
        get { return (leftGuardUnlockLevel); }
        set { leftGuardUnlockLevel = value; }
    }

    public int RightGuardUnlockLevel
    {
        get { return (rightGuardUnlockLevel); }
        set { rightGuardUnlockLevel = value; }
    }

    /// <summary>
    /// Starts as the epoch-seconds stamp taken in the constructor, and the setter replaces it with
    /// any int.
    /// </summary>
    public int ReqestTimeForServerCall
    {
        get { return reqestTimeForServerCall; }
        set { reqestTimeForServerCall = value; }
    }

    /// <summary>
    /// DefaultLanguage starts at 0 and EnabledLanguages as an empty dictionary.
    /// </summary>
    public int DefaultLanguage
    {
        get { return (defaultLanguage); }
        set { defaultLanguage = value; }
    }

    public Dictionary<string, object> EnabledLanguages
    {
        get { return (enabledLanguages); }
        set { enabledLanguages = value; }
    }

    public string DeviceToken
    {
        get { return (deviceToken); }
        set { deviceToken = value; }
    }

    /// <summary>
    /// DeviceId, SessionId and Server_LB_IP are not set by either constructor and read as null
    /// until assigned, unlike DeviceToken, which starts empty.
    /// </summary>
    public string DeviceId
    {
        get { return (deviceId); }
        set { deviceId = value; }
    }

    public string SessionId
    {
        get { return (sessionId); }
        set { sessionId = value; }
    }

    public string Server_LB_IP
    {
        get { return (server_LB_IP); }
        set { server_LB_IP = value; }
    }

    /// <summary>
    /// The gift limits, ArmyCapacity and SoldierPrice all start at 0.
    /// </summary>
    public int MaxGiftSendAllowed
    {
        get { return (maxGiftSendAllowed); }
        set { maxGiftSendAllowed = value; }
    }

    public int MaxGiftOpenAllowed
    {
        get { return (maxGiftOpenAllowed); }
        set { maxGiftOpenAllowed = value; }
    }

    public int ArmyCapacity
    {
        get { return (armyCapacity); }
        set { armyCapacity = value; }
    }

    public int SoldierPrice
    {
        get { return (soldierPrice); }
        set { soldierPrice = value; }
    }

    public int MaxGiftDisplayWindow
    {
        get { return (maxGiftDisplayWindow); }
        set { maxGiftDisplayWindow = value; }
    }

    /// <summary>
    /// AllianceSettings keeps its field default until assigned.
    /// </summary>
    public mAllianceSettings AllianceSettings
    {
        get { return (allianceSettings); }
        set { allianceSettings = value; }
    }

    /// <summary>
    /// A float starting at 0. The dictionary constructor sets it explicitly, while the
    /// parameterless one relies on the field default, which is also 0.
    /// </summary>
    public float AppBackgroundRuntime
    {
        get { return(appBackgroundRuntime); }
        set { appBackgroundRuntime = value; }
    }

    /// <summary>
    /// Builds a new dictionary from the private one, so adding or removing keys on the result
    /// leaves the stored list unchanged; the values themselves are not cloned. If the list has been
    /// set to null, the Dictionary copy constructor throws ArgumentNullException.
    /// </summary>
    public Dictionary<string, object> GetIgnoredPlayersCopy() {
        return new Dictionary<string, object>(IgnoredPlayers);
    }

    /// <summary>
    /// This function returns false if the player is in the ignored players list.
    /// Add a given username to the ignored players list.
    /// </summary>
    /// <returns><c>false</c>, if player is already in the ignored players list, <c>true</c> otherwise.</returns>
    /// <param name="username">Username of the to-be-ignored player.</param>
    public bool AddPlayerToIgnoredPlayersList(string username) {
        // With the dictionaries the constructors create, keys use the default case-sensitive
        // string comparison, so "Player" and "player" count as two different entries. A null
        // username makes ContainsKey throw ArgumentNullException.
        if (!IgnoredPlayers.ContainsKey(username)) {
            // Stores the current GameTimer as text beside the name; for example, a GameTimer of
            // 5230 is saved as "5230".
            IgnoredPlayers.Add(username, GameTimer.ToString());
            // Pushes the whole updated dictionary to the prefs singleton after each successful
            // add. A duplicate name takes the else branch and returns false without touching the
            // prefs.
            Singleton<cPlayerPrefs>.Instance.IgnoredPlayers = IgnoredPlayers;
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Removing a name that is not in the list leaves the dictionary unchanged, yet the list is
    /// still written to the prefs. A null username makes Remove throw ArgumentNullException before
    /// that write.
    /// </summary>
    public void RemovePlayerFromIgnoredPlayersList(string username) {
        IgnoredPlayers.Remove(username);
        Singleton<cPlayerPrefs>.Instance.IgnoredPlayers = IgnoredPlayers;
    }

    /// <summary>
    /// True exactly when the name is a key in the private list, using the same comparison as
    /// AddPlayerToIgnoredPlayersList.
    /// </summary>
    public bool IsPlayerIgnored(string playerName) {
        return (IgnoredPlayers.ContainsKey(playerName)) ? true : false;
    }

    /// <summary>
    /// Backing fields for the properties above. Before a constructor body runs they hold their type
    /// defaults: 0 for numbers, false for bools, null for strings and references. The constructors
    /// then override most of them.
    /// </summary>
    private int catalogVersion;
    private int localizationVersion;
    private int expCurrentLevel;
    private int expToNextLevel;
    private int gameTimer;
    private int gameLocalTimeAtSync;
    private int gameServerTimeAtSync;
    private int serverPollCounter;
    private int serverPollInterval;
    private int totalUpdatesCount;
    private int currentUpdateNumber;
    private int serverTimeOut;
    private int renameCost;
    private int attackSkillUnit;
    private int defenseSkillUnit;
    private int staminaSkillUnit;
    private int healthSkillUnit;
    private int energySkillUnit;
    private int staminaSkillCap;
    private int healthSkillCap;
    private int attackUnitBonus;
    private int defenseUnitBonus;
    private int staminaUnitBonus;
    private int healthUnitBonus;
    private int energyUnitBonus;
    private int minimumBounty;
    private int hitListFee;
    private int bankDepositCharge;
    private int farmPlotLimit;
    private int farmPlotNextLevel;
    private int skillResetCost;
    private int minimumUsernameLength;
    private int maximumUsernameLength;
    private int fleeStaminaCost;
    private int healthCoins;
    private float healthCoinsMult;
    private int marketLockLevel;
    private int jobsEconCoins;
    private int jobsEconExp;
    private int farmEconCoins;
    private int farmEconExp;
    private int nextEnergySec;
    private int nextStaminaSec;
    private int nextHealthSec;
    private int energyRegen;
    private int staminaRegen;
    private int diamondToCoinRatio;
    private float sellBuyRatio;
    private float minimumRaidRep;
    private string pushNotificationDays;
    private int pushNotificationLaunchCount;
    private int max_cash_property_days;
    private int maxMovingCharacterCount;
    private int currentMovingCharacterCount;
    private int facebookRewardDiamond;
    private int inviteFacebookFriendReward;
    private int fadFlurryPercentage;
    private int buildingStaminaCap;
    private int buildingEnergyCap;
    private int maxLevelCap;
    private int zoneMasteryMaxLevel;
    private int weatherCode;
    private int currentRegion;
    private int spyingFromRegion;
    private int offerCode;
    private int mobClickCoinsReward;
    private int mobClickDiamondsReward;
    private int mobClickRandomization;
    private int mobClickDiamondChance;
    private int mobClickClientInterval;
    private int mobClickTimeStamp;
    private int fadTimeStamp;
    private int fadReward;
    private int fadCancelFee;
    private int fadPeriod;
    private int fadClientInterval;
    private int systemsNewsCounter;
    private int chatSpamLimit;
    private int chatBufferSize;
    private int chatMaxLength;
    private int chatDisplayTime;
    private int chatPollInterval;
    private int chatIgnoreTime;
    private int chatMinLevel;
    private int privateMessageMaxLength;
    private int privateSubMaxLength;
    private int sixWavesPopupTime;
    private int reqestTimeForServerCall;
    private bool isMobClickON;
    private bool isFadON;
    private bool isTestMode;
    private bool showTestNotice;
    private bool isSpyMode;
    private bool firstConnectionEstablished;
    private bool startGameTicker;
    private bool appPurchaseInProgress;
    private bool waitingForPollResponse;
    private bool isMusicEnable;
    private bool isSfxEnable;
    private bool isWeatherEnable;
    private bool isPushNotificationEnable;
    private bool isEmailSuccessPopupShown;
    private bool isIPad;
    private bool isAutoDrinkEnable;
    private bool isTournamentResultShown;
    private string uniqueId;
    private string downloadURL;
    private string elasticUrl;
    private string plistName;
    private string mobClickCode;
    private string fadCode;
    private string gameHelpURL;
    private string systemNewURL;
    private string facebookPermissions;
    private string securityEnabled;
    private mIsoObjectExt farmPlotObject;
    private mIsoObjectExt reGrowthBoostObject;
    private mIsoObjectExt instaGrowthBoostObject;
    private mIsoObjectExt boostEnergyObject;
    private mIsoObjectExt boostStaminaObject;
    private Dictionary<string, object> liveCatalogDictionary;
    private Dictionary<string, object> spyInventory;
    private Dictionary<string, object> currentPlayerInventory;
    private Dictionary<string, object> currentPlayerInventoryTemp;
    private Dictionary<string, object> visitPlayerPlist;
    private ArrayList serverQueue;
    private Dictionary<string, object> decorItems;
    private Dictionary<string, object> defenseItems;
    private Dictionary<string, object> groundsItems;
    private ArrayList farmPlotsItems;
    private Dictionary<string, object> realEstateItems;
    private Dictionary<string, object> weaponItems;
    private Dictionary<string, object> armorItems;
    private Dictionary<string, object> vehicleItems;
    private Dictionary<string, object> boostItems;
    private Dictionary<string, object> cropItems;
    private Dictionary<string, object> vipItems;
    private Dictionary<string, object> vipSettingsDictionary;
    private ArrayList productInfoList;
    private ArrayList newsFeed;
    private ArrayList cratesArray;
    private ArrayList farmRegions;
    private Dictionary<string, mQuest> questItems;
    private Dictionary<string, mZone> zonesItems;
    private Dictionary<string, mContinent> continentsItems;
    private Dictionary<string, Dictionary<string, object>> goalServerDic;
    private Dictionary<string, object> expansionItems;
    private int crop_cap;
    private Dictionary<string, object> activePromoSplash;
    private Dictionary<string, mHero> enemyHeroDictionary;
    private Dictionary<string, object> enhancementSettings;
    private Dictionary<string, object> evolutionSettings;
    private Dictionary<string, object> summonSettings;
    private Dictionary<string, object> enhancementTable;
    private Dictionary<string, object> leagueTable;
    private mTournament tournament;
    private Dictionary<string, mLeague> leaguesData;
    private Dictionary<string, object> appleProductsConfiguration;
    private Dictionary<string, mHeroBase> heroBaseItems;
    private Dictionary<string, object> ignoredPlayers;
    private Dictionary<string, object> isoEditedObjects;
    private Dictionary<string, object> spyUserData;
    private Dictionary<string, mHub> hubsItems;
    private Dictionary<string, mCrate> summonCrateItems;
    private Dictionary<string, object> specialsCrateItems;
    private Dictionary<string, mHeroSkill> skillsDictionary;
    private Dictionary<string, object> dailyBonusDict;
    private int dailySummonRemainingTime;
    private int leftHandUnlockLevel;
    private int rightHandUnlockLevel;
    private int leftGuardUnlockLevel;
    private int rightGuardUnlockLevel;
    private int totalTimeForBattle;
    private int totalTutorialTimeForBattle;
    private string upgradeUrl;
    private int defaultLanguage;
    private Dictionary<string, object> enabledLanguages;
    private int openScreenBeforeEnteringBattle;
    private string deviceToken;
    private int transactioId;
    private Dictionary<int, object> transactionList;
    private int purchaseFromVault;
    private int denizensCountExpansion_0;
    private int denizensCountExpansion_1;
    private int denizensCountExpansion_2;
    private int denizensCountExpansion_3;
    private mWeatherState weatherState;
    private string deviceId;
    private string sessionId;
    private string server_LB_IP;
    private string buildVersion;
    private int maxGiftSendAllowed;
    private int maxGiftOpenAllowed;
    private int maxGiftDisplayWindow;
    private int soldierPrice;
    private int armyCapacity;
    private int maxVipTiers;
    private mAllianceSettings allianceSettings;
    private float appBackgroundRuntime;
    private string currencySymbol;
    private mItemPack currentlyEnabledItemPack;
    private List<mItemPack> starterPackList;
    private List<mItemPack> itemPackList;
    private Dictionary<string, object> storeItemDictionary;
    private mSalesItem salesItem;
    private List<mIsoObjectExt> launderingItems;
    private bool isPrepModeON;
    /// <summary>
    /// A public field, not a property, and no constructor assigns it, so it starts as UI.None.
    /// </summary>
    public UI currentUI;

    /// <summary>
    /// This initializer runs before either constructor body, so DocumentsDirectory already holds
    /// Unity's persistent data path before the constructor's own assignment is reached.
    /// </summary>
    string documentsDirectory = Application.persistentDataPath;
}
