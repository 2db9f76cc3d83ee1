/*
 * Wraps Unity's PlayerPrefs store in typed properties on a singleton. Each property pairs one key
 * from kPlayerPrefs with a default that is returned when the key is missing. Getters go through
 * the GetX retrieve helpers and setters through the SetX save helpers, which store bools as 0 or
 * 1, longs as decimal strings, dictionaries as fastJSON text and string arrays as comma-joined
 * text. Load copies part of these values into the shared cData game data and applies the audio
 * settings. Most setters only stage a change in PlayerPrefs; only the ActiveGoalsDictionary and
 * IsTutorialCompleted setters call SavePrefs to flush it at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// All methods returns default values if keys are no found
/// </summary>
public class cPlayerPrefs : Singleton<cPlayerPrefs>
{
    public int CatalogVersion
    {
        // Each getter in this class returns its default without writing it back, so the key stays
        // absent until the matching setter runs.
        get
        {
            catalogVersion = GetInt(kPlayerPrefs.CATALOG_VERSION, 425);
            return catalogVersion;
        }
        set
        {
            SetInt(value, kPlayerPrefs.CATALOG_VERSION);
        }
    }
    public int LocalizationVersion
    {
        get
        {
            localizationVersion = GetInt(kPlayerPrefs.LOCALIZATION_VERSION, 7);
            return localizationVersion;
        }
        set
        {
            SetInt(value, kPlayerPrefs.LOCALIZATION_VERSION);
        }
    }

    /// <summary>
    /// A missing key yields the empty DEFAULT_STRING_VALUE; Load copies this into
    /// GameData.UniqueId, which cPollerServer.Poll puts into the poll URL.
    /// </summary>
    public string UniqueID
    {
        get
        {
            uniqueID = GetString(kPlayerPrefs.UNIQUE_ID);
            return uniqueID;
        }
        set
        {
            SetString(value, kPlayerPrefs.UNIQUE_ID);
        }
    }

    public string DeviceID
    {
        get
        {
            deviceID = GetString(kPlayerPrefs.DEVICE_ID);
            return deviceID;
        }
        set
        {
            SetString(value, kPlayerPrefs.DEVICE_ID);
        }
    }
    /// <summary>
    /// Defaults to true, so a fresh install starts with sound effects on; GetBool treats any stored
    /// nonzero int as true.
    /// </summary>
    public bool IsSfxEnable
    {
        get
        {
            isSfxEnable = GetBool(kPlayerPrefs.GAME_SOUND_FX, true);
            return isSfxEnable;
        }
        set
        {
            SetBool(value, kPlayerPrefs.GAME_SOUND_FX);
        }
    }

    public bool IsPushNotificationEnable
    {
        get
        {
            isPushNotificationEnable = GetBool(kPlayerPrefs.GAME_NOTIFICATIONS, true);
            return isPushNotificationEnable;
        }
        set
        {
            SetBool(value, kPlayerPrefs.GAME_NOTIFICATIONS);
        }
    }

    public bool IsMusicEnable
    {
        get
        {
            isMusicEnable = GetBool(kPlayerPrefs.GAME_MUSIC, true);
            return isMusicEnable;
        }
        set
        {
            SetBool(value, kPlayerPrefs.GAME_MUSIC);
        }
    }

    public bool IsSetupComplete
    {
        get
        {
            isSetupComplete = GetBool(kPlayerPrefs.SETUP_COMPLETE, false);
            return isSetupComplete;
        }
        set
        {
            SetBool(value, kPlayerPrefs.SETUP_COMPLETE);
        }
    }

    public int Language
    {
        get
        {
            language = GetInt(kPlayerPrefs.LANGUAGE, 10);
            return language;
        }
        set
        {
            SetInt(value, kPlayerPrefs.LANGUAGE);
        }
    }

    public bool IsExistingPlayer
    {
        get
        {
            isExistingPlayer = GetBool(kPlayerPrefs.IS_EXISTING_PLAYER, false);
            return isExistingPlayer;
        }
        set
        {
            SetBool(value, kPlayerPrefs.IS_EXISTING_PLAYER);
        }
    }

    public bool DeletedPlayer
    {
        get
        {
            deletedPlayer = GetBool(kPlayerPrefs.DELETED_PLAYER, false);
            return deletedPlayer;
        }
        set
        {
            SetBool(value, kPlayerPrefs.DELETED_PLAYER);
        }
    }

    public bool IsAutoDrinkEnable
    {
        get
        {
            isAutoDrinkEnable = GetBool(kPlayerPrefs.AUTO_DRINK_ENABLE, false);
            return isAutoDrinkEnable;
        }
        set
        {
            SetBool(value, kPlayerPrefs.AUTO_DRINK_ENABLE);
        }
    }

    /// <summary>
    /// Each read parses the stored JSON again and returns a new dictionary, so edits to the
    /// returned object persist only when it is assigned back through the setter.
    /// </summary>
    public Dictionary<string, object> InboxMessages
    {
        get
        {
            inboxMessages = GetDictionary(kPlayerPrefs.INBOX_MESSAGES);
            return inboxMessages;
        }
        set
        {
            SetDictionary(value, kPlayerPrefs.INBOX_MESSAGES);
        }
    }

    public Dictionary<string, object> News
    {
        get
        {
            news = GetDictionary(kPlayerPrefs.NEWS);
            return news;
        }
        set
        {
            SetDictionary(value, kPlayerPrefs.NEWS);
        }
    }
    /// <summary>
    /// Unlike most setters here, this one flushes to disk immediately through SavePrefs, and no
    /// backing field caches the value.
    /// </summary>
    public Dictionary<string, object> ActiveGoalsDictionary
    {
        get
        {
            return GetDictionary(kPlayerPrefs.ACTIVE_GOALS_DICTIONARY);
        }
        set
        {
            SetDictionary(value, kPlayerPrefs.ACTIVE_GOALS_DICTIONARY);
            SavePrefs();
        }
    }

    public string LatestMessageTimestamp
    {
        get
        {
            latestMessageTimestamp = GetString(kPlayerPrefs.LATEST_PM_TIMESTAMP, kPlayerPrefs.DEFAULT_STRING_VALUE);
            return latestMessageTimestamp;
        }
        set
        {
            SetString(value, kPlayerPrefs.LATEST_PM_TIMESTAMP);
        }
    }

    /// <summary>
    /// Defaults to "0", which cPollerServer.Poll sends as the last URL segment when no news
    /// timestamp has been saved.
    /// </summary>
    public string LatestNewsTimestamp
    {
        get
        {
            latestNewsTimestamp = GetString(kPlayerPrefs.LATEST_NEWS_TIMESTAMP, "0");
            return latestNewsTimestamp;
        }
        set
        {
            SetString(value, kPlayerPrefs.LATEST_NEWS_TIMESTAMP);
        }
    }

    /// <summary>
    /// The setter also writes the backing field, but every get overwrites that field from
    /// PlayerPrefs, so the stored key is what counts.
    /// </summary>
    public int NewMailCount
    {
        get
        {
            newMailCount = GetInt(kPlayerPrefs.NEW_MAIL_COUNT, kPlayerPrefs.DEFAULT_INT_VALUE);
            return newMailCount;
        }
        set
        {
            newMailCount = value;
            SetInt(value, kPlayerPrefs.NEW_MAIL_COUNT);
        }
    }

    public int UnreadNewsCount
    {
        get
        {
            unreadNewsCount = GetInt(kPlayerPrefs.UNREAD_NEWS_COUNT, kPlayerPrefs.DEFAULT_INT_VALUE);
            return unreadNewsCount;
        }
        set
        {
            unreadNewsCount = value;
            SetInt(value, kPlayerPrefs.UNREAD_NEWS_COUNT);
        }
    }

    public int ReadSystemNewsCount
    {
        get
        {
            readSystemNewsCount = GetInt(kPlayerPrefs.READ_SYSTEM_NEWS_COUNT, kPlayerPrefs.DEFAULT_INT_VALUE);
            return readSystemNewsCount;
        }
        set
        {
            readSystemNewsCount = value;
            SetInt(value, kPlayerPrefs.READ_SYSTEM_NEWS_COUNT);
        }
    }

    public Dictionary<string, object> BatchEditObjects
    {
        get
        {
            batchEditObjects = GetDictionary(kPlayerPrefs.BATCH_EDIT_OBJECTS);
            return batchEditObjects;
        }
        set
        {
            SetDictionary(value, kPlayerPrefs.BATCH_EDIT_OBJECTS);
        }
    }

    public bool RequestToDNS
    {
        get
        {
            requestToDNS = GetBool(kPlayerPrefs.REQUEST_TO_DNS, false);
            return requestToDNS;
        }
        set
        {
            SetBool(value, kPlayerPrefs.REQUEST_TO_DNS);
        }
    }

    public bool IsCatalogUpdated
    {
        get
        {
            isCatalogUpdated = GetBool(kPlayerPrefs.IS_CATALOG_UPDATED, false);
            return isCatalogUpdated;
        }
        set
        {
            SetBool(value, kPlayerPrefs.IS_CATALOG_UPDATED);
        }
    }

    public int TutorialStep
    {
        get
        {
            tutorialStep = GetInt(kPlayerPrefs.TUTORIAL_STEP, 1);
            return tutorialStep;
        }
        set
        {
            SetInt(value, kPlayerPrefs.TUTORIAL_STEP);
        }
    }

    /// <summary>
    /// The setter flushes with SavePrefs right away, so the completed flag reaches disk without
    /// waiting for another save.
    /// </summary>
    public bool IsTutorialCompleted
    {
        get
        {
            isTutorialCompleted = GetBool(kPlayerPrefs.IS_TUTORIAL_COMPLETED, false);
            return isTutorialCompleted;
        }
        set
        {
            SetBool(value, kPlayerPrefs.IS_TUTORIAL_COMPLETED);
            SavePrefs();
        }
    }

    /// <summary>
    /// The three parts are stored under separate keys and rebuilt on each read; the setter does not
    /// flush and does not touch the retry counter.
    /// </summary>
    public mPlayerPrefPendingItem PendingPurchase
    {
        get
        {
            mPlayerPrefPendingItem pendingItem = new mPlayerPrefPendingItem();
            pendingItem.productID = GetString(kPlayerPrefs.PENDING_PURCHASE_ID, kPlayerPrefs.DEFAULT_STRING_VALUE);
            pendingItem.receipt = GetString(kPlayerPrefs.PENDING_PURCHASE_RECEIPT, kPlayerPrefs.DEFAULT_STRING_VALUE);
            pendingItem.transactionID = GetString(kPlayerPrefs.PENDING_PURCHASE_TRANSACTIONID, kPlayerPrefs.DEFAULT_STRING_VALUE);
            // Null is returned whenever the stored product ID is missing or empty, even if a
            // receipt or transaction ID is still stored, so writing an item with an empty
            // productID makes later reads return null.
            if (pendingItem.productID.Equals(kPlayerPrefs.DEFAULT_STRING_VALUE))
            {
                return null;
            }
            else
            {
                return pendingItem;
            }
        }
        set
        {
            // The value is dereferenced directly, so assigning null throws instead of clearing the
            // keys.
            mPlayerPrefPendingItem pendingItem=value;
            SetString(pendingItem.productID, kPlayerPrefs.PENDING_PURCHASE_ID);
            SetString(pendingItem.receipt, kPlayerPrefs.PENDING_PURCHASE_RECEIPT);
            SetString(pendingItem.transactionID, kPlayerPrefs.PENDING_PURCHASE_TRANSACTIONID);
        }
    }

    /// <summary>
    /// Allows a single retry: a counter of 0 (also when the key is missing) returns true; after one
    /// IcrementPurchaseRetryCountByOne it is 1 and this returns false until ResetPurchaseRetryCount
    /// writes 0 back.
    /// </summary>
    public bool CanRetryPendingPurchase()
    {
        int retry = GetInt(kPlayerPrefs.PENDING_PURCHASE_RETRY_COUNT, kPlayerPrefs.DEFAULT_INT_VALUE);
        if (retry >= 1)//max retry count is 1
            return false;
        else
            return true;
    }

    /// <summary>
    /// Read-modify-write of the counter; a missing key counts as 0, so the first call stores 1.
    /// </summary>
    public void IcrementPurchaseRetryCountByOne()
    {
        int retry = GetInt(kPlayerPrefs.PENDING_PURCHASE_RETRY_COUNT, kPlayerPrefs.DEFAULT_INT_VALUE);
        SetInt(retry + 1,kPlayerPrefs.PENDING_PURCHASE_RETRY_COUNT );
    }
    public void ResetPurchaseRetryCount()
    {
        SetInt(kPlayerPrefs.DEFAULT_INT_VALUE,kPlayerPrefs.PENDING_PURCHASE_RETRY_COUNT );
    }
    public string PurchasingProductInfo
    {
        get
        {
            string prodID = GetString(kPlayerPrefs.PURCHASING_PRODUCT_INFO, string.Empty);
            return prodID;
        }
        set
        {
            SetString(value,kPlayerPrefs.PURCHASING_PRODUCT_INFO);
        }
    }

    public int PurchasingItemPackID
    {
        get
        {
            int packID = GetInt(kPlayerPrefs.PURCHASING_PRODUCT_ID, kPlayerPrefs.DEFAULT_INT_VALUE);
            return packID;
        }
        set
        {
            SetInt(value, kPlayerPrefs.PURCHASING_PRODUCT_ID);
        }
    }

    public int CurrentContinent
    {
        get
        {
            currentContinent = GetInt(kPlayerPrefs.CURRENT_CONTINENT, 0);
            return currentContinent;
        }
        set
        {
            SetInt(value, kPlayerPrefs.CURRENT_CONTINENT);
        }
    }

    public int CurrentZone
    {
        get
        {
            currentZone = GetInt(kPlayerPrefs.CURRENT_ZONE, 0);
            return currentZone;
        }
        set
        {
            SetInt(value, kPlayerPrefs.CURRENT_ZONE);
        }
    }

    public int CurrentHub
    {
        get
        {
            currentHub = GetInt(kPlayerPrefs.CURRENT_HUB, 0);
            return currentHub;
        }
        set
        {
            SetInt(value, kPlayerPrefs.CURRENT_HUB);
        }
    }

    public bool IsHubMapOpenedPreviously
    {
        get
        {
            isHubMapOpenedPreviously = GetBool(kPlayerPrefs.IS_HUB_MAP_OPENED_PREVIOUSLY, false);
            return isHubMapOpenedPreviously;
        }
        set
        {
            SetBool(value, kPlayerPrefs.IS_HUB_MAP_OPENED_PREVIOUSLY);
        }
    }

    /// <summary>
    /// Returns null, not an empty array, when nothing is stored; Load relies on this to decide
    /// whether to delete the key.
    /// </summary>
    public string[] CharacterPositioningInHubsList
    {
        get
        {
            return GetArray(kPlayerPrefs.CHARACTER_POSITION_HUB_ARRAY);
        }
        set
        {
            SetArray(value, kPlayerPrefs.CHARACTER_POSITION_HUB_ARRAY);
        }
    }

    /// <summary>
    /// ModifyAvatarPositioningArray edits single entries of this same stored string without going
    /// through the property.
    /// </summary>
    public string[] AvatarPositionsInHubsList
    {
        get
        {
            return GetArray(kPlayerPrefs.AVATAR_POSITIONING_IN_HUBS_LIST);
        }
        set
        {
            SetArray(value, kPlayerPrefs.AVATAR_POSITIONING_IN_HUBS_LIST);
        }
    }
    public string OptionalUpdateShownEpochTime
    {
        get
        {
            return GetString(kPlayerPrefs.OPTIONAL_UPDATE_SHOWNEPOCH_TIME, "01/01/1970 00:00:00");
        }
        set
        {
            SetString(value, kPlayerPrefs.OPTIONAL_UPDATE_SHOWNEPOCH_TIME);
        }
    }

    public Dictionary<string, object> IgnoredPlayers
    {
        get
        {
            ignoredPlayers = GetDictionary(kPlayerPrefs.GAME_IGNORED_PLAYERS);
            return ignoredPlayers;
        }
        set
        {
            SetDictionary(value, kPlayerPrefs.GAME_IGNORED_PLAYERS);
        }
    }
    /// <summary>
    /// PlayerPrefs has no long type, so the value is kept as a decimal string; GetLong turns a
    /// missing, malformed or out-of-range value into 0.
    /// </summary>
    public long AnnouncementTimestamp
    {
        get
        {
            announcementTimestamp = GetLong(kPlayerPrefs.ANNOUNCEMENT_TIMESTAMP);
            return announcementTimestamp;
        }
        set
        {
            SetLong(value, kPlayerPrefs.ANNOUNCEMENT_TIMESTAMP);
        }
    }
	/// <summary>
	/// Defaults to true, unlike most other flags in this class, so a missing key reads as already
	/// shown.
	/// </summary>
	public bool IsTournamentResultShown
	{
		get
		{
			isTournamentResultShown = GetBool(kPlayerPrefs.IS_TOURNAMENT_RESULT_SHOWN, true);
			return isTournamentResultShown;
		}
		set
		{
			SetBool(value, kPlayerPrefs.IS_TOURNAMENT_RESULT_SHOWN);
		}
	}
    public bool IsItemPackRemovedFromMarket
    {
        get{
            isItemPackRemovedFromMarket = GetBool(kPlayerPrefs.IS_ITEM_PACK_REMOVED_FROM_MARKET, false);
            return isItemPackRemovedFromMarket;
        }
        set
        {
            SetBool(value, kPlayerPrefs.IS_ITEM_PACK_REMOVED_FROM_MARKET);
        }
    }
	
	/// <summary>
	/// Defaults to true, while each per-kind notification toggle below defaults to false when its
	/// key is missing.
	/// </summary>
	public bool IsDefaultNotificationsSettings
	{
		get { return GetBool(kPlayerPrefs.IS_DEFAULT_NOTIFICATIONSETTINGS, true); }
		set { SetBool(value, kPlayerPrefs.IS_DEFAULT_NOTIFICATIONSETTINGS); }
	}
	
	public bool StaminaNotificationEnabled
	{
		get { return GetBool(kPlayerPrefs.STAMINA_NOTIFICATION_ENABLED, false); }
		set { SetBool(value, kPlayerPrefs.STAMINA_NOTIFICATION_ENABLED); }
	}
	
	public bool EnergyNotificationEnabled
	{
		get { return GetBool(kPlayerPrefs.ENERGY_NOTIFICATION_ENABLED, false); }
		set { SetBool(value, kPlayerPrefs.ENERGY_NOTIFICATION_ENABLED); }
	}
	
	public bool CropsNotificationEnabled
	{
		get { return GetBool(kPlayerPrefs.CROPS_NOTIFICATION_ENABLED, false); }
		set { SetBool(value, kPlayerPrefs.CROPS_NOTIFICATION_ENABLED); }
	}
	
	public bool DailySummonNotificationEnabled
	{
		get { return GetBool(kPlayerPrefs.DAILY_SUMMON_NOTIFICATION_ENABLED, false); }
		set { SetBool(value, kPlayerPrefs.DAILY_SUMMON_NOTIFICATION_ENABLED); }
	}
	
	public bool DonotDisturnAtNightNotificationEnabled
	{
		get { return GetBool(kPlayerPrefs.DONOT_DISTURB_NOTIFICATION_ENABLED, false); }
		set { SetBool(value, kPlayerPrefs.DONOT_DISTURB_NOTIFICATION_ENABLED); }
	}
    #region temporary Data

    /// <summary>
    /// Each field here that a getter assigns holds the value that getter last read; getters always
    /// re-read PlayerPrefs first, so the fields are not a source of truth.
    /// </summary>
    private int catalogVersion;
    private int localizationVersion;
    private string uniqueID;
    private string deviceID;
    private bool isSfxEnable;
    private bool isPushNotificationEnable;
    private bool isMusicEnable;
    private bool isSetupComplete;
    private int language;
    private bool isExistingPlayer;
    private bool deletedPlayer;
    private bool isAutoDrinkEnable;
    private Dictionary<string, object> inboxMessages = new Dictionary<string, object>();
    private Dictionary<string, object> news = new Dictionary<string, object>();

    private string latestMessageTimestamp;
    private string latestNewsTimestamp;

    private int newMailCount;
    private int unreadNewsCount;
    private int readSystemNewsCount;


    private Dictionary<string, object> ignoredPlayers = new Dictionary<string, object>();
    private Dictionary<string, object> batchEditObjects = new Dictionary<string, object>();
    private bool requestToDNS;
    private bool isCatalogUpdated;

    private int tutorialStep;
    private bool isTutorialCompleted;

    private int currentContinent;
    private int currentZone;
    private int currentHub;
    private bool isHubMapOpenedPreviously;
    private string[] characterPositioningInHubsList;
    private string[] avatarPositionsInHubsList;
    private string optionalUpdateShownEpocTime;

    private long announcementTimestamp;

    private bool isTournamentResultShown;
	private bool isItemPackRemovedFromMarket;
    #endregion

    /// <summary>
    /// puts data from player prefs into Game Data
    /// </summary>
    public void Load()
    {
        // GameData is replaced by a new mGameData, so any field not copied below starts at that
        // type's own defaults; code that reads GameData must run after this.
        Singleton<cData>.Instance.GameData = new mGameData();
        Singleton<cData>.Instance.GameData.DeviceId = DeviceID;
        Singleton<cData>.Instance.GameData.UniqueId = UniqueID;
        Singleton<cData>.Instance.GameData.CatalogVersion = CatalogVersion;
        Singleton<cData>.Instance.GameData.LocalizationVersion = LocalizationVersion;
        Singleton<cData>.Instance.GameData.IsSfxEnable = IsSfxEnable;
        // Reads the GameData value assigned just above, so it must stay after that assignment; the
        // MasterAudio mixer is muted when sound effects are off.
        DarkTonic.MasterAudio.MasterAudio.MixerMuted = !Singleton<cData>.Instance.GameData.IsSfxEnable;
        Singleton<cData>.Instance.GameData.IsNotificationsEnabled = IsPushNotificationEnable;
        Singleton<cData>.Instance.GameData.IsMusicEnable = IsMusicEnable;
        // The playlist is first dropped to volume 0 at once and the master volume set to 1; the
        // next call then fades it to 1 over 3 seconds when music is on, or keeps it at 0 with no
        // fade when off.
        DarkTonic.MasterAudio.MasterAudio.FadePlaylistToVolume("PlaylistController", 0, 0f);
        DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = 1;
        DarkTonic.MasterAudio.MasterAudio.FadePlaylistToVolume("PlaylistController", Singleton<cData>.Instance.GameData.IsMusicEnable ? 1 : 0, Singleton<cData>.Instance.GameData.IsMusicEnable ? 3.0f : 0.0f);
        Singleton<cData>.Instance.GameData.IsAutoDrinkEnable = IsAutoDrinkEnable;
        Singleton<cData>.Instance.GameData.IsTournamentResultShown = IsTournamentResultShown;
        Singleton<cData>.Instance.GameData.IsoEditedObjects = BatchEditObjects;
        Singleton<cData>.Instance.GameData.IgnoredPlayers = IgnoredPlayers;
        // GetArray returns null for a missing or empty value, so the stored character-position
        // array is deleted on any load where it holds text.
        if (Singleton<cPlayerPrefs>.Instance.CharacterPositioningInHubsList != null)
        {
            Singleton<cPlayerPrefs>.Instance.DeletePrefKey(kPlayerPrefs.CHARACTER_POSITION_HUB_ARRAY);
        }
    }

    #region save methods
    /// <summary>
    /// Like every SetX helper here, it takes value before key, the reverse of PlayerPrefs, and only
    /// stages the change until SavePrefs or Unity's own save.
    /// </summary>
    public void SetString(string value, string key)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Stored as text so GetLong can read back the full 64-bit range.
    /// </summary>
    public void SetLong(long value, string key)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    public void SetInt(int value, string key)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// True is stored as 1 and false as 0, matching how GetBool reads any nonzero int as true.
    /// </summary>
    public void SetBool(bool value, string key)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public void SetDictionary(Dictionary<string, object> dict, string key)
    {
        // The round trip goes through JSON text, so what GetDictionary returns later is a parsed
        // copy, not the dictionary that was passed in.
        string jsonDict = fastJSON.JSON.ToJSON(dict);
        PlayerPrefs.SetString(key, jsonDict);
    }

    public void SetArray(string[] stringArray, string key)
    {
        // Joins the elements with commas and no trailing separator: {"a","b","c"} becomes "a,b,c".
        // An empty array stores "", which GetArray reads back as null, and an element containing a
        // comma comes back as two elements. The array must not be null because the loop enumerates
        // it.
        string tempString = string.Empty;
        int loopCount = 0;
        foreach (string anArray in stringArray)
        {
            tempString += anArray + (loopCount == (stringArray.Length - 1) ? string.Empty : ",");
            loopCount++;
        }
        PlayerPrefs.SetString(key, tempString);
    }

    /// <summary>
    /// modifies array of avatar positions in hubs
    /// </summary>
    public void ModifyAvatarPositioningArray(int index, string val)
    {
        // Rewrites one comma-separated entry in place: stored "1,2,3" with index 1 and val "9"
        // becomes "1,9,3". With the key missing, the split yields one empty entry, so only index 0
        // is in range; an index at or beyond the stored entry count throws
        // IndexOutOfRangeException. Nothing is flushed.
        string tempString = PlayerPrefs.GetString(kPlayerPrefs.AVATAR_POSITIONING_IN_HUBS_LIST, string.Empty);
        string[] splitedArray = tempString.Split(new char[] { ',' });
        splitedArray[index] = val;
        int loopCount = 0;
        tempString = string.Empty;
        foreach (string anArray in splitedArray)
        {
            tempString += anArray + (loopCount == (splitedArray.Length - 1) ? string.Empty : ",");
            loopCount++;
        }
        PlayerPrefs.SetString(kPlayerPrefs.AVATAR_POSITIONING_IN_HUBS_LIST, tempString);
    }
    /// <summary>
    /// Writes all staged changes to disk; setters that do not call this rely on a later call or on
    /// Unity saving at application quit.
    /// </summary>
    public void SavePrefs()
    {
        PlayerPrefs.Save();
    }
    #endregion
    #region retrieve methods
    public string GetString(string key, string defaultValue = kPlayerPrefs.DEFAULT_STRING_VALUE)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    /// <summary>
    /// Reads the text written by SetLong: a missing key reads as "0" and gives 0, non-numeric text
    /// raises FormatException and gives 0, and a number beyond the long range raises
    /// OverflowException and gives 0.
    /// </summary>
    public long GetLong(string key)
    {
        try
        {
            return Convert.ToInt64(PlayerPrefs.GetString(key, kPlayerPrefs.DEFAULT_INT_VALUE.ToString()));
        }
        catch (OverflowException oe)
        {
            return 0;
        }
        catch (FormatException fe)
        {
            return 0;
        }
    }

    public int GetInt(string key, int defaultValue = kPlayerPrefs.DEFAULT_INT_VALUE)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    /// <summary>
    /// With defaultValue true, a missing key reads as DEFAULT_BOOL_VALUE (1) and returns true;
    /// otherwise it reads as 0 and returns false. Any stored nonzero int, for example 2, returns
    /// true.
    /// </summary>
    public bool GetBool(string key, bool defaultValue)
    {
        if (defaultValue)
            return !(PlayerPrefs.GetInt(key, kPlayerPrefs.DEFAULT_BOOL_VALUE) == 0);
        else
            return !(PlayerPrefs.GetInt(key, 0) == 0);
    }

    public Dictionary<string, object> GetDictionary(string key)
    {
        // A missing key reads as empty text, so the new empty dictionary is returned instead of
        // null; text that parses to something other than a JSON object gives null through the
        // as-cast.
        string dictString = PlayerPrefs.GetString(key, kPlayerPrefs.DEFAULT_STRING_VALUE);
        Dictionary<string, object> dict = new Dictionary<string, object>();
        if (dictString.Length > 0 && dictString != null)
        {
            dict = fastJSON.JSON.Parse(dictString) as Dictionary<string, object>;
        }
        return dict;
    }

    private string[] GetArray(string key)
    {
        string tempArray = PlayerPrefs.GetString(key, string.Empty);
        // Missing or empty text gives null; otherwise the text is split on every comma, so "a,,b"
        // gives three entries with an empty middle one.
        string[] stringArray = (!string.IsNullOrEmpty(tempArray) ? tempArray.Split(new char[] { ',' }) : null);
        return stringArray;
    }
    #endregion

    #region delete methods
    /// <summary>
    /// After deletion the matching property getter falls back to its default again.
    /// </summary>
    public void DeletePrefKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// Removes every key the app stored in PlayerPrefs, including any not listed in kPlayerPrefs,
    /// so all getters return their defaults afterwards.
    /// </summary>
    public void ClearPrefs()
    {
        PlayerPrefs.DeleteAll();
    }
    #endregion
}
/// <summary>
/// The string constants are the storage key names, so renaming one leaves values saved under the
/// old name unread. DEFAULT_BOOL_VALUE is used only by GetBool when the caller's default is true.
/// </summary>
public class kPlayerPrefs
{
    public const string DEFAULT_STRING_VALUE = "";
    public const int DEFAULT_BOOL_VALUE = 1;
    public const int DEFAULT_INT_VALUE = 0;

    public const string DEVICE_ID = "DEVICE_ID";
    public const string UNIQUE_ID = "UNIQUE_ID";
    public const string CATALOG_VERSION = "CATALOG_VERSION";
    public const string LOCALIZATION_VERSION = "LOCALIZATION_VERSION";
    public const string MY_APP_VERSION = "MY_APP_VERSION";
    public const string SETUP_COMPLETE = "SETUP_COMPLETE";
    public const string GAME_SOUND_FX = "GAME_SOUND_FX";
    public const string GAME_NOTIFICATIONS = "GAME_NOTIFICATIONS";
    public const string GAME_MUSIC = "GAME_MUSIC";
    public const string LANGUAGE = "LANGUAGE";
    public const string GAME_IGNORED_PLAYERS="GAME_IGNORED_PLAYERS";
    public const string IS_EXISTING_PLAYER = "IS_EXISTING_PLAYER";
    public const string DELETED_PLAYER = "DELETED_PLAYER_1";//append 1 at the end in future if u change deleted player's reward.
    public const string AUTO_DRINK_ENABLE = "AUTO_DRINK_ENABLE";
    public const string INBOX_MESSAGES = "INBOX_MESSAGES";
    public const string NEWS = "NEWS";
    public const string LATEST_PM_TIMESTAMP="LATEST_PM_TIMESTAMP";
    public const string LATEST_NEWS_TIMESTAMP="LATEST_NEWS_TIMESTAMP";
    public const string NEW_MAIL_COUNT="NEW_MAIL_COUNT";
    public const string UNREAD_NEWS_COUNT = "UNREAD_NEWS_COUNT";
    public const string READ_SYSTEM_NEWS_COUNT = "READ_SYSTEM_NEWS_COUNT";
    public const string BATCH_EDIT_OBJECTS = "BATCH_EDIT_OBJECTS";
    public const string REQUEST_TO_DNS = "REQUEST_TO_DNS";
    public const string IS_CATALOG_UPDATED = "IS_CATALOG_UPDATED";
    public const string TUTORIAL_STEP = "TUTORIAL_STEP";
    public const string IS_TUTORIAL_COMPLETED = "IS_TUTORIAL_COMPLETED";
    public const string PENDING_PURCHASE_ID = "PENDING_PURCHASE_ID";
    public const string PENDING_PURCHASE_RECEIPT = "PENDING_PURCHASE_RECEIPT";
    public const string PENDING_PURCHASE_TRANSACTIONID = "PENDING_PURCHASE_TRANSACTIONID";
    public const string PENDING_PURCHASE_RETRY_COUNT = "PENDING_PURCHASE_RETRY_COUNT";
    public const string PURCHASING_PRODUCT_INFO = "PURCHASING_PRODUCT_INFO";
    public const string PURCHASING_PRODUCT_ID = "PURCHASING_PRODUCT_ID";
    public const string CURRENT_CONTINENT = "CURRENT_CONTINENT";
    public const string CURRENT_ZONE = "CURRENT_ZONE";
    public const string CURRENT_HUB = "CURRENT_HUB";
    public const string IS_HUB_MAP_OPENED_PREVIOUSLY = "IS_HUB_MAP_OPENED_PREVIOUSLY";
    public const string CHARACTER_POSITION_HUB_ARRAY="CHARACTER_POSITION_HUB_ARRAY";
    public const string AVATAR_POSITIONING_IN_HUBS_LIST="AVATAR_POSITIONING_IN_HUBS_LIST";
    public const string OPTIONAL_UPDATE_SHOWNEPOCH_TIME = "OPTIONAL_UPDATE_SHOWNEPOCH_TIME";
    public const string ACTIVE_GOALS_DICTIONARY = "ACTIVE_GOALS_DICTIONARY";
    public const string ANNOUNCEMENT_TIMESTAMP = "ANNOUNCEMENT_TIMESTAMP";
    public const string IS_TOURNAMENT_RESULT_SHOWN = "IS_TOURNAMENT_RESULT_SHOWN";
    public const string IS_ITEM_PACK_REMOVED_FROM_MARKET = "IS_ITEM_PACK_REMOVED_FROM_MARKET";
	public const string IS_DEFAULT_NOTIFICATIONSETTINGS="IS_DEFAULT_NOTIFICATIONSETTINGS";
	/// <summary>
	/// These variables are for storing user preferences whether to be reminded or not for Stamina, Energy.
	/// </summary>
	public const string STAMINA_NOTIFICATION_ENABLED="STAMINA_NOTIFICATION_ENABLED";
	public const string ENERGY_NOTIFICATION_ENABLED="ENERGY_NOTIFICATION_ENABLED";
	public const string CROPS_NOTIFICATION_ENABLED="CROPS_NOTIFICATION_ENABLED";
	public const string DAILY_SUMMON_NOTIFICATION_ENABLED="DAILY_SUMMON_NOTIFICATION_ENABLED";
	public const string DONOT_DISTURB_NOTIFICATION_ENABLED="DONOT_DISTURB_NOTIFICATION_ENABLED";
}
