/*
 * Drives game startup. It shows the loading view, registers or reconnects the device, then steps
 * through loading phases: it parses the server response into shared game data, downloads assets,
 * loads the ISO scene and hides the loading UI. The server response in ecResponseDict is read by
 * several phases. loadingPhase records the current step, so finishing the progress bar only takes
 * effect once FinalizeLoading is reached. Phases advance partly by direct calls inside this class
 * (ProcessUpdates into LoadData, UpdateHeroData into DownloadImages) and partly by calls from
 * elsewhere. On resume it either advances timers or reloads the Loading scene, depending on how
 * long the app was paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Text;

/// <summary>
/// Reached through Singleton&lt;cLoading&gt;.Instance, both from other classes and from its own
/// methods, so the ecResponseDict and loadingPhase read through the singleton are this object's
/// fields.
/// </summary>
public class cLoading : Singleton<cLoading>
{
	/// <summary>
	/// Server response kept for the whole load. ProcessUpdates reads "i1" from it, LoadData hands
	/// it to several helpers, and UpdateHeroData and LoadAllMarketItems read hero, job and hub data
	/// from it. Close replaces it with an empty dictionary rather than null.
	/// </summary>
	public Dictionary<string, object> ecResponseDict = new Dictionary<string, object>();
	/// <summary>
	/// Set by PromoSplashReady once a promo texture has been handed to the view; Close sets it back
	/// to false.
	/// </summary>
	public bool promoSplashReady = false;
	/// <summary>
	/// Static, so it keeps its value across the Loading scene reload done by RetryConnection;
	/// InitialChecks reads it after the reload. No method in this class sets it back to false.
	/// </summary>
	public static bool retringConnection = false;
	/// <summary>
	/// Written first by ExecuteLoadingPhase and set to LoadingCompleted by LoadingBarCompleted,
	/// which only does its work while this holds FinalizeLoading.
	/// </summary>
	public kLoading.LOADING_PHASE 	loadingPhase = kLoading.LOADING_PHASE.DownloadSplash;
	/// <summary>
	/// Local wall-clock time stored by GamePaused. Until the first pause it is DateTime.MinValue,
	/// so a resume without a pause measures a huge duration and takes the reconnect path.
	/// </summary>
	DateTime gamePauseTime;
	/// <summary>
	/// True from the start of DownloadLocalizationFile until LoadIso begins.
	/// </summary>
	public bool isDownloadingNewContents = false;
	/// <summary>
	/// Opens the loading view; when this run follows RetryConnection, the extended splash is
	/// removed right after opening.
	/// </summary>
	public void InitialChecks()
	{
		Singleton<cLoadingView>.Instance.Open();
		if(cLoading.retringConnection){
			Singleton<cLoadingView>.Instance.RemovedExtendedSplash();
		}
	}
	
	/// <summary>
	/// Shows the splash and loading text, then starts the view's StartProgressBar coroutine by
	/// name, so the coroutine runs on the view's MonoBehaviour and stops if that object is disabled
	/// or destroyed.
	/// </summary>
	public void Open()
	{		
		Singleton<cLoadingView>.Instance.ShowSplash();
		Singleton<cLoadingView>.Instance.ShowLoadingText();
		Singleton<cLoadingView>.Instance.StartCoroutine("StartProgressBar");
	}
	
	public void ExtendedSplashFadedOut()
	{
		// Runs before the check below, so that check reads the prefs as they are after any
		// one-time wipe.
		DeletePlayer();
		
		// Players who are not yet existing players, or who have not completed the tutorial, go
		// through device registration; all others reconnect directly.
		if(!Singleton<cPlayerPrefs>.Instance.IsExistingPlayer || !Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted){
			Singleton<cLoadingServer>.Instance.RegisterDevice();
		} else{
			Singleton<cLoadingServer>.Instance.EstablishConnection();
		}
	}
    
   	/// <summary>
   	/// Wipes all prefs once. The DeletedPlayer flag is set and saved after ClearPrefs, so the wipe
   	/// cannot erase its own guard, and while the saved flag stays set later calls skip the wipe.
   	/// </summary>
   	private void DeletePlayer(){
		if(!Singleton<cPlayerPrefs>.Instance.DeletedPlayer){
			Singleton<cPlayerPrefs>.Instance.ClearPrefs();
			Singleton<cPlayerPrefs>.Instance.DeletedPlayer = true;
			Singleton<cPlayerPrefs>.Instance.SavePrefs();
		}	
	}
	
	/// <summary>
	/// Dispatches a loading phase: it stores the phase, then starts that phase's work.
	/// ProcessUpdates and LoadData run synchronously and chain onward within this call. The
	/// download, localization and scene phases only start asynchronous work, and the next phase
	/// must be requested again from outside this method.
	/// </summary>
	public void ExecuteLoadingPhase(kLoading.LOADING_PHASE status)
    {      
        // Stored before the work runs. Nested calls (ProcessUpdates → LoadData → UpdateHeroData →
        // DownloadImages) therefore leave loadingPhase at the innermost phase once the stack
        // unwinds.
        loadingPhase = status;
		
        switch (status)
        {           
            case kLoading.LOADING_PHASE.DownloadSplash:
                // Loads the splash from cache or downloads it; nothing here advances to the next
                // phase.
                Singleton<cUpdates>.Instance.LoadOrDownloadSplash();
                break;

            case kLoading.LOADING_PHASE.ProcessUpdates:
			{
                // Updates are only processed when the status in "i1" equals the string "5002", but
                // LoadData follows either way.
                string requestStatusCode = Singleton<cLoading>.Instance.ecResponseDict.GetValue("i1").ToString();
                if (requestStatusCode == "5002")
                {
                    Singleton<cUpdates>.Instance.ProcessUpdates(Singleton<cLoading>.Instance.ecResponseDict);
                }					
                // LoadData runs synchronously inside this case, before this call returns.
                ExecuteLoadingPhase(kLoading.LOADING_PHASE.LoadData);
                break;
			}
            case kLoading.LOADING_PHASE.LoadData:
                // Persists the catalog version held by the game data before the catalog is parsed
                // below.
                Singleton<cPlayerPrefs>.Instance.CatalogVersion = Singleton<cData>.Instance.GameData.CatalogVersion;
                Singleton<cPlayerPrefs>.Instance.SavePrefs();

                // Must come before UpdateHeroData, because heroes are built from HeroBaseItems,
                // which this fills from the live catalog.
                LoadAllMarketItems();
                
                Singleton<cWebTextureUpdates>.Instance.InitializeWebTextureDataStructures();
				
				// These helpers each take the same shared server response and read their own part
				// of it.
				Singleton<cItemPackHelper>.Instance.LoadItemPackData(ecResponseDict);
				Singleton<cInappHelper>.Instance.LoadInAppData(ecResponseDict);
				Singleton<cOverFarming>.Instance.LoadCropStock(ecResponseDict);
				// League data is parsed without being handed the response dictionary, unlike the
				// helpers above.
				Singleton<cLeagueHelper>.Instance.ParseData();
				
                // UpdateHeroData ends by calling ExecuteLoadingPhase(DownloadImages). Image
                // loading therefore starts here, before LoadSummonData and LoadLiveOpsEvents run,
                // and loadingPhase is already DownloadImages when this case returns.
                UpdateHeroData();
				Singleton<cSummon>.Instance.LoadSummonData();
			
			    Singleton<cEvent>.Instance.LoadLiveOpsEvents();
                break;

            case kLoading.LOADING_PHASE.DownloadImages:
                // Only starts image loading from cache or the network; the following phase is
                // entered by a later call.
                Singleton<cUpdates>.Instance.LoadFromCacheOrDownloadImages();
                break;

            case kLoading.LOADING_PHASE.DownloadWebTextures:
                Singleton<cWebTextureUpdates>.Instance.DownloadWebTextures();
                break;				
				
            case kLoading.LOADING_PHASE.DownloadLocalizationFile:
                // Marks that new content is being fetched; LoadIso sets it back to false.
                isDownloadingNewContents = true;
                Singleton<cLocale>.Instance.DownloadLanguageDictionary();
                break;

            case kLoading.LOADING_PHASE.LoadIso:
                isDownloadingNewContents = false;
                // Additive mode loads the ISO scene next to the Loading scene instead of replacing
                // it; the call returns at once and the scene finishes loading asynchronously.
                SceneManager.LoadSceneAsync("ISO", LoadSceneMode.Additive);
                break;

            case kLoading.LOADING_PHASE.FinalizeLoading:
                // The game tick starts and pending purchases are checked before the progress bar
                // is pushed toward completion.
                Singleton<cGameTick>.Instance.StartTicker();
                Singleton<cInappHelper>.Instance.CheckForPendingPurchases();
				// Either speeds up the bar or, if it is already full, tries to finish loading;
				// LoadingBarCompleted holds the conditions.
				Singleton<cLoading>.Instance.CompleteProgressBarAnimation();
                break;
        }
    }
	
	/// <summary>
	/// Restarts loading from scratch. It sets the static reconnect flag, resets saved map position
	/// prefs, changes DOTween's default auto-play, clears the connection error flag, and closes the
	/// update and download queue. It then reloads the Loading scene, where InitialChecks sees the
	/// flag.
	/// </summary>
	public void RetryConnection()
    {
		retringConnection = true;
		// Saved hub, zone and continent are reset to 0 and the hub map flag cleared before the
		// reload.
		Singleton<cPlayerPrefs>.Instance.CurrentHub = 0;
		Singleton<cPlayerPrefs>.Instance.CurrentZone = 0;
		Singleton<cPlayerPrefs>.Instance.CurrentContinent = 0;
		Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously = false;
		// DOTween's global default is changed, so tweens created after this point play
		// automatically.
		DG.Tweening.DOTween.defaultAutoPlay = DG.Tweening.AutoPlay.All;

		Singleton<cErrorHandler>.Instance.connectionError = false;
        Singleton<cUpdates>.Instance.Close();
        Singleton<cServerDownloadQueue>.Instance.Close();
        // Single-mode LoadScene unloads every loaded scene, including an ISO scene loaded
        // additively by LoadIso.
        SceneManager.LoadScene("Loading");
    }
	
	/// <summary>
	/// Stores the player data in cData and sets the PM data. On Android or iOS devices it then
	/// passes the player name as username to the matching platform class. Other platforms, the
	/// editor included, skip that step.
	/// </summary>
	public void LoadPlayerData(Dictionary<string, object> dict)
	{		
		Singleton<cData>.Instance.AddPlayerData(dict);
		Singleton<cData>.Instance.SetPlayerPmData();

		if(Application.platform == RuntimePlatform.Android){
			CrittercismAndroid.SetUsername(Singleton<cData>.Instance.PlayerData.PlayerName);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer){
			CrittercismIOS.SetUsername(Singleton<cData>.Instance.PlayerData.PlayerName);
		}
	}
	
	public void LoadPlayerInventory(Dictionary<string, object> dict)
	{
		#region PlayerInventoryCodes
		
		foreach(KeyValuePair<string, object> kvpPlayerInventory in dict){
			string playerInventoryItemID = kvpPlayerInventory.Key;
			// The cast throws InvalidCastException if an entry's value is not a Dictionary<string,
			// object>.
			Dictionary<string, object> playerInventoryDict = (Dictionary<string, object>)dict[playerInventoryItemID];
			
			Dictionary<string, object> itemInfo = new Dictionary<string, object>();
			Singleton<cData>.Instance.GameData.CurrentPlayerInventory[playerInventoryItemID] = itemInfo;
			
			string currentCatalogName = "LiveCatalog.plist";
			bool 	isStored 		 = false;
			int 	currentItemID    = GenericHelper.GetInt("i57", playerInventoryDict);
			int 	currentTimeStamp = GenericHelper.GetInt("i59", playerInventoryDict);
			int 	ownedCount 		 = GenericHelper.GetInt("i67", playerInventoryDict);
			
			// Fallback crop item id, used when "i628" is absent, so every itemInfo gets a
			// cropItemID.
			int 	cropItemID 		 = GenericHelper.IntValue("5010");
			int 	cropTimeStamp 	 = 0;
			
			if(playerInventoryDict.ContainsKey("i628")){
				cropItemID = GenericHelper.GetInt("i628", playerInventoryDict);
			}
			
			// Added before the optional fields below, so it is present on every itemInfo.
			itemInfo.Add("cropItemID", cropItemID);
			
			if(playerInventoryDict.ContainsKey("i667"))
			{
				cropTimeStamp = GenericHelper.GetInt("i667", playerInventoryDict);
				itemInfo.Add("cropTimeStamp", cropTimeStamp);
			}
			
			if(playerInventoryDict.ContainsKey("i347")){
				int  heroLevel = GenericHelper.GetInt("i347", playerInventoryDict);
				itemInfo.Add("heroLevel", heroLevel);	
			}
			
			string tempIsStored = GenericHelper.GetString("i61", playerInventoryDict);
			// isStored is true only when "i61" holds exactly the string "5002"; a missing or
			// different value leaves it false.
			if(!string.IsNullOrEmpty(tempIsStored) && tempIsStored.Equals("5002")){
				isStored = true;
			}
			
			// displayInfo is attached now and filled at the end of the loop body, once the
			// position source has been chosen.
			Dictionary<string, object> displayInfo = new Dictionary<string, object>();
			itemInfo.Add("displayInfo", displayInfo);
			
			Dictionary<string, object> dispInfoDict = null;
			if(playerInventoryDict.ContainsKey("i60")){
				dispInfoDict = GenericHelper.GetDictionary("i60", playerInventoryDict);
			}
			// Values used when "i60" is absent: x and y stay -1, z and region stay 0, and the item
			// is not flipped.
			int currentX = -1;
			int currentY = -1;
			string currentFlippedString = null;
			int currentZ = 0;
			bool currentFlippedBool = false;
			int currentRegionID = 0;
			
			if(dispInfoDict != null)
			{
				currentX = GenericHelper.GetInt("i63", dispInfoDict);	
				currentY = GenericHelper.GetInt("i64", dispInfoDict);
				// "i65" is either a string carrying the flip flag and z, or a plain boolean. For a
				// string, the first character decides flipped, with "1" meaning true. If the
				// string is longer than one character, the text from index 2 on is parsed as z:
				// "1,5" gives flipped true and z 5, "0,3" gives false and 3. The literal "false"
				// gives flipped false and z 0.
				if(dispInfoDict.GetValue("i65") is string) {
					currentFlippedString = GenericHelper.GetString("i65", dispInfoDict);
					currentFlippedBool = currentFlippedString.Substring(0,1).Equals("1") ? true : false;
					if (currentFlippedString.Length > 1){
						if (currentFlippedString == "false"){
							currentZ = 0;
						}else{
							// Drops the flag character and the one character after it before
							// parsing z.
							currentFlippedString = currentFlippedString.Substring(2);
							try{
								currentZ = Convert.ToInt32(currentFlippedString);	
							}
							catch(FormatException e){
								Debug.LogError(e.StackTrace);
							}	
						}
					}
				} else {
					currentFlippedBool = GenericHelper.GetBool("i65", dispInfoDict);
				}
				
				// Region ID
				if(dispInfoDict.ContainsKey("i280")){
					currentRegionID = GenericHelper.GetInt("i280", dispInfoDict);
				}
			}	
			
			string opsApplied = null;
			string ownerName = null;
			int amountStolen = 0;
			int opsAppliedCode = 0;
			
			// Ops fields are read only when "i408" exists. Only "1" and "2" map to codes; any
			// other value leaves the code at 0, and no ops fields are added below.
			if(playerInventoryDict.ContainsKey("i408"))
			{
				opsApplied = GenericHelper.GetString("i408", playerInventoryDict);
				if(opsApplied != null && opsApplied.Equals("1")){
					opsAppliedCode = 1;
				} else if(opsApplied != null && opsApplied.Equals("2")){
					opsAppliedCode = 2;
				}
				
				if(playerInventoryDict.ContainsKey("i31")){
					ownerName = GenericHelper.GetString("i31", playerInventoryDict);
				}
				
				if(playerInventoryDict.ContainsKey("i411")){
					amountStolen = GenericHelper.GetInt("i411", playerInventoryDict);
				}
			}
			
			// These four fields are present on every itemInfo, whatever the optional keys were.
			itemInfo.Add("itemId", currentItemID);
			itemInfo.Add("timeStamp", currentTimeStamp);
			itemInfo.Add("isStored", isStored);
			itemInfo.Add("ownedCount", ownedCount);
			// Code 1 adds the name from "i31" when present and the amount from "i411" only when it
			// is positive; code 2 adds only the name.
			if(opsAppliedCode == 1) {
				itemInfo.Add("opsApplied", opsAppliedCode);
				if(ownerName != null){
					itemInfo.Add("attackerName", ownerName);					
				}
				if(amountStolen > 0){
					itemInfo.Add("stealAmount", amountStolen);	
				}
			} else if(opsAppliedCode == 2) {
				itemInfo.Add("opsApplied", opsAppliedCode);
				if(ownerName != null){
					itemInfo.Add("attackerName", ownerName);					
				}
			}
			
			// The upgrade level is added only when the server sends "i3437", so readers must check
			// for the key.
			if(playerInventoryDict.ContainsKey("i3437"))
			{
				int currentUpgradeLevel = GenericHelper.GetInt("i3437", playerInventoryDict);
				itemInfo.Add("currentUpgradeLevel", currentUpgradeLevel);	
			}
			
			// Every inventory entry gets the same catalog name.
			itemInfo.Add("catalogName", currentCatalogName);
			
			// A position stored in IsoEditedObjects takes precedence over the server's display
			// info. Its values are copied exactly as stored, while the server branch below stores
			// ints and a bool.
			if(Singleton<cData>.Instance.GameData.IsoEditedObjects.ContainsKey(playerInventoryItemID)){
				Dictionary<string, object> editedObject = Singleton<cData>.Instance.GameData.IsoEditedObjects.GetValue(playerInventoryItemID)
														       as Dictionary<string, object>;
				
				displayInfo.Add("x", editedObject.GetValue("x"));
				displayInfo.Add("y", editedObject.GetValue("y"));
				displayInfo.Add("z", editedObject.GetValue("z"));
				
				displayInfo.Add("flipped", editedObject.GetValue("flipped"));	
				displayInfo.Add("regionId", editedObject.GetValue("regionId"));	
			} else {
				displayInfo.Add("x", currentX);
				displayInfo.Add("y", currentY);
				displayInfo.Add("z", currentZ);
				displayInfo.Add("flipped", currentFlippedBool);	
				displayInfo.Add("regionId", currentRegionID);
			}
			
			Singleton<cData>.Instance.GameData.CurrentPlayerInventory[playerInventoryItemID] = itemInfo;	
		}
		#endregion
	}
	
	/// <summary>
	/// Removes CurrentPlayer.plist from the persistent data folder if it exists; a missing file is
	/// a no-op.
	/// </summary>
	public void DeletePreviousPlist()
	{
		string currentPlayerFilePath = GenericHelper.DirectoryPath(Application.persistentDataPath, "CurrentPlayer.plist");
		if(File.Exists(currentPlayerFilePath)){
		File.Delete(currentPlayerFilePath);
		}
	}
	
	
	/// <summary>
	/// Copies server settings into the shared mGameData, reading each value by its server key. If
	/// "i266" or "i363" equals "5002", it returns before changing anything, so earlier settings
	/// stay in place. Otherwise most fields are overwritten with whatever GenericHelper returns,
	/// even for missing keys. Only the two version numbers, a few optional keys and the
	/// first-connection block are guarded.
	/// </summary>
	public void LoadGameSettings(Dictionary<string, object> serverDataDictionary)
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		
		string maintenanceMode = GenericHelper.GetString("i266", serverDataDictionary);
		string ECOSMode = GenericHelper.GetString("i363", serverDataDictionary);
		
		if(!string.IsNullOrEmpty(maintenanceMode) && maintenanceMode.Equals("5002"))
		{
			return;
		}
		if(!string.IsNullOrEmpty(ECOSMode) && ECOSMode.Equals("5002"))
		{
			return;
		}
		
		// Unix time in seconds (UTC) at the moment of sync, truncated to int by the cast.
		gameData.GameLocalTimeAtSync = (int)(DateTime.UtcNow - new DateTime(1970,1,1)).TotalSeconds;
		
		string forceUpdateVersion = GenericHelper.GetString("i37", serverDataDictionary);
		// The update dialog is shown, but parsing continues, so all settings below are still
		// loaded.
		if(!string.IsNullOrEmpty(forceUpdateVersion) && forceUpdateVersion.Equals("5002"))
		{ //when I am running an older version and the server wants the latest game version
			Singleton<cUpdateView>.Instance.ShowUpdateDialog(false);
		}
		
		gameData.DownloadURL 		= GenericHelper.GetString("i7", serverDataDictionary);
		gameData.ElasticUrl     = GenericHelper.GetString("i3426", serverDataDictionary);
		// Server_LB_IP is replaced only when the server sends a non-empty value; otherwise it
		// keeps its current value.
		string newLBURL 		= GenericHelper.GetString("i781", serverDataDictionary);			// use this new game LB URL if available..
		if(!string.IsNullOrEmpty(newLBURL)){
			gameData.Server_LB_IP = newLBURL;
		}
		
		// Only a positive value overwrites the stored catalog version; 0 or a missing key keeps
		// the old one. The localization version below follows the same rule.
		if(GenericHelper.GetInt("i5", serverDataDictionary) > 0){
			gameData.CatalogVersion =  GenericHelper.GetInt("i5", serverDataDictionary);
		}
		
		if(GenericHelper.GetInt("i5017", serverDataDictionary) > 0){
			gameData.LocalizationVersion = GenericHelper.GetInt("i5017", serverDataDictionary);
		}
		
		gameData.MaxLevelCap = GenericHelper.GetInt("i715", serverDataDictionary);
		//this key is ZoneMasteryLevelCap in server. Don't be confused.
    gameData.ZoneMasteryMaxLevel = GenericHelper.GetInt("i717", serverDataDictionary);                            
		gameData.ExpCurrentLevel = GenericHelper.GetInt("i32", serverDataDictionary);
		gameData.ExpToNextLevel = GenericHelper.GetInt("i33", serverDataDictionary);
		gameData.GameServerTimeAtSync = GenericHelper.GetInt("i68", serverDataDictionary);
		gameData.NextStaminaSec = GenericHelper.GetInt("i259", serverDataDictionary);
		gameData.NextEnergySec =  GenericHelper.GetInt("i260", serverDataDictionary);
		// The game clock starts at the server time, and the poll counter starts at the full
		// interval.
		gameData.GameTimer = gameData.GameServerTimeAtSync;
		gameData.ServerPollInterval = GenericHelper.GetInt("i182", serverDataDictionary);
		gameData.ServerPollCounter = gameData.ServerPollInterval;
		gameData.FleeStaminaCost = GenericHelper.GetInt("i3305", serverDataDictionary);
		///Added for VIP feature. 
		///Assuming this vipsettings dictionary will only contain
		///settings.
		gameData.VipSettingsDictionary = GenericHelper.GetDictionary("i3292", serverDataDictionary);
		///End of VIP feature-related code.
		
		#region VIP Cap Expansion
		gameData.DenizensCountExpansion_0 = GenericHelper.GetInt("i3235", serverDataDictionary);
		gameData.DenizensCountExpansion_1 = GenericHelper.GetInt("i3236", serverDataDictionary);
		gameData.DenizensCountExpansion_2 = GenericHelper.GetInt("i3237", serverDataDictionary);
		gameData.DenizensCountExpansion_3 = GenericHelper.GetInt("i3238", serverDataDictionary);
		#endregion
		
		#region Gameplay parameters
		//Crypto
		gameData.SecurityEnabled = GenericHelper.GetString("i3203", serverDataDictionary);
		
		gameData.AttackSkillUnit = GenericHelper.GetInt("i129", serverDataDictionary);
		gameData.DefenseSkillUnit = GenericHelper.GetInt("i131", serverDataDictionary);
		gameData.HealthSkillUnit = GenericHelper.GetInt("i135", serverDataDictionary);
		gameData.StaminaSkillUnit = GenericHelper.GetInt("i133", serverDataDictionary);
		gameData.StaminaSkillCap = GenericHelper.GetInt("i808", serverDataDictionary);
		gameData.HealthSkillCap = GenericHelper.GetInt("i809", serverDataDictionary);
		gameData.EnergySkillUnit = GenericHelper.GetInt("i173", serverDataDictionary);
		
		gameData.AttackUnitBonus = GenericHelper.GetInt("i130", serverDataDictionary);
		gameData.DefenseUnitBonus = GenericHelper.GetInt("i132", serverDataDictionary);
		gameData.StaminaUnitBonus = GenericHelper.GetInt("i134", serverDataDictionary);
		gameData.HealthUnitBonus = GenericHelper.GetInt("i136", serverDataDictionary);
		gameData.EnergyUnitBonus = GenericHelper.GetInt("i174", serverDataDictionary);
		
		//BOUNTY
		gameData.MinimumBounty = GenericHelper.GetInt("i314", serverDataDictionary);
		gameData.HitListFee = GenericHelper.GetInt("i121", serverDataDictionary);
		gameData.BankDepositCharge = GenericHelper.GetInt("i124", serverDataDictionary);
		
		//FARM ECONOMY
		gameData.FarmPlotLimit = GenericHelper.GetInt("i183", serverDataDictionary);
		gameData.FarmPlotNextLevel = GenericHelper.GetInt("i184", serverDataDictionary);
		gameData.SkillResetCost = GenericHelper.GetInt("i186", serverDataDictionary);
		gameData.HealthCoins = GenericHelper.GetInt("i232", serverDataDictionary);
		gameData.HealthCoinsMult = GenericHelper.GetInt("i233", serverDataDictionary);
		gameData.MarketLockLevel = GenericHelper.GetInt("i235", serverDataDictionary);
		gameData.MarketLockLevel = 0;
		
		gameData.JobsEconCoins = GenericHelper.GetInt("i238", serverDataDictionary);
		gameData.JobsEconExp = GenericHelper.GetInt("i239", serverDataDictionary);
		gameData.FarmEconCoins = GenericHelper.GetInt("i241", serverDataDictionary);
		gameData.FarmEconExp = GenericHelper.GetInt("i242", serverDataDictionary);
		
		gameData.SellBuyRatio = GenericHelper.GetInt("i123", serverDataDictionary);
		gameData.EnergyRegen = GenericHelper.GetInt("i127", serverDataDictionary);
		gameData.StaminaRegen = GenericHelper.GetInt("i125", serverDataDictionary);
		gameData.DiamondToCoinRatio = GenericHelper.GetInt("i217", serverDataDictionary);
		
		gameData.MinimumRaidRep = GenericHelper.GetInt("i256", serverDataDictionary);
		
		//GIFTING
		gameData.MaxGiftSendAllowed = GenericHelper.GetInt("i539", serverDataDictionary);
		gameData.MaxGiftOpenAllowed = GenericHelper.GetInt("i555", serverDataDictionary);
		gameData.MaxGiftDisplayWindow = GenericHelper.GetInt("i553", serverDataDictionary);
		
		Singleton<cData>.Instance.GameData.SoldierPrice = GenericHelper.GetInt("i199", serverDataDictionary);
		
		gameData.ServerTimeOut = GenericHelper.GetInt("i270", serverDataDictionary);
		
		gameData.PushNotificationDays = GenericHelper.GetString("i277", serverDataDictionary);
		gameData.PushNotificationLaunchCount = GenericHelper.GetInt("i278", serverDataDictionary);
		
		//ISO
		gameData.Max_cash_property_days = GenericHelper.GetInt("i269", serverDataDictionary);
		
		//Goals
		List<object> goalItemList = GenericHelper.GetList("i330", serverDataDictionary);
		for(int i = 0; i < goalItemList.Count; i++){
			Dictionary<string, object> goalDict = goalItemList[i] as Dictionary<string, object>;
			int goalId = GenericHelper.GetInt("i57", goalDict);
			// Goals are keyed by their "i57" id turned into a string. Entries are added to
			// GoalServerDic, not swapped in, so it keeps what earlier calls put there.
			gameData.GoalServerDic.Add(goalId.ToString(), goalDict);
		}
		
		gameData.MaxMovingCharacterCount = GenericHelper.GetInt("i353", serverDataDictionary);
		
		// Minutes the app may stay in the background; GameResumed multiplies this by 60 before
		// comparing it with the paused seconds.
		gameData.AppBackgroundRuntime = GenericHelper.GetFloat("i803", serverDataDictionary);
		
		//EVENTS
		mWeatherState ws = new mWeatherState();
		ws.Center = GenericHelper.GetInt("i315", serverDataDictionary);
		ws.TopLeft = GenericHelper.GetInt("i3227", serverDataDictionary);
		ws.TopRight = GenericHelper.GetInt("i3229", serverDataDictionary);
		ws.BottomRight = GenericHelper.GetInt("i3230", serverDataDictionary);
		ws.BottomLeft = GenericHelper.GetInt("i3228", serverDataDictionary);
		
		gameData.WeatherState = ws;
		
		//FAD
		gameData.FadReward = GenericHelper.GetInt("i284", serverDataDictionary);
		gameData.FadCancelFee = GenericHelper.GetInt("i308", serverDataDictionary);
		gameData.FadPeriod = GenericHelper.GetInt("i283", serverDataDictionary);
		gameData.FadClientInterval = GenericHelper.GetInt("i306", serverDataDictionary);
		string fadStatus = GenericHelper.GetString("i305", serverDataDictionary);
		// IsFadON is true only when "i305" is the string "5002"; null or any other value gives
		// false.
		gameData.IsFadON = fadStatus != null && fadStatus.Equals("5002");
		
		//MOB CLICK
		int mobClickStatus = GenericHelper.GetInt("i313", serverDataDictionary);
		// Any non-zero status turns mob click on.
		gameData.IsMobClickON = (mobClickStatus == 0) ? false : true;
		gameData.MobClickCoinsReward = GenericHelper.GetInt("i286", serverDataDictionary);
		gameData.MobClickClientInterval = GenericHelper.GetInt("i310", serverDataDictionary);
		gameData.MobClickDiamondChance = GenericHelper.GetInt("i309", serverDataDictionary);
		gameData.MobClickDiamondsReward = GenericHelper.GetInt("i288", serverDataDictionary);
		gameData.MobClickRandomization = GenericHelper.GetInt("i307", serverDataDictionary);
		
		//VIP Gifts
		ExtractVipGifts(serverDataDictionary);
		
		if(serverDataDictionary.ContainsKey("i317")) {	
			gameData.FadFlurryPercentage = GenericHelper.GetInt("i317", serverDataDictionary);
		}
		
		if(serverDataDictionary.ContainsKey("i335")) {	
			gameData.FacebookRewardDiamond = GenericHelper.GetInt("i335", serverDataDictionary);
		}
		
		if(serverDataDictionary.ContainsKey("i336")) {	
			gameData.InviteFacebookFriendReward = GenericHelper.GetInt("i336", serverDataDictionary);
		}
		
		//SYSTEM:INBOX
		gameData.GameHelpURL = GenericHelper.GetString("i356", serverDataDictionary);
		gameData.SystemNewURL = GenericHelper.GetString("i357", serverDataDictionary);
		gameData.FacebookPermissions = GenericHelper.GetString("i358", serverDataDictionary);
		
		gameData.SystemsNewsCounter = GenericHelper.GetInt("i360", serverDataDictionary);
		// Negative counts from the server are clamped to 0.
		if(gameData.SystemsNewsCounter <= 0){
			gameData.SystemsNewsCounter = 0;
		}
		
		// Hours from "i660" are converted to seconds, e.g. 2 → 7200. Zero, a negative value or a
		// missing key falls back to 86400.
		int dranoNexPopupTimeSeconds = GenericHelper.GetInt("i660", serverDataDictionary) * 60 * 60;
		if(dranoNexPopupTimeSeconds > 0){
			gameData.SixWavesPopupTime = dranoNexPopupTimeSeconds;
		} else {
			gameData.SixWavesPopupTime = 24*60*60;//default.. 24 hrs.
		}
		
		//OPSDATA
		mOpsData opsData = new mOpsData();
		//Chat settings
		gameData.ChatSpamLimit = GenericHelper.GetInt("i365", serverDataDictionary);
		gameData.ChatBufferSize = GenericHelper.GetInt("i366", serverDataDictionary);
		gameData.ChatMaxLength = GenericHelper.GetInt("i367", serverDataDictionary);
		gameData.ChatDisplayTime = GenericHelper.GetInt("i369", serverDataDictionary);
		gameData.ChatPollInterval = GenericHelper.GetInt("i373", serverDataDictionary);
		gameData.ChatMinLevel = GenericHelper.GetInt("i513", serverDataDictionary);	
		gameData.PrivateMessageMaxLength = GenericHelper.GetInt("i432", serverDataDictionary);
		gameData.PrivateSubMaxLength = GenericHelper.GetInt("i434", serverDataDictionary);
		
		gameData.ChatIgnoreTime = GenericHelper.GetInt("i450", serverDataDictionary);		
		
		//Farming
		gameData.Crop_cap = GenericHelper.GetInt("i720", serverDataDictionary);
		
		gameData.TotalTimeForBattle = GenericHelper.GetInt("i757", serverDataDictionary);
		gameData.TotalTutorialTimeForBattle = GenericHelper.GetInt("i784", serverDataDictionary);
		
		//Username validation
		gameData.MinimumUsernameLength = GenericHelper.GetInt("i786", serverDataDictionary);
		gameData.MaximumUsernameLength = GenericHelper.GetInt("i787", serverDataDictionary);
		
		//Currency symbol
		gameData.CurrencySymbol = GenericHelper.GetString("i3323", serverDataDictionary);
		
		opsData.Energy_to_xp_ratio = GenericHelper.GetFloat("i375", serverDataDictionary)/100;
		
		opsData.Asn_energy_cost = GenericHelper.GetFloat("i376", serverDataDictionary);
		opsData.Asn_min_mob_size = GenericHelper.GetFloat("i377", serverDataDictionary);
		opsData.Asn_level_to_mob_ratio = GenericHelper.GetFloat("i378", serverDataDictionary); 
		opsData.Ans_level_diff_max = GenericHelper.GetFloat("i379", serverDataDictionary);
		opsData.Asn_level_factor_min = GenericHelper.GetFloat("i380", serverDataDictionary); 
		opsData.Asn_level_factor_max = GenericHelper.GetFloat("i381", serverDataDictionary);
		opsData.Asn_mob_size_protection = GenericHelper.GetFloat("i404", serverDataDictionary);
		opsData.Asn_discount = GenericHelper.GetFloat("i415", serverDataDictionary);
		opsData.Attack_cap = GenericHelper.GetInt("i713", serverDataDictionary);
		
		opsData.Hst_energy_cost = GenericHelper.GetFloat("i382", serverDataDictionary);
		opsData.Hst_income_steal_ratio = GenericHelper.GetFloat("i383", serverDataDictionary)/100;
		opsData.Hst_bld_size_min = GenericHelper.GetFloat("i384", serverDataDictionary);
		opsData.Hst_bld_size_max = GenericHelper.GetFloat("i385", serverDataDictionary);
		opsData.Hst_size_factor_min = GenericHelper.GetFloat("i386", serverDataDictionary)/100;
		opsData.Hst_size_factor_max = GenericHelper.GetFloat("i387", serverDataDictionary)/100;
		opsData.Hst_level_diff_max = GenericHelper.GetFloat("i388", serverDataDictionary);
		opsData.Hst_level_factor_min = GenericHelper.GetFloat("i389", serverDataDictionary)/100;
		opsData.Hst_level_factor_max = GenericHelper.GetFloat("i390", serverDataDictionary)/100;
		opsData.Hst_income_recovery_ratio = GenericHelper.GetFloat("i405", serverDataDictionary);
		
		opsData.Sab_energy_cost = GenericHelper.GetFloat("i391", serverDataDictionary);
		opsData.Sab_repair_cost_ratio = GenericHelper.GetFloat("i392", serverDataDictionary)/100;
		opsData.Sab_size_factor_min = GenericHelper.GetFloat("i393", serverDataDictionary)/100;
		opsData.Sab_size_factor_max = GenericHelper.GetFloat("i394", serverDataDictionary)/100;
		opsData.Sab_defense_max = GenericHelper.GetFloat("i395", serverDataDictionary);
		opsData.Sab_defense_factor_min = GenericHelper.GetFloat("i396", serverDataDictionary)/100;
		opsData.Sab_defense_factor_max = GenericHelper.GetFloat("i398", serverDataDictionary)/100;
		opsData.Sab_level_diff_max = GenericHelper.GetFloat("i399", serverDataDictionary)/100;
		opsData.Sab_level_factor_min = GenericHelper.GetFloat("i400", serverDataDictionary)/100;
		opsData.Sab_level_factor_max = GenericHelper.GetFloat("i401", serverDataDictionary)/100;
		opsData.Sab_building_size_max = GenericHelper.GetFloat("i406", serverDataDictionary);
		
		mAllianceSettings allianceSettings = new mAllianceSettings();
		allianceSettings.AllianceNameLength = GenericHelper.GetInt("i478", serverDataDictionary);
		allianceSettings.AllianceDescLength = GenericHelper.GetInt("i479", serverDataDictionary);
		
		allianceSettings.AllianceNameMinLength = GenericHelper.GetInt("i488", serverDataDictionary);
		allianceSettings.AllianceDescMinLength = GenericHelper.GetInt("i489", serverDataDictionary);
		
		allianceSettings.AllianceCreateCost = GenericHelper.GetInt("i464", serverDataDictionary);
		allianceSettings.AllianceMinCreateLevel = GenericHelper.GetInt("i465", serverDataDictionary);
		allianceSettings.AllianceMaxMembers = GenericHelper.GetInt("i480", serverDataDictionary);
		allianceSettings.AllianceMaxVpCount = GenericHelper.GetInt("i531", serverDataDictionary);
		allianceSettings.AllianceRenameCost = GenericHelper.GetInt("i502", serverDataDictionary);
		allianceSettings.AlliancePageSize = GenericHelper.GetInt("i491", serverDataDictionary);
		allianceSettings.WarPreparePeriod = GenericHelper.GetFloat("i565", serverDataDictionary);
		allianceSettings.WarBattlePeriod= GenericHelper.GetFloat("i566", serverDataDictionary);
		allianceSettings.WarHistoryPeriod = GenericHelper.GetFloat("i567", serverDataDictionary);
		allianceSettings.GoldToGems = GenericHelper.GetInt("i574", serverDataDictionary);
		allianceSettings.AllianceMinMemberForWar = GenericHelper.GetInt("i576", serverDataDictionary);
		allianceSettings.BetaFlag = GenericHelper.GetInt("i785", serverDataDictionary);
		allianceSettings.AlliancePrepLockFlag = GenericHelper.GetString("i644", serverDataDictionary);
		allianceSettings.AllianceForceWarCost = GenericHelper.GetInt("i646", serverDataDictionary);
		allianceSettings.AllianceForceWarCooldownDuration = GenericHelper.GetFloat("i645", serverDataDictionary);
		allianceSettings.AllianceWarProtectionTime = GenericHelper.GetFloat("i647", serverDataDictionary);
		allianceSettings.AllianceWarStaminaLimit = GenericHelper.GetInt("i678", serverDataDictionary);
		allianceSettings.AllianceMinJoinLevel = GenericHelper.GetInt("i515", serverDataDictionary);
		
		// Both start as empty dictionaries, not null, so the two inserts below always add an
		// entry.
		Dictionary<string, object> defaultLeaderRankDictionary = new Dictionary<string, object>();
		Dictionary<string, object> defaultDeputyLeaderRankDictionary = new Dictionary<string, object>();
		
		allianceSettings.AllianceRanksSettingArray = new List<object>();
		
		// Ranks in "i521" are split by their "i484" id. The leader and deputy entries are set
		// aside, dynamic ranks are collected, and ranks with any other id are dropped.
		if(serverDataDictionary.ContainsKey("i521")) 
		{
			Dictionary<string, object> ecOSRanksDictionary = GenericHelper.GetDictionary("i521", serverDataDictionary);
			foreach(KeyValuePair<string, object> kvp in ecOSRanksDictionary)
			{
				Dictionary<string, object> rankItemDictionary = kvp.Value as Dictionary<string, object>;
				int rankID = GenericHelper.GetInt("i484", rankItemDictionary);
			
			
				if(rankID == (int)kAllianceMemberRank.LEADER) {
					defaultLeaderRankDictionary = rankItemDictionary;
				} else if(rankID == (int)kAllianceMemberRank.DEPUTY_LEADER) {
					defaultDeputyLeaderRankDictionary = rankItemDictionary;
				} else if(rankID == (int)kAllianceMemberRank.DYNAMIC_RANK) {
					allianceSettings.AllianceRanksSettingArray.Add(rankItemDictionary);
				}
			}
			// Only the dynamic ranks are sorted; leader and deputy are inserted afterwards, in
			// front of them.
			GenericHelper.SortDynamicRankListByWarPoints(allianceSettings.AllianceRanksSettingArray);
		}
		
		if(defaultLeaderRankDictionary != null) {
			// Leader ends at index 0 and deputy at index 1, ahead of the sorted dynamic ranks. If
			// the server sent neither, empty dictionaries fill those two slots.
			allianceSettings.AllianceRanksSettingArray.Insert(0, defaultLeaderRankDictionary);
		}
		
		if(defaultDeputyLeaderRankDictionary != null) {
			allianceSettings.AllianceRanksSettingArray.Insert(1, defaultDeputyLeaderRankDictionary);
		}
		
		gameData.AllianceSettings = allianceSettings;
		#endregion
		
		#region GetPlayerDailyBonusData
		gameData.DailyBonusDict = GenericHelper.GetDictionary("i230", serverDataDictionary);
		// Nested lookup: the remaining time is read from inside the "i3438" sub-dictionary.
		gameData.DailySummonRemainingTime = GenericHelper.GetInt("i3440", GenericHelper.GetDictionary("i3438", serverDataDictionary));
		gameData.ActivePromoSplash = GenericHelper.GetDictionary("i772", serverDataDictionary);
		#endregion
    
    Dictionary<string,object> header = GenericHelper.GetDictionary("i2013", serverDataDictionary);
    gameData.LeftGuardUnlockLevel = GenericHelper.GetInt("i3067", header);
    gameData.LeftHandUnlockLevel = GenericHelper.GetInt("i3065", header);
    gameData.RightGuardUnlockLevel = GenericHelper.GetInt("i3068", header);
    gameData.RightHandUnlockLevel = GenericHelper.GetInt("i3066", header);
    
    gameData.EvolutionSettings = GenericHelper.GetDictionary("i2012", serverDataDictionary);
    gameData.EnhancementSettings = GenericHelper.GetDictionary("i2011", serverDataDictionary);
    gameData.SummonSettings = GenericHelper.GetDictionary("i2014", serverDataDictionary);
    // Reads from EnhancementSettings, so it must stay after that assignment.
    gameData.EnhancementTable = GenericHelper.GetDictionary("i2015", gameData.EnhancementSettings);
    gameData.LeagueTable = GenericHelper.GetDictionary("i3465", serverDataDictionary);
    gameData.Tournament = new mTournament(GenericHelper.GetDictionary("i3469", serverDataDictionary));
    
    gameData.AppleProductsConfiguration = GenericHelper.GetDictionary("i756", serverDataDictionary);
    
    gameData.RenameCost = GenericHelper.GetInt("i776", serverDataDictionary);
    
    Dictionary<string, object> firstConnSettings = GenericHelper.GetDictionary("i4", serverDataDictionary);
		
		// FirstConnectionEstablished is set only inside this block. Without "i4", the flag and
		// these timestamps and caps keep their previous values.
		if(firstConnSettings != null)//first connectiond data
		{
			gameData.FirstConnectionEstablished = true;
			gameData.FadTimeStamp = GenericHelper.GetInt("i289", firstConnSettings);
			gameData.MobClickTimeStamp = GenericHelper.GetInt("i312", firstConnSettings);
			if (firstConnSettings.ContainsKey("i349")) {
				gameData.ArmyCapacity = GenericHelper.GetInt("i349", firstConnSettings);
			}
      if(firstConnSettings.ContainsKey("i350")) {
        gameData.BuildingEnergyCap = GenericHelper.GetInt("i350", firstConnSettings);
      }
      if(firstConnSettings.ContainsKey("i3246")) {
        gameData.BuildingStaminaCap = GenericHelper.GetInt("i3246", firstConnSettings);
      }
		}
    
    gameData.EnabledLanguages = GenericHelper.GetDictionary("i3226", serverDataDictionary);
    
		Singleton<cData>.Instance.GameData = gameData;
	}
	
	/// <summary>
	/// Builds heroes from the "i2008" inventory on top of catalog hero bases and counts VIP heroes
	/// per item id. It then fills the five hero slots from "i2007". It always ends by moving to
	/// DownloadImages, whether or not any hero data was present.
	/// </summary>
	public void UpdateHeroData()
    {
        #region UpdateHeroDataCode
        if (Singleton<cLoading>.Instance.ecResponseDict != null)
        {
            Dictionary<string, object> characterInventoryDict = GenericHelper.GetDictionary("i2008", Singleton<cLoading>.Instance.ecResponseDict);
            if (characterInventoryDict != null)
            {
                foreach (KeyValuePair<string, object> kvp in characterInventoryDict)
                {
                    Dictionary<string, object> characterInventoryItemDict = kvp.Value as Dictionary<string, object>;
                    string item_id = GenericHelper.GetString("i57", characterInventoryItemDict);
                    // Needs LoadAllMarketItems to have filled HeroBaseItems first; LoadData calls
                    // them in that order.
                    mHeroBase heroBaseItem = Singleton<cData>.Instance.GameData.HeroBaseItems.GetValue(item_id);
                    mHero hero = new mHero(characterInventoryItemDict, heroBaseItem, kvp.Key);
                   
                    if (heroBaseItem.IsVip)
                    {
                        int vipHeroCount;
                        // Counts VIP heroes per numeric item id: the first hero of an id sets the
                        // count to 1, and each further one adds 1.
                        if (Singleton<cData>.Instance.PlayerData.VipHeroCountDictionary.TryGetValue(GenericHelper.IntValue(item_id), out vipHeroCount)) {
                            Singleton<cData>.Instance.PlayerData.VipHeroCountDictionary[GenericHelper.IntValue(item_id)] += 1;
                        }
                        else {
                            Singleton<cData>.Instance.PlayerData.VipHeroCountDictionary[GenericHelper.IntValue(item_id)] = 1;
                        }
                    }
                    // Keyed by the inventory key, which is the value the slot ids below refer to.
                    Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(kvp.Key, hero);
                }
            }

            Dictionary<string, object> heroQueueDict = GenericHelper.GetDictionary("i2007", Singleton<cLoading>.Instance.ecResponseDict);
            if (heroQueueDict != null)
            {
                // Slot keys do not follow numeric order. "i2003" fills slot 0 (LeftGuardian),
                // "i2001" slot 1, "i2005" slot 2 (Leader), "i2002" slot 3 and "i2004" slot 4. Each
                // slot index is passed to AssignChampion.
                string queue_1 = GenericHelper.GetString("i2001", heroQueueDict);
                string queue_0 = GenericHelper.GetString("i2003", heroQueueDict);
                string queue_2 = GenericHelper.GetString("i2005", heroQueueDict);
                string queue_3 = GenericHelper.GetString("i2002", heroQueueDict);
                string queue_4 = GenericHelper.GetString("i2004", heroQueueDict);

                // A slot is filled only when the server sent an id for it, and that id has to be a
                // key added to HeroDictionary above.
                if (queue_0 != null)
                {
                    Singleton<cData>.Instance.PlayerData.LeftGuardian = Singleton<cData>.Instance.PlayerData.HeroDictionary.GetValue(queue_0);
                    Singleton<cData>.Instance.PlayerData.LeftGuardian.AssignChampion(0);
                }
                if (queue_1 != null)
                {
                    Singleton<cData>.Instance.PlayerData.LeftHand = Singleton<cData>.Instance.PlayerData.HeroDictionary.GetValue(queue_1);
                    Singleton<cData>.Instance.PlayerData.LeftHand.AssignChampion(1);
                }
                if (queue_2 != null)
                {
                    Singleton<cData>.Instance.PlayerData.Leader = Singleton<cData>.Instance.PlayerData.HeroDictionary.GetValue(queue_2);
                    Singleton<cData>.Instance.PlayerData.Leader.AssignChampion(2);
                }
                if (queue_3 != null)
                {
                    Singleton<cData>.Instance.PlayerData.RightHand = Singleton<cData>.Instance.PlayerData.HeroDictionary.GetValue(queue_3);
                    Singleton<cData>.Instance.PlayerData.RightHand.AssignChampion(3);
                }
                if (queue_4 != null)
                {
                    Singleton<cData>.Instance.PlayerData.RightGuardian = Singleton<cData>.Instance.PlayerData.HeroDictionary.GetValue(queue_4);
                    Singleton<cData>.Instance.PlayerData.RightGuardian.AssignChampion(4);
                }
            }
        }
        #endregion
        // Reached even when the response had no hero or queue data, so the phase always advances.
        ExecuteLoadingPhase(kLoading.LOADING_PHASE.DownloadImages);
    }
	
	#region Process VIP Gifts Code
	/// <summary>
	/// VIP gifts are handed to cGifts only when "i3324" is present; otherwise nothing happens.
	/// </summary>
	private void ExtractVipGifts(Dictionary<string, object> dict)
	{
		if(dict.ContainsKey("i3324"))
		{
			Singleton<cGifts>.Instance.ProcessReceivedVipGifts(dict.GetValue("i3324") as Dictionary<string, object>);
		}
	}
	#endregion
	
	/// <summary>
	/// Sorts each numeric-keyed live catalog entry into typed collections on mGameData by its
	/// "itemType" and queues downloaded images along the way. It then applies the player's quest
	/// progress and completed hubs from ecResponseDict and rebuilds the active goals display list.
	/// cGoals.Init runs before any goal entry is loaded.
	/// </summary>
	public void LoadAllMarketItems()
	{
		Singleton<cGoals>.Instance.Init();
		mGameData gameData = Singleton<cData>.Instance.GameData;
		// An empty catalog skips the loop, but the job, hub and goal steps after it still run.
		int assetSize = gameData.LiveCatalogDictionary.Count;
		if(assetSize > 0)
		{
			foreach(KeyValuePair<string, object> kvp in gameData.LiveCatalogDictionary)
			{
				string DictionaryKeyOfAssetItem = kvp.Key;
				// Any key for which IntValue gives 0 is skipped, a key of "0" included.
				if(GenericHelper.IntValue(DictionaryKeyOfAssetItem) == 0){//is a list.. so leave..
					continue;
				}
				Dictionary<string, object> assetDict = GenericHelper.GetDictionary(DictionaryKeyOfAssetItem, gameData.LiveCatalogDictionary);
				
				if(assetDict.ContainsKey("isDownloadedImage"))
				{
					bool isDownloadedImage = GenericHelper.GetBool("isDownloadedImage", assetDict);
					if(isDownloadedImage)
					{
						// Only entries whose "isDownloadedImage" is present and true are queued
						// for image download.
						Singleton<cUpdates>.Instance.AddImageInDownloadList(assetDict);
					}
				}
				
				// A missing "itemType" counts as 0.
				int itemType = 0;
				if(assetDict.ContainsKey("itemType")){
					itemType = GenericHelper.GetInt("itemType", assetDict);
				}
				
				if(itemType == kAssetType.CONTINENT){
					mContinent continent = new mContinent(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					gameData.ContinentsItems.Add(continent.ItemID.ToString(), continent);
				} else if(itemType == kAssetType.ZONE){
					mZone zone = new mZone(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					gameData.ZonesItems.Add(zone.ItemID.ToString(), zone);
				} else if(itemType == kAssetType.HUB){
					mHub hub = new mHub(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					gameData.HubsItems.Add(hub.ItemID.ToString(), hub);
				} else if(itemType == kAssetType.QUEST){
					mQuest quest = new mQuest(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					gameData.QuestItems.Add(quest.ItemID.ToString(), quest);
				} else if(itemType == kAssetType.HERO_BASE){
					mHeroBase heroBase = new mHeroBase(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					gameData.HeroBaseItems.Add(heroBase.HeroID.ToString(), heroBase);
					if(heroBase.IsVip){
						gameData.VipItems.Add(heroBase.HeroID.ToString(), heroBase);
					}
				} else if(itemType == kAssetType.CRATES){
					mCrate crateItem = new mCrate(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					// Crates of any other type are built but not stored.
					if(crateItem.CrateType == kServer.CRATE_HERO){
						gameData.SummonCrateItems.Add(crateItem.CrateId.ToString(), crateItem);
					}
					else if (crateItem.CrateType == kServer.CRATE_SPECIAL){
						gameData.SpecialsCrateItems.Add(crateItem.CrateId.ToString(), crateItem);
					}
				} else if (cGoals.IsGoal(itemType)) {
					Singleton<cGoalsLoader>.Instance.LoadGoal(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem)); 
				} else if(itemType == kAssetType.SKILLS){
					mHeroSkill skill = new mHeroSkill(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					gameData.SkillsDictionary.Add(DictionaryKeyOfAssetItem, skill);
				} else {//object could be any iso-object..
					// Every other entry becomes an mIsoObjectExt and is routed by that object's
					// own ItemType, not by the "itemType" value checked above.
					mIsoObjectExt isoExt = new mIsoObjectExt(assetDict, GenericHelper.IntValue(DictionaryKeyOfAssetItem));
					
					if(isoExt.ItemType == kServer.TYPE_DECOR){
						gameData.DecorItems.Add(isoExt.ItemID.ToString(), isoExt);	
					} else if(isoExt.ItemType == kServer.TYPE_DEFENSE){
						gameData.DefenseItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_GROUNDS){
						gameData.GroundsItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_REAL_ESTATE){
						gameData.RealEstateItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_WEAPONS){
						gameData.WeaponItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_ARMOR){
						gameData.ArmorItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_VEHICLE){
						gameData.VehicleItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_EXPAND){
						gameData.ExpansionItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_BOOSTS){
						//separate out each boost item..
						if(isoExt.BoostCode == kBoostType.INSTASAB){
							gameData.InstaGrowthBoostObject = isoExt;
						} else if(isoExt.BoostCode == kBoostType.REGROW){
							gameData.ReGrowthBoostObject = isoExt;
						} else if(isoExt.BoostCode == kBoostType.RECHARGE){
							gameData.BoostEnergyObject = isoExt;
						} else if(isoExt.BoostCode == kBoostType.CHARGE){
							gameData.BoostStaminaObject = isoExt;
						}
						
						// Each boost goes into BoostItems, in addition to the single-object slot
						// set above for the four known boost codes.
						gameData.BoostItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_CROPS){
						gameData.CropItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_LAUNDERING){
						gameData.LaunderingItems.Add(isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_REGION) {
						gameData.FarmRegions.Add(isoExt);
					}
					
					//for hq, farm, arena objects.
					if(isoExt.ItemType == kServer.TYPE_FARM_PLOTS){
						gameData.RealEstateItems.Add(isoExt.ItemID.ToString(), isoExt);
					} else if(isoExt.ItemType == kServer.TYPE_THUG_UNIT){
						Singleton<cData>.Instance.PlayerData.SoldierUnit = isoExt;
					}
					
					// VIP iso objects are listed in VipItems in addition to their type collection.
					if(isoExt.IsVip){
						gameData.VipItems.Add(isoExt.ItemID.ToString(), isoExt);
					}
				}
			}
		}
		
		// The quest progress (as the quest reply carries it) and the hubs done, as the server keeps them.
		foreach(KeyValuePair<string, object> job in GenericHelper.GetDictionary(kServer.GSI_USER_JOBS, ecResponseDict)){
			// Each job id and hub id must match an item that the catalog loop above loaded, which
			// is why these loops run after it.
			gameData.QuestItems[job.Key].UpdateQuestData(job.Value as Dictionary<string, object>);
		}
		foreach(string hubId in GenericHelper.GetDictionary(kServer.GSI_HUB_COMPLETE, ecResponseDict).Keys){
			gameData.HubsItems[hubId].UpdateIsHubCompleted(true);
		}
		
		// Goals are sorted and the filtered display list is rebuilt only after quest data has been
		// applied.
		Singleton<cGoals>.Instance.SortForCategoryAndOrder(Singleton<cGoals>.Instance.goalsModel.activeGoals);
		Singleton<cGoals>.Instance.CreateFilteredActiveGoalsListToDisplay();
		
		Singleton<cData>.Instance.GameData = gameData;
	}
	
	/// <summary>
	/// Hands the texture to the view first, then marks the promo splash as ready.
	/// </summary>
	public void SetPromoSplash(Texture splash) {
		Singleton<cLoadingView>.Instance.SetPromoSplash(splash);
		PromoSplashReady();
	}
	
	public void PromoSplashReady() {
		promoSplashReady = true;
	}
	
	/// <summary>
	/// Starts the synchronous chain ProcessUpdates → LoadData → DownloadImages.
	/// </summary>
	public void FixedSplashFadedOut()
	{
		ExecuteLoadingPhase(kLoading.LOADING_PHASE.ProcessUpdates);
	}
	
	/// <summary>
	/// Below a full bar, each call only raises the animation multiplier by 0.4 (e.g. 1.0 → 1.4) and
	/// does not finish loading. Once the bar value is at least 1, it calls LoadingBarCompleted.
	/// </summary>
	public void CompleteProgressBarAnimation()
	{
		if(Singleton<cLoadingView>.Instance.barValue < 1){
			Singleton<cLoadingView>.Instance.barAnimationMultiplier += 0.4f;
		}
		else {
			LoadingBarCompleted();
		}
	}
	
	/// <summary>
	/// Finishes loading only when three things all hold: the phase is FinalizeLoading, the view's
	/// splash sequence has completed, and no update prompt is pending. Otherwise the call does
	/// nothing. Success switches the phase to LoadingCompleted, so any repeat call also does
	/// nothing.
	/// </summary>
	public void LoadingBarCompleted(){
		if( loadingPhase == kLoading.LOADING_PHASE.FinalizeLoading 
			&& Singleton<cLoadingView>.Instance.splashSequenceCompleted
			&& !Singleton<cUpdateView>.Instance.askingForUpdate) 
		{		
			// The promo splash fades and the tutorial opens, then the HUD animates in. The phase
			// is marked completed before housekeeping runs and the load event is logged.
			Singleton<cLoadingView>.Instance.FadeOutPromoSplash();
			Singleton<cTutorialNew>.Instance.Open();

            Singleton<cHUD>.Instance.AnimateHudPosition(1.7f, 1.5f);
			Singleton<cLoading>.Instance.loadingPhase = kLoading.LOADING_PHASE.LoadingCompleted;
			Singleton<cHouseKeeping>.Instance.HouseKeeping();			
			Singleton<cAnalytics>.Instance.LogEvent("DOMINION_LOAD");
		}
	}
	
	/// <summary>
	/// Orders iso objects by UnlockLevel ascending. CaseInsensitiveComparer compares strings
	/// ignoring case and falls back to the default comparison for other types. Any argument that is
	/// not an mIsoObjectExt throws InvalidCastException in the cast.
	/// </summary>
	public class myReverserClass : IComparer {
		int IComparer.Compare( System.Object x, System.Object y )  {
			mIsoObjectExt isoObj1 = (mIsoObjectExt) x;
			mIsoObjectExt isoObj2 = (mIsoObjectExt) y;
			return( ( new CaseInsensitiveComparer()).Compare( isoObj1.UnlockLevel, isoObj2.UnlockLevel) );
		}
	}
	
	/// <summary>
	/// Local time, not UTC. GameResumed also uses local time, so a clock change during the pause
	/// shifts the measured duration.
	/// </summary>
	public void GamePaused()
	{
		gamePauseTime = DateTime.Now;
	}
	
	/// <summary>
	/// With game data and a positive AppBackgroundRuntime, a pause longer than that many minutes
	/// calls RetryConnection (10 → over 600 s). A shorter pause cancels local notifications and
	/// advances timers. Without game data, or with a non-positive setting, the limit is 5 seconds
	/// and notifications are left alone.
	/// </summary>
	public void GameResumed()
	{	
		// Seconds between the last GamePaused call and now, as a double with fractions.
		double gameSleepDuration = DateTime.Now.Subtract(gamePauseTime).TotalSeconds;
		
		if(Singleton<cData>.Instance.GameData != null &&
				Singleton<cData>.Instance.GameData.AppBackgroundRuntime > 0)
		{
			if(gameSleepDuration > (Singleton<cData>.Instance.GameData.AppBackgroundRuntime * 60))
			{
				RetryConnection();
			}else{
				Singleton<cLocalNotification>.Instance.CancelAllNotifications();
				UpdateTimers(gameSleepDuration);
			}
		} else {
			if(gameSleepDuration > 5)
			{
				RetryConnection();
			}else{
				UpdateTimers(gameSleepDuration);
			}
		}
	}
	
	void UpdateTimers(double time)
	{
		// Convert.ToInt32 rounds to the nearest whole second, with ties going to even: 3.5 s → 4,
		// 2.5 s → 2.
		int sumTime = System.Convert.ToInt32(time);
		// The same whole-second value is applied to the summon, free-summon and live-ops timers.
		Singleton<cSummon>.Instance.UpdateSummonTimer(sumTime);
		Singleton<cAltarMainPanel>.Instance.UpdateFreeSummonTimer(sumTime);
    Singleton<cLiveOpsHUD>.Instance.UpdateEventTimeOnResume(sumTime);
	}
	
	/// <summary>
	/// Drops the server response and resets the promo flag; loadingPhase and the static reconnect
	/// flag keep their values.
	/// </summary>
	public void Close()
	{
		ecResponseDict = new Dictionary<string, object>();
		promoSplashReady = false;
	}
}
