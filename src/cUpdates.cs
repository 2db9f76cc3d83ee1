/*
 * Applies server catalog updates to the live catalog and gathers the asset bundles and splash
 * image they need. ProcessUpdates builds the attribute-code table, keeps the last entry per item
 * id, and hands each entry to AddOrEditItem. AddOrEditItem renames coded keys and lets
 * SearchImagesInLiveCatalog record changed image bundles into updateImagesDict.
 * LoadFromCacheOrDownloadImages then queues those bundles, with callbacks filling
 * downloadedBundlesDict, or moves loading on to the DownloadWebTextures phase when nothing is
 * pending. Close drops the table and the pending list and unloads every downloaded bundle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

public class cUpdates : Singleton<cUpdates>
{
	/// <summary>
	/// Pending bundle downloads, keyed by bundle_name with prefab_name as the value. The set fills
	/// across all items processed, so a bundle used by several items is queued only once.
	/// </summary>
	public Dictionary<string, object> updateImagesDict = new Dictionary<string,object>();
	/// <summary>
	/// Bundles returned by successful downloads, keyed by AssetName. LoadFromCacheOrDownloadImages
	/// creates it anew for each batch, and Close unloads what it holds.
	/// </summary>
	public Dictionary<string, mAssetBundleObj> downloadedBundlesDict;
	
	/// <summary>
	/// Maps a numeric attribute code to a catalog field name. initializeDictionary builds it at the
	/// start of each non-empty ProcessUpdates run, and AddOrEditItem and SearchImagesInLiveCatalog
	/// read it.
	/// </summary>
	Dictionary<int, string> attributesMappingDict;
	/// <summary>
	/// Texture handed to cLoading after the delay in SetPromoSplash. It is read when the coroutine
	/// resumes, not when it starts.
	/// </summary>
	Texture promoSplashTexture;
	
	public void ProcessUpdates(Dictionary<string, object> serverDictionay)
	{
		// The flag is set on every call, even when the server sent no entries.
		if(Singleton<cPlayerPrefs>.Instance.IsCatalogUpdated == false)
		{
			Singleton<cPlayerPrefs>.Instance.IsCatalogUpdated = true;	
		}
		
		// Each element of the i3 list is JSON text describing one item change, and each one is
		// parsed below.
		List<object> valuesDict = GenericHelper.GetValue(serverDictionay, "i3") as List<object>;
		if(valuesDict != null && valuesDict.Count > 0)
		{
			// The table must exist before AddOrEditItem runs. It is rebuilt on each call rather
			// than reused.
			initializeDictionary();
			List<string> itemIdList = new List<string>();	
			// Walking from the end and remembering seen ids means only the last entry for an item
			// id is applied. For entries [A type 1, B type 1, A type 2], index 2 applies A type 2,
			// index 1 applies B, and index 0 is skipped because A is already seen.
			for(int i = ( valuesDict.Count - 1 ); i >= 0; i--)
			{
				// Entries are parsed one at a time; if an entry is not a JSON object, the as cast
				// gives null.
				Dictionary<string, object> tempObj = fastJSON.JSON.Parse (valuesDict[i].ToString()) as Dictionary<string, object>;
				
				if(!itemIdList.Contains(GenericHelper.GetValue(tempObj, "2").ToString()))
				{
					itemIdList.Add(GenericHelper.GetValue(tempObj, "2").ToString());				
					
					// Types 1 and 2 go to AddOrEditItem and type 3 goes to DestroyItem. Any other
					// value marks the id as seen but changes nothing.
					string updateType = GenericHelper.GetValue(tempObj, "1").ToString(); //supported values 1, 2, 3
					if(updateType == 1.ToString() || updateType == 2.ToString())
					{
						AddOrEditItem(tempObj);
					}
					else if(updateType == 3.ToString())
					{
						DestroyItem(tempObj);
					}
				}
			}
			// The catalog is saved once, after all entries are applied, and only when the list was
			// non-empty.
			Singleton<cData>.Instance.SaveLiveCatalog();
		}
	}
	
	/// <summary>
	/// Turns one server entry into a catalog item and stores it under its item id. Keys 1 and 2
	/// carry the update type and the id and are not copied; every other key is renamed through
	/// attributesMappingDict. Type 2 replaces the stored item. For other types the id must be new,
	/// because Dictionary.Add throws on an existing key.
	/// </summary>
	public void AddOrEditItem(Dictionary<string,object> obj)
	{
		Dictionary<string, object> editItem = new Dictionary<string, object>();
		string itemId = String.Empty;
		
		foreach(string key in obj.Keys)
		{
			if(key == "2")
			{
				itemId = GenericHelper.GetValue(obj, key).ToString();
			}
			
			if(key != "1" && key != "2")
			{
				// The code string is converted with GenericHelper.IntValue, the same conversion
				// used to build the table, so keys and table entries match.
				string tempKey = GenericHelper.GetValue(attributesMappingDict, GenericHelper.IntValue(key));
				
				// The table maps these seven codes to isSummonable, isProp, isVisible, themed,
				// isWaterEnabled, isOverlapAllowed and isVIPItem, so they are stored through
				// GetBool. All other values are copied as received, including nested image
				// dictionaries.
				if(key == "1067" || key == "132" || key == "133" || key == "1020" || key == "145" || key == "163" || key == "1114")
				{
					editItem.Add(tempKey, GenericHelper.GetBool(key, obj));
				}
				else
				{
					editItem.Add(tempKey, GenericHelper.GetValue(obj, key));
				}
			}
		}
		
		// This call must run before the Remove below, because it reads the existing item from the
		// live catalog to compare image bundle names. It returns editItem itself, possibly with
		// isDownloadedImage and DownloadedItems added.
		Dictionary<string,object> tempDict = SearchImagesInLiveCatalog(obj, itemId, editItem);
			
		// Only type 2 removes the entry first. The removal happens after the image comparison has
		// read the old item.
		if(GenericHelper.GetValue(obj, "1").ToString() == 2.ToString()) // Edit Item
		{
			Singleton<cData>.Instance.GameData.LiveCatalogDictionary.Remove(itemId);
		}
		//add edited or new item
		Singleton<cData>.Instance.GameData.LiveCatalogDictionary.Add(itemId, tempDict);
	}
	
	public void DestroyItem(Dictionary<string, object> obj)
	{
		
	}
	
	/// <summary>
	/// Finds which image bundles an item needs and records them. For each of the eight image fields
	/// present, a new item always records its bundle. An edited item records a bundle only when its
	/// bundle_name differs from the stored item's. Each record goes into this item's list and into
	/// the shared updateImagesDict, as bundle_name to prefab_name.
	/// </summary>
	public Dictionary<string, object> SearchImagesInLiveCatalog(Dictionary<string, object> obj, string itemId, Dictionary<string, object> editItem)
	{
		// This stays true only if nothing was recorded and the stored item has no earlier download
		// list. While it is true, editItem gets no download keys.
		bool isNewEditedItemimageSame = true;
		Dictionary<string, object> newDownloadedItems = new Dictionary<string, object>();
		// Null when the id is not yet in the live catalog.
		Dictionary<string,object> existingItemDict = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, itemId) as Dictionary<string,object>;
	
		foreach(string key in obj.Keys)
		{
			string tempKey = GenericHelper.GetValue(attributesMappingDict, GenericHelper.IntValue(key));
			// Keys 1 and 2 map to names outside this list, so only image fields enter this branch.
			if(tempKey == "cropHalfGrownImage" || tempKey == "cropFullGrownImage" || tempKey == "offerImage" || tempKey == "image" || tempKey == "heroImageStage1" || tempKey == "heroImageStage2" || tempKey == "heroImageStage3" || tempKey == "heroImageStage4" )
			{
				Dictionary<string, object> newEditedItemImageDict = GenericHelper.GetValue (obj, key) as Dictionary<string, object>;
				// Each image field value is expected to be a dictionary carrying bundle_name and
				// prefab_name.
				string newEditItemImagePrefabName = GenericHelper.GetValue(newEditedItemImageDict, "bundle_name").ToString();
				
				if(GenericHelper.GetValue(obj, "1").ToString() == 2.ToString()) //check if we are editing an existing item
				{				
					Dictionary<string, object> existingEditItemImageDict = GenericHelper.GetValue(existingItemDict, tempKey) as Dictionary<string, object>;
					// The new value is compared with the same field of the stored item. For
					// example, stored bundle b1 and new bundle b2 records b2, while b1 and b1
					// records nothing for that field.
					string existingEditImagePrefabName = GenericHelper.GetValue(existingEditItemImageDict, "bundle_name").ToString();
					
					//if bundle name of the new item differs from the existing item then add the new bundle to the update list 
					if(!newEditItemImagePrefabName.Equals( existingEditImagePrefabName ) )
					{						
						//add to edit dictionary
						if(!newDownloadedItems.ContainsKey(newEditItemImagePrefabName) )
						{
							newDownloadedItems.Add( newEditItemImagePrefabName, GenericHelper.GetValue(newEditedItemImageDict, "prefab_name").ToString() );
						}
						//add to download dictionary
						if(!updateImagesDict.ContainsKey(newEditItemImagePrefabName) )
						{
							updateImagesDict.Add( newEditItemImagePrefabName, GenericHelper.GetValue(newEditedItemImageDict, "prefab_name").ToString() );
						}
						
						isNewEditedItemimageSame = false;
					}
				}
				else
				{
					//add to edit dictionary
					if(!newDownloadedItems.ContainsKey(newEditItemImagePrefabName) )
					{
						newDownloadedItems.Add( newEditItemImagePrefabName, GenericHelper.GetValue(newEditedItemImageDict, "prefab_name").ToString() );
					}
					//add to download dictionary
					if(!updateImagesDict.ContainsKey(newEditItemImagePrefabName) )
					{
						updateImagesDict.Add( newEditItemImagePrefabName, GenericHelper.GetValue(newEditedItemImageDict, "prefab_name").ToString() );
					}

					isNewEditedItemimageSame = false;
				}
			}
		}
				
		// An earlier download list on the stored item is carried over. Its presence alone forces
		// the download keys to be written again, even when no image changed.
		if(existingItemDict != null && existingItemDict.ContainsKey("isDownloadedImage") && existingItemDict.ContainsKey("DownloadedItems") )
		{
			isNewEditedItemimageSame = false;
			
			Dictionary<string,object> prevDownloadedItems = GenericHelper.GetValue(existingItemDict, "DownloadedItems") as Dictionary<string,object>;
			// Entries recorded above go in first, so for a shared bundle name the new prefab_name
			// wins over the stored one. For example, new {b2} plus stored {b1, b2} gives b2 with
			// the new prefab and b1 with the stored one.
			foreach (KeyValuePair<string, object> kvp in prevDownloadedItems)
			{
				if( !newDownloadedItems.ContainsKey(kvp.Key) )
				{
					newDownloadedItems.Add(kvp.Key, kvp.Value);
				}
			}
		}
		
		if( !isNewEditedItemimageSame )
		{
			// Neither key is a name in the attribute table, so they cannot collide with renamed
			// server keys already in editItem.
			editItem.Add("isDownloadedImage", true);
			editItem.Add("DownloadedItems", newDownloadedItems);
		}
		
		return editItem;
	}
	
	/// <summary>
	/// Copies an item's DownloadedItems list into the pending download set, skipping bundle names
	/// already queued. The item must carry a Dictionary&lt;string,object&gt; under DownloadedItems;
	/// otherwise the as cast yields null and the foreach throws.
	/// </summary>
	public void AddImageInDownloadList(Dictionary<string, object> obj)
	{
		Dictionary<string,object> downloadedItems = GenericHelper.GetValue (obj, "DownloadedItems") as Dictionary<string,object>;
		foreach (KeyValuePair<string, object> itemToDownload in downloadedItems)
		{
			if(!updateImagesDict.ContainsKey(itemToDownload.Key))
			{
				updateImagesDict.Add( itemToDownload.Key, itemToDownload.Value );
			}
		}
	}

	/// <summary>
	/// Starts one download per pending bundle. With nothing pending, it sets the list to null and
	/// moves loading to DownloadWebTextures. In the download branch this method does not advance
	/// the loading phase itself.
	/// </summary>
	public void LoadFromCacheOrDownloadImages()
	{
		if(updateImagesDict != null && updateImagesDict.Count > 0)
		{
            Singleton<cLoading>.Instance.isDownloadingNewContents = true;
			// The dictionary is replaced before queuing, so the success callbacks of this batch
			// have one to fill.
			downloadedBundlesDict = new Dictionary<string, mAssetBundleObj>();
			
			foreach(KeyValuePair<string, object> kvp in updateImagesDict)
			{
				// The key is bundle_name and the value is prefab_name, so the arguments go in as
				// value then key. This matches the prefab-then-bundle order of the splash
				// download.
				Singleton<cServerDownloadQueue>.Instance.DownloadImage(kvp.Value.ToString(), kvp.Key.ToString(), DownloadedImageSuccess, DownloadedImageFailure);
			}
		}
		else
		{
			updateImagesDict = null;
			Singleton<cLoading>.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.DownloadWebTextures);
		}
	}
	
	/// <summary>
	/// Each loaded bundle is stored by AssetName so Close can unload it. Add throws if two
	/// downloads report the same AssetName.
	/// </summary>
	void DownloadedImageSuccess(mAssetBundleObj assetBundleObj)
	{
		downloadedBundlesDict.Add(assetBundleObj.AssetName, assetBundleObj);
	}
	
	void DownloadedImageFailure()
	{
		
	}
	
	/// <summary>
	/// Picks the loading-screen splash. With an active promo it uses the catalog's image, or
	/// downloads it by prefab_name and bundle_name when the catalog has none. With no active promo
	/// it uses the fixed splash's UITexture. Local textures go through the delayed SetPromoSplash,
	/// while a downloaded one is passed on at once by DownloadedSplashSuccess.
	/// </summary>
	public void LoadOrDownloadSplash()
	{
		if(Singleton<cData>.Instance.GameData.ActivePromoSplash != null)
		{
			// A non-null texture from the catalog means no download is needed.
			promoSplashTexture = Singleton<cCatalog>.Instance.GetSplashImage();
			
			if(promoSplashTexture == null)
			{
				Singleton<cServerDownloadQueue>.Instance.DownloadImage(GenericHelper.GetString("prefab_name", Singleton<cData>.Instance.GameData.ActivePromoSplash), GenericHelper.GetString("bundle_name", Singleton<cData>.Instance.GameData.ActivePromoSplash), DownloadedSplashSuccess, DownloadedSplashFailure);
			}
			else
			{
				StartCoroutine(SetPromoSplash());
			}
		}
		else
		{
			// Without an active promo the fixed splash's current texture is reused, and the same
			// delayed path runs.
			promoSplashTexture = Singleton<cLoadingView>.Instance.refLoading.GameFixedSplash.GetComponent<UITexture>().mainTexture;
			StartCoroutine(SetPromoSplash());
		}
	}
	
	/// <summary>
	/// Yields 0.5 s first, then passes whatever promoSplashTexture holds at that moment.
	/// </summary>
	IEnumerator SetPromoSplash()
	{
		yield return new WaitForSeconds(0.5f);
		
		Singleton<cLoading>.Instance.SetPromoSplash(promoSplashTexture);
	}
	
	void DownloadedSplashSuccess(Texture downloadedSplash)
	{
		Singleton<cLoading>.Instance.SetPromoSplash(downloadedSplash);
	}
	
	/// <summary>
	/// A failed download sets no texture; cLoading is told through PromoSplashReady instead.
	/// </summary>
	void DownloadedSplashFailure()
	{
		Singleton<cLoading>.Instance.PromoSplashReady();
	}

	/// <summary>
	/// Releases the update state. Unload(true) also destroys the assets loaded from each bundle, so
	/// objects taken from them must not be used afterwards. downloadedBundlesDict is set to null
	/// only when it held bundles; an empty one is kept.
	/// </summary>
	public void Close()
	{
		attributesMappingDict = null;
		updateImagesDict = null;
		
		if(downloadedBundlesDict != null && downloadedBundlesDict.Count > 0)
		{
			foreach(KeyValuePair<string, mAssetBundleObj> kvp in downloadedBundlesDict)
			{
				kvp.Value.Bundle.Unload(true);
			}
			downloadedBundlesDict = null;
		}
	}
	
	/// <summary>
	/// Builds the full table in a local dictionary and assigns it only at the end, so
	/// attributesMappingDict never holds a partial table. A duplicate code would make Add throw and
	/// leave the previous table in place.
	/// </summary>
	void initializeDictionary()
	{
		Dictionary<int, string> tempAttributesMappingDict = new Dictionary<int, string>();
		// Codes 1 and 2 are listed but skipped by AddOrEditItem. Their names are not image fields,
		// so SearchImagesInLiveCatalog ignores them too.
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1" ) ,	2.ToString());
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "2" ) ,	"itemId");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "100" ) ,	"market");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "101" ) ,	"category");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "102" ) ,	"itemType");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "103" ) ,	"itemName");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "104" ) ,	"unlockLevel");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "108" ) ,	"spriteSheet");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "110" ) ,	"shortDesc");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "111" ) ,	"longDesc");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "112" ) ,	"coins");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "113" ) ,	"diamonds");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "114" ) ,	"attack");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "115" ) ,	"defense");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "116" ) ,	"reputation");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "117" ) ,	"abilityCode");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "118" ) ,	"appleProductId");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "119" ) ,	"papayaProductId");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "120" ) ,	"mapSize");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "121" ) ,	"boostCount");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "122" ) ,	"boostCode");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "123" ) ,	"pivotMap");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "124" ) ,	"spriteOffsetX");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "125" ) ,	"spriteOffsetY");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "126" ) ,	"lootProbability");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "127" ) ,	"maturityTime");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "128" ) ,	"income");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "129" ) ,	"experience");
		// Names whose codes appear in AddOrEditItem's boolean set are stored as booleans. A new
		// flag needs both an entry here and its code in that set.
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "132" ) ,	"isProp");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "133" ) ,	"isVisible");
		// This name and the other image names checked in SearchImagesInLiveCatalog must stay
		// spelled exactly as they are there, or changed images are no longer detected.
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "134" ) ,	"image");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "136" ) ,	"serverSpriteSheetHD");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "138" ) ,	"cropHalfGrownImage");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "139" ) ,	"cropFullGrownImage");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1100" ),	"crateBannerImage");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "144" ) ,	"offerImage");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "141" ) ,	"wiltTime");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "142" ) ,	"crateCode");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "145" ) ,	"isWaterEnabled");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "147" ) ,	"attemptCount1");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "148" ) ,	"lootItemId");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "149" ) ,	"reqItem1");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "150" ) ,	"reqItem2");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "151" ) ,	"reqItem3");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "152" ) ,	"reqMobSize");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "153" ) ,	"reqEnergy");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "155" ) ,	"reqCountItem1");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "156" ) ,	"reqCountItem2");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "157" ) ,	"reqCountItem3");			
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "158" ) ,	"attemptCount2");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "159" ) ,	"attemptCount3");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "160" ) ,	"masterSkill1");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "161" ) ,	"masterSkill2");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "162" ) ,	"masterSkill3");				
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "163" ) ,	"isOverlapAllowed");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "164" ) ,	"devString");				
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "165" ) ,	"sortOrder");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "166" ) ,	"maxCount");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "177" ) ,	"regionId");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "179" ) ,	"targetItem");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1020"), "themed");		
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "180" ) ,	"completionCount");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "181" ) ,	"rewardDiamonds");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "182" ) ,	"rewardCoins");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "183" ) ,	"rewardItem");		
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "184" ) ,	"targetValue");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "185" ) ,	"targetLevel");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "186" ) ,	"itemSet");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "188" ) ,	"categoryCode");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("195"), "sixWavesAppleProductIdHD");
		
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "190" ) ,	"attackSet");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "191" ) ,	"defenseSet");
		
		// Army
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "192" ) ,	"isoLayer");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "193" ) ,	"armyCapacity");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "194" ) ,	"energy");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "189" ) ,	"sixWavesAppleProductId");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "196" ) ,	"quantity");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("197"), "masterSkillSet");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("198"), "attemptCountSet"); 
        tempAttributesMappingDict.Add(GenericHelper.IntValue("199"), "spawnAble");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("200"), "probability_1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("201"), "probability_2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("202"), "probability_3");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("203"), "probability_4");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("204"), "rewqrd_item_1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("205"), "rewqrd_item_2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("206"), "rewqrd_item_3");
		
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1005" ),	"cardOrder");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1006"), "grade");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1007"), "level");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1008"), "xp");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1009"), "evolution");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1010"), "mastery");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1012"), "description");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1014"), "heroImageStage1");			
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1015"), "heroImageStage2");			
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1016"), "heroImageStage3");			
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1017"), "heroImageStage4");	
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1063" ),	"fullPortrait1Offset");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1064" ),	"fullPortrait2Offset");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1065" ),	"fullPortrait3Offset");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1066" ),	"fullPortrait4Offset");
		tempAttributesMappingDict.Add( GenericHelper.IntValue( "1067" ),	"isSummonable");
		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("154"), "cityId" );		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1024"), "heroDropPct");
		
		// Island Hub
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1060"), "hubId");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1061"), "parentHub");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1062"), "jobChest");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("146"), "zoneId");

        //crates
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1070"), "crateType");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1071"), "crateUncommonItem1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1072"), "crateUncommonItem2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1073"), "crateUncommonItem3");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1074"), "crateUncommonItem4");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1075"), "crateUncommonItem5");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1076"), "crateUncommonItem6");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1077"), "crateRareItem1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1078"), "crateRareItem2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1079"), "crateRareItem3");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1080"), "crateRareItem4");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1081"), "crateRareItem5");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1082"), "crateRareItem6");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1083"), "crateEpicItem1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1084"), "crateEpicItem2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1085"), "crateEpicItem3");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1086"), "crateEpicItem4");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1087"), "crateEpicItem5");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1088"), "crateEpicItem6");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1089"), "crateLegendaryItem1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1090"), "crateLegendaryItem2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1091"), "crateLegendaryItem3");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1092"), "crateLegendaryItem4");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1093"), "crateLegendaryItem5");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1094"), "crateLegendaryItem6");		
		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1011"), "skill");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1095"), "skillType");
		
		// Multi-Lingual
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1096"), "itemNameMultiLingual");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1097"), "shortDescMultiLingual");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1098"), "longDescMultiLingual");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1099"), "descriptionMultiLingual");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1114"), "isVIPItem");
		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1101"), "stamina" );
		
		//pack deals
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1116"), "productId");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1117"), "item1");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1118"), "item1Count");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1119"), "item2");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1120"), "item2Count");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1121"), "item3");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1122"), "item3Count");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1123"), "item4");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1124"), "item4Count");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1125"), "item5");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1126"), "item5Count");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1127"), "offerLifeTime");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1128"), "bonusText");
		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1129"), "regenInterval");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1130"), "min");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1131"), "max");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1132"), "selectedType");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1133"), "selectedField");
		
		// Champion
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1134"), "championType");
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1050"), "att2Max");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1051"), "att2Min");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1052"), "att1Max");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1053"), "att1Min");        
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1046"), "minChancePct");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1047"), "maxChancePct");
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1048"), "maxMastery");
		
		// Hero Upgrade
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1135"), "feedXp");		
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1136"), "requiredAttackScore");		
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1137"), "requiredDefenseScore");		
        tempAttributesMappingDict.Add(GenericHelper.IntValue("1138"), "maxUpgradeLevel");
		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1029"), "hero1");		
		tempAttributesMappingDict.Add(GenericHelper.IntValue("1140"), "imageSprite");		
		
		attributesMappingDict = tempAttributesMappingDict;
	}
}
