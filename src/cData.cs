/*
 * Holds the running game's shared state, a GameData object and the current player's mPlayer, in
 * one singleton, and moves that state between memory, storage and server replies. Settings and the
 * news feed go to and from PreviewLabs.PlayerPrefs through SaveUserDefaults and LoadUserDefaults,
 * which must build identical keys; the live catalog is written out as an XML plist file.
 * UpdateUserData merges a partial server dictionary into PlayerData and GameData, then refreshes
 * whichever panels report themselves open and, for any non-null dictionary, the main HUD.
 * PlayerData must be set through AddPlayerData or its setter before the methods that write into it
 * run, and GameData before the ones that read it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Other code reaches the shared instance through Singleton&lt;cData&gt;.Instance, which is also
/// how several methods here reach their own GameData and PlayerData.
/// </summary>
public class cData : Singleton<cData>
{
	// some variable to track current level information
	mGameData gameData;
	/// <summary>
	/// Null until AddPlayerData or the PlayerData setter runs; SetPlayerPmData and UpdateUserData
	/// dereference it without a check.
	/// </summary>
	mPlayer playerData;
	
	// Keys of a league entry's logo block: the logo is under the league image key, and names its
	// prefab and bundle like every other catalog image.
	public const string tagELeagueLogo = "i3456";
	public const string tagPrefabName = "prefab_name";
	public const string tagBundleName = "bundle_name";
	
	/// <summary>
	/// A protected constructor means only derived types can call it, so outside code cannot create
	/// an instance with new.
	/// </summary>
	protected cData()
	{
	}
	
	/// <summary>
	/// 	primarily used for noting content version for static data.
	/// 	also used while logging to check onwards which version of the game crashed and so crash logs could be tracked by content version.
	/// </summary>
	public mGameData GameData
	{
		get{return gameData;}
		set{gameData = value;}
	}
	
	public mPlayer PlayerData
	{
		get{return playerData;}
		set{playerData = value;}
	}
	
	public void AddPlayerData(Dictionary<string, object> dict)
	{
		// Replaces the whole mPlayer with one built from the dictionary rather than merging into
		// it; UpdateUserData is the merging path.
		PlayerData = new mPlayer(dict);
	}
	
	public void SetPlayerPmData()
	{
		// Copies inbox and news state from the cPlayerPrefs singleton onto the current PlayerData,
		// so a player must already be set; only these six properties are touched.
		PlayerData.InboxMessages = Singleton<cPlayerPrefs>.Instance.InboxMessages;
      	PlayerData.NewMailCount = Singleton<cPlayerPrefs>.Instance.NewMailCount;
		PlayerData.LatestMessageTimestamp = Singleton<cPlayerPrefs>.Instance.LatestMessageTimestamp;
		PlayerData.News = Singleton<cPlayerPrefs>.Instance.News;
      	PlayerData.UnreadNewsCount = Singleton<cPlayerPrefs>.Instance.UnreadNewsCount;
		PlayerData.ReadSystemNewsCount = Singleton<cPlayerPrefs>.Instance.ReadSystemNewsCount;
	}
	
	/// <summary>
	/// Saves the user Live Catalog
	/// </summary>
	public void SaveLiveCatalog()
	{
		// Test mode returns before the path is built, so no file is created or overwritten.
		if(GameData.IsTestMode)
		{
			return;
		}
		
		string filePath = GenericHelper.DirectoryPath(Singleton<cData>.Instance.GameData.DocumentsDirectory, "LiveCatalog.plist");
		// The whole LiveCatalogDictionary is serialised as an XML plist at the path
		// GenericHelper.DirectoryPath builds from DocumentsDirectory and the file name.
		PlistCS.Plist.writeXml(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, filePath);
	}
	
	/// <summary>
	/// Loads the default saved settings
	/// </summary>
	public void LoadUserDefaults()
	{
		// Each flag is read with a false default and GameData is written only inside the if, that
		// is when the stored value reads false or the key is absent; a stored true leaves the
		// GameData value as it was.
		bool isExists = PreviewLabs.PlayerPrefs.GetBool("GAME.MUSIC", false);
		if(!isExists)
		{
			Singleton<cData>.Instance.GameData.IsMusicEnable = false;
		}
		
		isExists = PreviewLabs.PlayerPrefs.GetBool("GAME.SFX",false);
		if(!isExists)
		{
			Singleton<cData>.Instance.GameData.IsSfxEnable = PreviewLabs.PlayerPrefs.GetBool("GAME.SFX");
		}

		isExists = PreviewLabs.PlayerPrefs.GetBool("GAME.NOTIFICATION",false);
		if(!isExists)
		{
			Singleton<cData>.Instance.GameData.IsNotificationsEnabled = PreviewLabs.PlayerPrefs.GetBool("GAME.NOTIFICATION");
		}
		
		isExists = PreviewLabs.PlayerPrefs.GetBool("GAME.WEATHER",false);
		if(!isExists)
		{
			Singleton<cData>.Instance.GameData.IsWeatherEnable= PreviewLabs.PlayerPrefs.GetBool("GAME.WEATHER");
		}
		
		isExists = PreviewLabs.PlayerPrefs.GetBool("EMAIL.SUCCESS.POPUP", false);
		if(!isExists)
		{
			Singleton<cData>.Instance.GameData.IsEmailSuccessPopupShown = PreviewLabs.PlayerPrefs.GetBool("EMAIL.SUCCESS.POPUP");
		}
		
		// A default of -1 marks a count that was never saved; SaveUserDefaults always writes this
		// count, so after any save the loop runs that many times, and it re-reads the count on
		// every pass.
		int totalCount = PreviewLabs.PlayerPrefs.GetInt("NEWS.FEED.LOCAL", -1);
		if(totalCount != -1)
		{
			// Loaded entries are appended to GameData.NewsFeed and nothing clears the list first,
			// so a second call adds the same entries again.
			for(int i = 0; i < PreviewLabs.PlayerPrefs.GetInt("NEWS.FEED.LOCAL"); i++)
			{
				mNewsFeed feed = new mNewsFeed();
				// Keys concatenate left to right, so the suffix is i followed by a literal 1, not
				// i + 1: i = 0 gives NEWS.FEED.ID-01 and i = 12 gives NEWS.FEED.ID-121.
				// SaveUserDefaults builds its keys the same way, which keeps the two in step.
				feed.NewsID = PreviewLabs.PlayerPrefs.GetString("NEWS.FEED.ID-" + i + 1);
				feed.IsRead = PreviewLabs.PlayerPrefs.GetBool("NEWS.FEED.ISREAD-" + i + 1);
				feed.IsShown = PreviewLabs.PlayerPrefs.GetBool("NEWS.FEED.ISSHOWN-" + i + 1);
				// SaveUserDefaults stores the category as a string.
				feed.NewsCategory = GenericHelper.IntValue(PreviewLabs.PlayerPrefs.GetString("NEWS.FEED.NEWSTYPE-" + i + 1));
				
				// Category 1 entries also carry a Facebook id and name, category 2 only a name
				// under the objectName key; any other category restores just the common fields.
				if(feed.NewsCategory == 1)
				{
					feed.FacebookID = PreviewLabs.PlayerPrefs.GetString("NEWS.FEED.FACEBOOKID-" + i + 1);
					feed.OpponenetName = PreviewLabs.PlayerPrefs.GetString("NEWS.FEED.FACEBOOKNAME-" + i + 1);
				}
				else if(feed.NewsCategory == 2)
				{
					string tagKey = "NEWS.FEED.objectName-" + i + 1;
					if(!string.IsNullOrEmpty(tagKey))
					{
						// The null default tells a missing key apart from a stored one, so
						// OpponenetName is left untouched when the save never wrote it.
						string result = PreviewLabs.PlayerPrefs.GetString(tagKey,null);
						if(result != null)
							feed.OpponenetName = PreviewLabs.PlayerPrefs.GetString(tagKey);
					}
				}
				Singleton<cData>.Instance.GameData.NewsFeed.Add(feed);
			}
		}
	}
	
	/// <summary>
	/// Updates the player crop inventory by instance id.
	/// </summary>
	/// <param name="isoObject">Iso object.</param>
	public void UpdatePlayerInventory(mIsoObjectExt isoObject)
	{
		// The as cast yields null when the entry is not a Dictionary<string, object>, and the next
		// line then throws NullReferenceException. The entry is edited in place, so every holder
		// of that dictionary sees the new crop and time stamps; nothing is written to storage
		// here.
		Dictionary<string, object> playerInventoryObject = Singleton<cData>.Instance.GameData.CurrentPlayerInventory[isoObject.InstanceId] as Dictionary<string, object>;
		playerInventoryObject["cropTimeStamp"]  = isoObject.CropTimeStamp;
		playerInventoryObject["cropItemID"]  = isoObject.CropItemID;
		playerInventoryObject["timeStamp"] = isoObject.TimeStamp;
	}
	
	/// <summary>
	/// Saves the user defaults.
	/// </summary>
	public void SaveUserDefaults()
	{
		//Handle PlayerPrefs
		PreviewLabs.PlayerPrefs.SetBool("GAME.MUSIC", Singleton<cData>.Instance.GameData.IsMusicEnable);
		PreviewLabs.PlayerPrefs.SetBool("GAME.SFX", Singleton<cData>.Instance.GameData.IsSfxEnable);
		PreviewLabs.PlayerPrefs.SetBool("GAME.WEATHER", Singleton<cData>.Instance.GameData.IsWeatherEnable);
		PreviewLabs.PlayerPrefs.SetBool("GAME.NOTIFICATION", Singleton<cData>.Instance.GameData.IsNotificationsEnabled);
		PreviewLabs.PlayerPrefs.SetBool("EMAIL.SUCCESS.POPUP", Singleton<cData>.Instance.GameData.IsEmailSuccessPopupShown);
		
		// The count is written after all entries and equals NewsFeed.Count; entries left from an
		// earlier, longer save stay in PlayerPrefs, but LoadUserDefaults never reads past this
		// count.
		int totalCount = 0;
		for(int i = 0; i < Singleton<cData>.Instance.GameData.NewsFeed.Count; i++)
		{
			// An element that is not an mNewsFeed makes the as cast yield null, and the next line
			// then throws.
			mNewsFeed feed = Singleton<cData>.Instance.GameData.NewsFeed[i] as mNewsFeed;
			PreviewLabs.PlayerPrefs.SetString("NEWS.FEED.ID-" + i + 1, feed.NewsID);
			PreviewLabs.PlayerPrefs.SetBool("NEWS.FEED.ISREAD-" + i + 1, feed.IsRead);
			PreviewLabs.PlayerPrefs.SetBool("NEWS.FEED.ISSHOWN-" + i + 1, feed.IsShown);
			PreviewLabs.PlayerPrefs.SetString("NEWS.FEED.NEWSTYPE-" + i + 1, feed.NewsCategory.ToString());
			if(feed.NewsCategory == 1)
			{
				PreviewLabs.PlayerPrefs.SetString("NEWS.FEED.FACEBOOKID-" + i + 1, feed.FacebookID);
				PreviewLabs.PlayerPrefs.SetString("NEWS.FEED.FACEBOOKNAME-" + i + 1, feed.OpponenetName);
			}
			else if(feed.NewsCategory == 2)
			{
				// The key spelling, lowercase objectName included, must match LoadUserDefaults
				// exactly or category 2 names are lost on reload.
				PreviewLabs.PlayerPrefs.SetString("NEWS.FEED.objectName-" + i + 1,feed.OpponenetName);
			}
			totalCount++;
		}
		PreviewLabs.PlayerPrefs.SetInt("NEWS.FEED.LOCAL", totalCount);
		// Flush is called once, after every key, the count included, has been set.
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	// we're just hijacking the JSON response and replace what we need
	// this function will only get called when there's a notification or work has been processed
	// it will also only update fields that have been mapped in the json
	public void UpdateUserData(Dictionary<string, object> dictionary, bool checkForLevelUp = true)
	{
		// A null dictionary returns before any field or HUD is touched.
		if(dictionary == null)
			return;
		
		// Every value is read up front; the code treats -1 as not in this reply and only
		// overwrites fields whose value differs from it, so a partial reply leaves the rest of
		// PlayerData and GameData as they were.
		int gold = GenericHelper.GetInt("i22", dictionary);
		int gems = GenericHelper.GetInt("i17", dictionary);
		int level = GenericHelper.GetInt("i28", dictionary);
		int mapLevel = GenericHelper.GetInt("i54", dictionary);
		int health = GenericHelper.GetInt("i20", dictionary);
		int reputation = GenericHelper.GetInt("i26", dictionary);
		int experience = GenericHelper.GetInt("i34", dictionary);
		int asn_count = GenericHelper.GetInt("i416", dictionary);
		int stamina = GenericHelper.GetInt("i16", dictionary);
		int energy = GenericHelper.GetInt("i99", dictionary);
		int bankCoins = GenericHelper.GetInt("i172", dictionary);
		int skillPoints = GenericHelper.GetInt("i21", dictionary);
		int fightsWon = GenericHelper.GetInt("i27", dictionary);
		int fightsLost = GenericHelper.GetInt("i12", dictionary);
		int hitKills = GenericHelper.GetInt("i24", dictionary);
		int hitDeaths = GenericHelper.GetInt("i25", dictionary);
		int skillAttack = GenericHelper.GetInt("i13", dictionary);
		int skillDefense = GenericHelper.GetInt("i23", dictionary);
		int skillHealth = GenericHelper.GetInt("i18", dictionary);
		int skillEnergy = GenericHelper.GetInt("i76", dictionary);
		int skillStamina = GenericHelper.GetInt("i14", dictionary);
		int army_Count = GenericHelper.GetInt("i15", dictionary);
		
		int armyCapacity = GenericHelper.GetInt("i349", dictionary);
		int buildingEnergyCap = GenericHelper.GetInt("i350", dictionary);
		int buildingStaminaCap = GenericHelper.GetInt("i3246", dictionary);
		int healthCap = GenericHelper.GetInt("i100", dictionary);
		int energyCap = GenericHelper.GetInt("i102", dictionary);	
		int staminaCap = GenericHelper.GetInt("i101", dictionary);
		
		int shotCost = GenericHelper.GetInt("i199", dictionary);
		int league_stars = GenericHelper.GetInt("i3464", dictionary);
		int honour_pts = GenericHelper.GetInt("i3245", dictionary);
		
		string current_league = GenericHelper.GetString("i3461", dictionary);
		// Only a non-null, non-empty league string replaces CurrentLeague, so an empty value
		// cannot clear it.
		if(current_league != null && ! current_league.Equals(string.Empty))
			playerData.CurrentLeague = current_league;
			
		// league_stars is applied twice: here only when above 0, and again further down whenever
		// it is not -1. For example, 0 skips this check but is written by the later one; -1 is
		// written by neither.
		if( league_stars > 0 )
			PlayerData.LeagueStars = league_stars;
		
		// handling raid specific data only if present. Otherwise set to previously known value
		int attackScore = GenericHelper.GetInt("i3333", dictionary);
		int defenseScore = GenericHelper.GetInt("i3334", dictionary);
		int rep_per = GenericHelper.GetInt("i166", dictionary);
		int baseDef = GenericHelper.GetInt("i169", dictionary);
		
		// These four checks use > -1, so any negative value, not only -1, keeps the previously
		// known figure.
		if( attackScore > -1)
			PlayerData.AttackScore = attackScore;
		
		if( defenseScore > -1)
			PlayerData.DefenseScore = defenseScore;
		
		if( rep_per > -1 )
			PlayerData.ReputationPercentage = rep_per;
		
		if( baseDef > -1)
			PlayerData.BaseDefense = baseDef;
		
		// ALL WE REALLY NEED TO KNOW IS IF THEY ARE WITHIN AN ALLIANCE OR NOT
		// if user is deleted but w/e the server used to return "5010"
		if(dictionary.ContainsKey("i451")) 
		{
			string new_alliance_id = GenericHelper.GetString("i451", dictionary);
			// The string 5010 sets AllianceId to null; any other string, including an empty one,
			// is stored as given.
			if(new_alliance_id.Equals("5010"))
			{
				playerData.AllianceInfo.AllianceId = null;
			} else {
				playerData.AllianceInfo.AllianceId = new_alliance_id;
			}
		}
		if(dictionary.ContainsKey("i484"))
			playerData.AllianceInfo.AllianceRank = GenericHelper.GetInt("i484", dictionary);
	
		if(dictionary.ContainsKey("i452"))
		{
			string alliance_name = GenericHelper.GetString("i452", dictionary);
			// The same 5010 rule is applied to the name on its own, so a reply can clear one field
			// and keep the other.
			if(alliance_name.Equals("5010"))
			{
				PlayerData.AllianceInfo.AllianceName = null;
			} else {
				PlayerData.AllianceInfo.AllianceName = alliance_name;
			}
		}
		
		if(dictionary.ContainsKey("i3462"))
		{
			// Tournament fields are assigned whenever their key is present, with no -1 or
			// empty-string filter.
			Singleton<cData>.Instance.PlayerData.TournamentLeague = GenericHelper.GetString("i3462",dictionary);	
		}
		
		if(dictionary.ContainsKey("i3463"))
		{
			Singleton<cData>.Instance.PlayerData.TournamentGroup = GenericHelper.GetString("i3463",dictionary);	
		}
		
		if(dictionary.ContainsKey("i3472"))
		{
			Singleton<cData>.Instance.PlayerData.IsInPreviousTournament = GenericHelper.GetString("i3472",dictionary);	
		}
		
		int warPoints = GenericHelper.GetInt("i455",dictionary);
		int honorPoints = GenericHelper.GetInt("i3298",dictionary);
		int sigil = GenericHelper.GetInt("i3457",dictionary);
	
		// These write into PlayerData.AllianceInfo, which must already exist on the current
		// mPlayer.
		if( warPoints != -1)
			PlayerData.AllianceInfo.AllianceWarPoints = warPoints;
		if( honorPoints != -1 )
			PlayerData.AllianceInfo.AllianceHonorPoints = honorPoints;
		if( sigil != -1)
			PlayerData.AllianceInfo.AllianceSigil = sigil;
		
		int supplies_sent_count = GenericHelper.GetInt("i549", dictionary);
		int send_gift_count = GenericHelper.GetInt("i550", dictionary);
		int supplies_opened_count = GenericHelper.GetInt("i556", dictionary);
		int gifts_opened_count = GenericHelper.GetInt("i557", dictionary);
	
		if( supplies_sent_count != -1)
			PlayerData.SuppliesSentCount = supplies_sent_count;
		if( send_gift_count != -1)
			PlayerData.SendGiftCount = send_gift_count;
		if( supplies_opened_count != -1)
			PlayerData.SuppliesOpenedCount = supplies_opened_count;
		if( gifts_opened_count != -1)
			PlayerData.OpenGiftCount = gifts_opened_count;
		
		if( honour_pts != -1)
			playerData.HonourPts = honour_pts;
		if( league_stars != -1 )
			playerData.LeagueStars = league_stars;
		if( asn_count != -1)
			playerData.Asn_count = asn_count;
		if( healthCap != -1 )
			PlayerData.HealthCap = healthCap;
		// The soldier price and the army and building caps go to GameData, not PlayerData.
		if( shotCost != -1 )
			Singleton<cData>.Instance.gameData.SoldierPrice = shotCost;
		if( armyCapacity != -1 )
			gameData.ArmyCapacity = armyCapacity;
		if( buildingEnergyCap != -1)
			gameData.BuildingEnergyCap = buildingEnergyCap;
		if( buildingStaminaCap != -1 )
			gameData.BuildingStaminaCap = buildingStaminaCap;
		if( energyCap != -1)
			PlayerData.EnergyCap = energyCap;
		if( staminaCap != -1)
			PlayerData.StaminaCap = staminaCap;
		if( gold != -1 )
			PlayerData.Gold = gold;
		if( gems != -1 )
			PlayerData.Gems = gems;
		if( level != -1 )
			PlayerData.Level = level;
		if( mapLevel != -1 )
			PlayerData.MapLevel = mapLevel;
		if( health != -1 )
			PlayerData.Health = health;
		if( reputation != -1 )
			PlayerData.Reputation = reputation;
		if( army_Count != -1 )
			PlayerData.ArmyCount = army_Count;
		if( stamina != -1 )
			PlayerData.Stamina = stamina;
		if( energy != -1 )
			PlayerData.Energy = energy;
		if( bankCoins != -1 )
			PlayerData.BankCoins = bankCoins;
		if( experience != -1 )
		{
			// Experience is stored before CheckForLevelUp runs, so the check sees the new value,
			// but skill points, fight counts and skill stats from this same reply are applied only
			// after it. Passing checkForLevelUp as false stores the experience without the check.
			PlayerData.Experience = experience;
			if( checkForLevelUp )
				Singleton<cLevelUp>.Instance.CheckForLevelUp();
		}
		if( skillPoints != -1 )
			PlayerData.SkillPoints = skillPoints;
		if( fightsWon != -1 )
			PlayerData.FightsWon = fightsWon;
		if( fightsLost != -1 )
			PlayerData.FightsLost = fightsLost;
		if( hitKills != -1 )
			PlayerData.HitKills = hitKills;
		if( hitDeaths != -1 )
			PlayerData.HitDeaths = hitDeaths;
		if( skillAttack != -1 )
			PlayerData.SkillAttack = skillAttack;
		if( skillDefense != -1 )
			PlayerData.SkillDefense = skillDefense;
		if( skillHealth != -1 )
			PlayerData.SkillHealth = skillHealth;
		if( skillEnergy != -1 )
			PlayerData.SkillEnergy = skillEnergy;
		if( skillStamina != -1 )
			PlayerData.SkillStamina = skillStamina;
		
		// FAIL SAFE TO UPDATE ALL HUDs
		
		// if the official raids hud is open, update the canvas objects there
		if(Singleton<cRaids>.Instance.isOpen)
		{
			// Panel refreshes come after every field is written, so each open panel reads the
			// merged values; each is called only while its own open flag is set.
			Singleton<cRaids>.Instance.UpdateHud();
		}
		
		if(Singleton<cPremiumMarketView>.Instance.isOpen) {
			Singleton<cPremiumMarketView>.Instance.UpdateUserData();
		}
		
		// if the world map is open, update it
		if(Singleton<cHubMapPanel>.Instance.IsQuestOpen)
		{
			// The world map check uses IsQuestOpen, and when it is set both the hub HUD and the
			// map are refreshed.
			Singleton<cHubHUD>.Instance.UpdateHubHUD();
			Singleton<cHubMapPanel>.Instance.UpdateMap();
		}
		
		// added bool to update labels in enhance panel if its open
		if(Singleton<cEnhancePanel>.Instance.IsEnhanceScreenOpen)
		{
			Singleton<cEnhancePanel>.Instance.UpdateResourceLabels();
		}
		
		//same thing for evolve
		if(Singleton<cEvolvePanel>.Instance.IsEvolveScreenOpen)
		{
			Singleton<cEvolvePanel>.Instance.UpdateResourceLabels();
		}
		if(Singleton<cVaultGold>.Instance.isOpen) {
			Singleton<cVaultGold>.Instance.RefreshLabels();	
		}
		if(Singleton<cMarket>.Instance.isOpen) {
			Singleton<cMarket>.Instance.RefreshLabels();	
		}
		if(Singleton<cStats>.Instance.isOpen) {
			Singleton<cStats>.Instance.RefreshStats();
		}
		if(Singleton<cSummon>.Instance.isOpen) {
			Singleton<cSummon>.Instance.UpdateSummonHud();	
		}
		
		// The main HUD labels refresh on every non-null call, whether or not any value changed.
		Singleton<cHUD>.Instance.RefreshHudLabels();
	}
}
