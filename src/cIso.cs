using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controller of the iso world, the player's base. It builds the map from the player's inventory
/// (or from a spied player's), keeps the objects placed on it with their position, rotation and
/// selection, places new and restored objects, sells and stores them through cIsoServer, keeps the
/// layout edits until they are flushed to the server, and ticks crops, income timers and icons.
/// </summary>
public class cIso : Singleton<cIso>
{
	private const string WORLD_PREFAB = "World";
	private const int DEFAULT_MAP_SIZE = 40;
	private const string EMPTY_CROP_ID = "5010";

	public bool isUIOpen = false;
	public IsoLib isoLib;
	/// <summary>
	/// Every object placed on the map of the current world.
	/// </summary>
	public List<mIsoObjectExt> objectsArray;
	/// <summary>
	/// The placed objects that change with time: farm plots and buildings that earn income. Null
	/// until the first world is built.
	/// </summary>
	public List<mIsoObjectExt> updateObjectsList;
	/// <summary>
	/// Objects moved or rotated since the last flush, keyed by instance id. EditPlistWithObject
	/// sends them and empties it.
	/// </summary>
	public Dictionary<string, object> updateObjectsDictionary = new Dictionary<string, object>();
	/// <summary>
	/// Type of the screen a spy visit was started from; cSpyHUD adapts its buttons to it.
	/// </summary>
	public System.Type spyState;

	private Dictionary<string, object> spyInventory;
	private int ownRegion;
	private bool isGiftIconShown = false;
	private Dictionary<string, mIsoIcon> icons = new Dictionary<string, mIsoIcon>();
	// Instance ids of the farm plots cFarming knows; a bought plot joins once it has its id.
	private HashSet<string> farmPlotIds = new HashSet<string>();

	// The object being placed, and what to do once the player confirms its place.
	private mIsoObjectExt addingObject;
	private System.Action<mIsoObjectExt> objectAddingConfirmed;
	private mIsoObjectExt sellingObject;

	protected cIso()
	{
	}

	#region World
	/// <summary>
	/// Called by eLoadingIso when the ISO scene starts: builds the world from the player's
	/// inventory, starts the game tick and moves the loading on to its last phase.
	/// </summary>
	public void Initialize()
	{
		if (gState.world == null)
		{
			gState.world = UnityEngine.Object.FindObjectOfType<refWorld>();
		}
		if (gState.world == null)
		{
			GameObject world = UnityEngine.Object.Instantiate(Resources.Load(WORLD_PREFAB)) as GameObject;
			gState.world = world.GetComponent<refWorld>();
		}

		CreateIsoWorld();

		Singleton<cData>.Instance.GameData.StartGameTicker = true;
		Singleton<cLoading>.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.FinalizeLoading);
	}

	/// <summary>
	/// Builds the map of the current region from the player's inventory, or from the spied
	/// player's in spy mode. Stored items and items without a map location go to the inventory.
	/// </summary>
	public void CreateIsoWorld()
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		Dictionary<string, object> inventory = gameData.IsSpyMode ? spyInventory : gameData.CurrentPlayerInventory;

		objectsArray = new List<mIsoObjectExt>();
		updateObjectsList = new List<mIsoObjectExt>();
		icons = new Dictionary<string, mIsoIcon>();
		Singleton<cFarming>.Instance.Init();
		farmPlotIds = new HashSet<string>();
		Singleton<cInventory>.Instance.InitIventoryObjectsArray();
		if (!gameData.IsSpyMode)
		{
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Clear();
		}

		List<mIsoObjectExt> items = new List<mIsoObjectExt>();
		int columns = Mathf.Max(gState.world.mapWidth, DEFAULT_MAP_SIZE);
		int rows = Mathf.Max(gState.world.mapHeight, DEFAULT_MAP_SIZE);
		foreach (KeyValuePair<string, object> kvp in inventory)
		{
			mIsoObjectExt item = CreateObjectFromInventory(kvp.Key, kvp.Value as Dictionary<string, object>);
			if (item == null)
			{
				continue;
			}
			items.Add(item);
			Dictionary<string, object> displayInfo = GetObjectDisplayInfo(item);
			if (displayInfo != null)
			{
				// The map grows to hold objects lying beyond its default size.
				IsoObject footprint = new IsoObject(item);
				int side = (int)Mathf.Max(footprint.size.x, footprint.size.y);
				columns = Mathf.Max(columns, GenericHelper.GetInt(kIso.ISO_OBJ_X, displayInfo) + side);
				rows = Mathf.Max(rows, GenericHelper.GetInt(kIso.ISO_OBJ_Y, displayInfo) + side);
			}
		}

		Transform layerParent = gState.world.isoLayer != null ? gState.world.isoLayer.transform : null;
		isoLib = new IsoLib(new IsoView(new IsoMap(rows, columns), layerParent));

		foreach (mIsoObjectExt item in items)
		{
			if (!gameData.IsSpyMode)
			{
				TakeBoostCount(item);
				CountItem(item);
			}
			if (item.ItemType == kServer.TYPE_FARM_PLOTS)
			{
				RegisterFarmPlot(item);
			}

			Dictionary<string, object> displayInfo = GetObjectDisplayInfo(item);
			int x = displayInfo == null ? -1 : GenericHelper.GetInt(kIso.ISO_OBJ_X, displayInfo);
			int y = displayInfo == null ? -1 : GenericHelper.GetInt(kIso.ISO_OBJ_Y, displayInfo);
			if (item.IsStored || x < 0 || y < 0)
			{
				Singleton<cInventory>.Instance.AddItemToInventoryObjectsDict(item);
				continue;
			}
			// Objects of the other regions stay in the inventory data until their region is shown.
			if (item.RegionID != gameData.CurrentRegion)
			{
				continue;
			}
			int z = GenericHelper.GetInt(kIso.ISO_OBJ_Z, displayInfo);
			bool flipped = GenericHelper.GetBool(kIso.ISO_OBJ_FLIPPED, displayInfo);
			AddObjectToWorld(item, x, y, z, flipped);
		}

		Singleton<cFarming>.Instance.UpdateFarmPlotStates();
		Tick();
		Singleton<cDenizenMap>.Instance.CreateDenizens();
	}

	/// <summary>
	/// Removes every object of the current world from the map; CreateIsoWorld builds the next.
	/// </summary>
	public void DestroyIsoWorld()
	{
		if (isoLib == null)
		{
			return;
		}
		addingObject = null;
		objectAddingConfirmed = null;
		sellingObject = null;
		Singleton<cIsoUI>.Instance.DestroyAllProgressBars();
		foreach (mIsoObjectExt item in objectsArray)
		{
			item.IsoUserData = null;
		}
		isoLib.theIsoView.destroy();
		objectsArray.Clear();
		updateObjectsList.Clear();
		icons.Clear();
	}

	/// <summary>
	/// Makes the game object of one inventory entry, as cLoading.LoadPlayerInventory stored it.
	/// Entries whose item is not in the catalog give null.
	/// </summary>
	private mIsoObjectExt CreateObjectFromInventory(string instanceId, Dictionary<string, object> itemInfo)
	{
		int itemId = GenericHelper.GetInt(kIso.ISO_OBJ_ITEMID, itemInfo);
		Dictionary<string, object> catalogItem = GenericHelper.GetDictionary(itemId.ToString(), Singleton<cData>.Instance.GameData.LiveCatalogDictionary);
		if (catalogItem == null)
		{
			return null;
		}

		mIsoObjectExt item = new mIsoObjectExt(catalogItem, itemId);
		item.InstanceId = instanceId;
		item.TimeStamp = GenericHelper.GetInt(kIso.ISO_OBJ_TIME_STAMP, itemInfo);
		item.OwnedCount = GenericHelper.GetInt(kIso.ISO_OBJ_OWNED_COUNT, itemInfo);
		item.IsStored = GenericHelper.GetBool(kIso.ISO_OBJ_IS_STORED, itemInfo);
		item.CropItemID = itemInfo.ContainsKey(kServer.CW_CROP_ITEM_ID) ? GenericHelper.IntValue(itemInfo[kServer.CW_CROP_ITEM_ID]) : GenericHelper.IntValue(EMPTY_CROP_ID);
		if (itemInfo.ContainsKey(kServer.CW_CROP_TIME_STAMP))
		{
			item.CropTimeStamp = GenericHelper.IntValue(itemInfo[kServer.CW_CROP_TIME_STAMP]);
		}
		if (itemInfo.ContainsKey(kServer.CW_CURRENT_UPGRADE_LEVEL))
		{
			item.CurrentUpgradeLevel = GenericHelper.IntValue(itemInfo[kServer.CW_CURRENT_UPGRADE_LEVEL]);
		}
		if (itemInfo.ContainsKey(kServer.CW_OPS_APPLIED))
		{
			item.OpsAppliedType = GenericHelper.IntValue(itemInfo[kServer.CW_OPS_APPLIED]);
		}
		Dictionary<string, object> displayInfo = GenericHelper.GetDictionary(kIso.ISO_OBJ_DISPLAY_INFO, itemInfo);
		if (displayInfo != null && displayInfo.ContainsKey(kIso.ISO_OBJ_REGION_ID))
		{
			item.RegionID = GenericHelper.IntValue(displayInfo[kIso.ISO_OBJ_REGION_ID]);
		}
		return item;
	}

	/// <summary>
	/// The boost objects of the game data carry the player's count of each boost.
	/// </summary>
	private void TakeBoostCount(mIsoObjectExt item)
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		mIsoObjectExt[] boosts = { gameData.InstaGrowthBoostObject, gameData.ReGrowthBoostObject, gameData.BoostEnergyObject, gameData.BoostStaminaObject };
		foreach (mIsoObjectExt boost in boosts)
		{
			if (boost != null && boost.ItemID == item.ItemID)
			{
				boost.OwnedCount = item.OwnedCount;
				boost.InstanceId = item.InstanceId;
				boost.TimeStamp = item.TimeStamp;
			}
		}
	}

	/// <summary>
	/// Counts the item as cInventory.AddItemToInventory does: a stack by its owned count, anything
	/// else as one.
	/// </summary>
	private void CountItem(mIsoObjectExt item)
	{
		if (GenericHelper.IsStackableobject(item))
		{
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, item.OwnedCount);
		}
		else
		{
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, 1);
		}
	}

	/// <summary>
	/// Puts the object on the map with its first tile at (x, y). False, with nothing placed, when
	/// it does not fit there.
	/// </summary>
	private bool AddObjectToWorld(mIsoObjectExt item, int x, int y, int z, bool flipped)
	{
		IsoObject isoObject = new IsoObject(item);
		isoObject.locationOnMap = new Vector3(x, y, z);
		isoObject.flipped = flipped;
		if (item.ItemType == kServer.TYPE_FARM_PLOTS)
		{
			isoObject.spriteFileName = FarmPlotImage(item);
		}
		isoObject.sprite = Singleton<cCatalog>.Instance.GetWorldImage(isoObject);

		if (!isoLib.theIsoView.addObject(isoObject))
		{
			isoLib.theIsoView.isoPropsLayer.removeChild(isoObject.sprite);
			return false;
		}

		item.IsoUserData = isoObject;
		objectsArray.Add(item);
		if (item.ItemType == kServer.TYPE_FARM_PLOTS || item.Income > 0)
		{
			updateObjectsList.Add(item);
		}
		return true;
	}

	private void RemoveObjectFromWorld(mIsoObjectExt item)
	{
		SetIcon(item, IconType.None);
		IsoObject isoObject = item.IsoUserData as IsoObject;
		if (isoObject != null && isoLib != null)
		{
			isoLib.theIsoView.removeObject(isoObject);
		}
		item.IsoUserData = null;
		objectsArray.Remove(item);
		updateObjectsList.Remove(item);
		if (item.InstanceId != null)
		{
			updateObjectsDictionary.Remove(item.InstanceId);
		}
	}

	/// <summary>
	/// Hands the farm plot to cFarming, which keys its growth state by instance id.
	/// </summary>
	private void RegisterFarmPlot(mIsoObjectExt farmPlot)
	{
		if (farmPlot.InstanceId != null && farmPlotIds.Add(farmPlot.InstanceId))
		{
			Singleton<cFarming>.Instance.AddFarmPlot(farmPlot);
		}
	}

	private void UnregisterFarmPlot(mIsoObjectExt farmPlot)
	{
		if (farmPlot.InstanceId != null && farmPlotIds.Remove(farmPlot.InstanceId))
		{
			Singleton<cFarming>.Instance.RemoveFarmPlot(farmPlot);
		}
	}

	private bool IsFarmPlotRegistered(mIsoObjectExt item)
	{
		return item.ItemType == kServer.TYPE_FARM_PLOTS && item.InstanceId != null && farmPlotIds.Contains(item.InstanceId);
	}

	/// <summary>
	/// The placed object with this instance id, or null.
	/// </summary>
	private mIsoObjectExt FindObject(string instanceId)
	{
		if (objectsArray == null)
		{
			return null;
		}
		return objectsArray.Find(item => item.InstanceId == instanceId);
	}
	#endregion

	#region Inventory data
	/// <summary>
	/// Writes the object into GameData.CurrentPlayerInventory in the form cLoading gives the
	/// entries, with its place on the map when it stands on it.
	/// </summary>
	public void addToCurrentPlayerInventory(mIsoObjectExt isoObject)
	{
		if (isoObject == null || isoObject.InstanceId == null)
		{
			return;
		}
		Dictionary<string, object> inventory = Singleton<cData>.Instance.GameData.CurrentPlayerInventory;
		Dictionary<string, object> itemInfo = inventory.ContainsKey(isoObject.InstanceId) ? inventory[isoObject.InstanceId] as Dictionary<string, object> : null;
		Dictionary<string, object> displayInfo = GetObjectDisplayInfo(isoObject);
		if (itemInfo == null)
		{
			itemInfo = new Dictionary<string, object>();
			itemInfo[kIso.ISO_OBJ_CATALOG_NAME] = kServer.LIVE_CATALOG_NAME;
			inventory[isoObject.InstanceId] = itemInfo;
		}
		if (displayInfo == null || isoObject.IsStored)
		{
			displayInfo = new Dictionary<string, object>();
			displayInfo[kIso.ISO_OBJ_X] = -1;
			displayInfo[kIso.ISO_OBJ_Y] = -1;
			displayInfo[kIso.ISO_OBJ_Z] = 0;
			displayInfo[kIso.ISO_OBJ_FLIPPED] = false;
			displayInfo[kIso.ISO_OBJ_REGION_ID] = isoObject.RegionID;
		}

		itemInfo[kIso.ISO_OBJ_ITEMID] = isoObject.ItemID;
		itemInfo[kIso.ISO_OBJ_TIME_STAMP] = isoObject.TimeStamp;
		itemInfo[kIso.ISO_OBJ_IS_STORED] = isoObject.IsStored;
		itemInfo[kIso.ISO_OBJ_OWNED_COUNT] = isoObject.OwnedCount;
		itemInfo[kServer.CW_CROP_ITEM_ID] = isoObject.CropItemID;
		itemInfo[kServer.CW_CROP_TIME_STAMP] = isoObject.CropTimeStamp;
		itemInfo[kServer.CW_CURRENT_UPGRADE_LEVEL] = isoObject.CurrentUpgradeLevel;
		itemInfo[kIso.ISO_OBJ_DISPLAY_INFO] = displayInfo;
	}

	/// <summary>
	/// Where the object stands: x, y, z, flipped and regionId. Read from the map while it stands
	/// on it, else from its inventory entry; null for an object the inventory does not know.
	/// </summary>
	public Dictionary<string, object> GetObjectDisplayInfo(mIsoObjectExt isoObject)
	{
		IsoObject placed = isoObject.IsoUserData as IsoObject;
		if (placed != null)
		{
			Dictionary<string, object> info = new Dictionary<string, object>();
			info[kIso.ISO_OBJ_X] = (int)placed.locationOnMap.x;
			info[kIso.ISO_OBJ_Y] = (int)placed.locationOnMap.y;
			info[kIso.ISO_OBJ_Z] = (int)placed.locationOnMap.z;
			info[kIso.ISO_OBJ_FLIPPED] = placed.flipped;
			info[kIso.ISO_OBJ_REGION_ID] = isoObject.RegionID;
			return info;
		}

		Dictionary<string, object> inventory = Singleton<cData>.Instance.GameData.IsSpyMode && spyInventory != null
			? spyInventory : Singleton<cData>.Instance.GameData.CurrentPlayerInventory;
		if (isoObject.InstanceId == null || !inventory.ContainsKey(isoObject.InstanceId))
		{
			return null;
		}
		return GenericHelper.GetDictionary(kIso.ISO_OBJ_DISPLAY_INFO, inventory[isoObject.InstanceId] as Dictionary<string, object>);
	}

	/// <summary>
	/// Records a moved or rotated object for the next flush and keeps its inventory entry in step.
	/// </summary>
	private void MarkEdited(mIsoObjectExt item)
	{
		if (item.InstanceId == null || Singleton<cData>.Instance.GameData.IsSpyMode)
		{
			return;
		}
		updateObjectsDictionary[item.InstanceId] = item;
		addToCurrentPlayerInventory(item);
	}

	/// <summary>
	/// Sends the pending layout edits, the live ones and those saved by an earlier session, in one
	/// eib/f request, then forgets them.
	/// </summary>
	public void EditPlistWithObject()
	{
		Dictionary<string, object> editedObjects = Singleton<cGame>.Instance.EditedObjectsToDictionary(updateObjectsDictionary);
		if (editedObjects == null || editedObjects.Count == 0)
		{
			return;
		}
		// Serialised before the clear below, which empties the saved edits this may be.
		string jsonString = fastJSON.JSON.ToJSON(editedObjects);
		Singleton<cIsoServer>.Instance.DoEditObject(jsonString);
		updateObjectsDictionary.Clear();
		Singleton<cGame>.Instance.ClearIsoEditedObjects();
	}
	#endregion

	#region Tick
	/// <summary>
	/// Redraws the farm plots whose growth phase changed and refreshes the notification icons of
	/// crops and income buildings.
	/// </summary>
	public void Tick()
	{
		if (updateObjectsList == null || isoLib == null)
		{
			return;
		}
		foreach (mIsoObjectExt item in updateObjectsList)
		{
			if (item.ItemType == kServer.TYPE_FARM_PLOTS)
			{
				RegisterFarmPlot(item);
			}
		}
		Singleton<cFarming>.Instance.UpdateFarmPlotStates();
		foreach (mIsoObjectExt item in updateObjectsList)
		{
			if (IsFarmPlotRegistered(item) && Singleton<cFarming>.Instance.IsFarmPlotDirtyFlagSet(item))
			{
				RefreshFarmPlotSprite(item);
				Singleton<cFarming>.Instance.ClearFarmPlotDirtyFlag(item);
			}
		}
		DisableNotificationIcons();
	}

	private void RefreshFarmPlotSprite(mIsoObjectExt farmPlot)
	{
		IsoObject isoObject = farmPlot.IsoUserData as IsoObject;
		if (isoObject == null)
		{
			return;
		}
		SetIcon(farmPlot, IconType.None);
		isoLib.theIsoView.isoPropsLayer.removeChild(isoObject.sprite);
		isoObject.spriteFileName = FarmPlotImage(farmPlot);
		isoObject.sprite = Singleton<cCatalog>.Instance.GetWorldImage(isoObject);
		isoLib.theIsoView.moveObject(isoObject, (int)isoObject.locationOnMap.x, (int)isoObject.locationOnMap.y);
	}

	/// <summary>
	/// The image a farm plot shows for its growth phase: the plot itself while empty, else the
	/// crop's seeded, half grown, full grown or wilted image.
	/// </summary>
	private Dictionary<string, object> FarmPlotImage(mIsoObjectExt farmPlot)
	{
		cFarming farming = Singleton<cFarming>.Instance;
		if (farmPlot.CropItemID == GenericHelper.IntValue(EMPTY_CROP_ID) || !IsFarmPlotRegistered(farmPlot) || !farming.IsFarmPlotOnMap(farmPlot))
		{
			return farmPlot.DisplayImage;
		}
		mIsoObjectExt crop = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.CropItems, farmPlot.CropItemID.ToString()) as mIsoObjectExt;
		if (crop == null)
		{
			return farmPlot.DisplayImage;
		}
		Dictionary<string, object> image = null;
		if (farming.IsFarmPlotSeeded(farmPlot))
		{
			image = crop.SeededImage;
		}
		else if (farming.IsFarmPlotPhaseOne(farmPlot))
		{
			image = crop.CropHalfGrownImage;
		}
		else if (farming.IsFarmPlotWilted(farmPlot))
		{
			image = crop.WiltedImage;
		}
		else
		{
			image = crop.CropFullGrownImage;
		}
		return image != null ? image : farmPlot.DisplayImage;
	}

	/// <summary>
	/// The crop that will wilt first and the seconds left until it does; a null key when no crop
	/// is growing.
	/// </summary>
	public KeyValuePair<mIsoObjectExt, int> GetCropAboutToBeWilted()
	{
		KeyValuePair<mIsoObjectExt, int> first = new KeyValuePair<mIsoObjectExt, int>(null, 0);
		foreach (KeyValuePair<mIsoObjectExt, mIsoObjectExt> plotAndCrop in GetPlantedCrops())
		{
			mIsoObjectExt crop = plotAndCrop.Value;
			int timeLeft = plotAndCrop.Key.CropTimeStamp + crop.MaturityTime + crop.WiltTime - Singleton<cData>.Instance.GameData.GameTimer;
			if (timeLeft > 0 && (first.Key == null || timeLeft < first.Value))
			{
				first = new KeyValuePair<mIsoObjectExt, int>(crop, timeLeft);
			}
		}
		return first;
	}

	/// <summary>
	/// For every crop still growing, the seconds until its first plot is ready, soonest first.
	/// </summary>
	public List<KeyValuePair<mIsoObjectExt, int>> GetFristToHarvest()
	{
		Dictionary<int, KeyValuePair<mIsoObjectExt, int>> firstByCrop = new Dictionary<int, KeyValuePair<mIsoObjectExt, int>>();
		foreach (KeyValuePair<mIsoObjectExt, mIsoObjectExt> plotAndCrop in GetPlantedCrops())
		{
			mIsoObjectExt crop = plotAndCrop.Value;
			int timeLeft = plotAndCrop.Key.CropTimeStamp + crop.MaturityTime - Singleton<cData>.Instance.GameData.GameTimer;
			KeyValuePair<mIsoObjectExt, int> known;
			if (timeLeft > 0 && (!firstByCrop.TryGetValue(crop.ItemID, out known) || timeLeft < known.Value))
			{
				firstByCrop[crop.ItemID] = new KeyValuePair<mIsoObjectExt, int>(crop, timeLeft);
			}
		}
		List<KeyValuePair<mIsoObjectExt, int>> firstToHarvest = new List<KeyValuePair<mIsoObjectExt, int>>(firstByCrop.Values);
		firstToHarvest.Sort((a, b) => a.Value.CompareTo(b.Value));
		return firstToHarvest;
	}

	/// <summary>
	/// The placed farm plots with a crop, each with the catalog item of its crop.
	/// </summary>
	private List<KeyValuePair<mIsoObjectExt, mIsoObjectExt>> GetPlantedCrops()
	{
		List<KeyValuePair<mIsoObjectExt, mIsoObjectExt>> planted = new List<KeyValuePair<mIsoObjectExt, mIsoObjectExt>>();
		if (updateObjectsList == null)
		{
			return planted;
		}
		foreach (mIsoObjectExt item in updateObjectsList)
		{
			if (item.ItemType != kServer.TYPE_FARM_PLOTS || item.CropItemID == GenericHelper.IntValue(EMPTY_CROP_ID))
			{
				continue;
			}
			mIsoObjectExt crop = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.CropItems, item.CropItemID.ToString()) as mIsoObjectExt;
			if (crop != null)
			{
				planted.Add(new KeyValuePair<mIsoObjectExt, mIsoObjectExt>(item, crop));
			}
		}
		return planted;
	}
	#endregion

	#region Icons
	public void ShowGiftIcon()
	{
		isGiftIconShown = true;
		DisableNotificationIcons();
	}

	public void HideGiftIcon()
	{
		isGiftIconShown = false;
		DisableNotificationIcons();
	}

	/// <summary>
	/// Brings the notification icons in line with the map: all hidden while cIsoUI holds them off
	/// (purchasing, placing or dragging), else each object shows the icon of its state.
	/// </summary>
	public void DisableNotificationIcons()
	{
		if (objectsArray == null)
		{
			return;
		}
		bool hidden = Singleton<cIsoUI>.Instance.DisableNotificationIcons() || Singleton<cData>.Instance.GameData.IsSpyMode;
		// The gift icon stands over the first income building of the base.
		mIsoObjectExt giftHolder = isGiftIconShown ? objectsArray.Find(item => item.ItemType == kServer.TYPE_REAL_ESTATE) : null;
		foreach (mIsoObjectExt item in objectsArray)
		{
			SetIcon(item, hidden ? IconType.None : GetIconType(item, giftHolder));
		}
	}

	private IconType GetIconType(mIsoObjectExt item, mIsoObjectExt giftHolder)
	{
		if (item.InstanceId == null || Singleton<cIsoUI>.Instance.IsBusy(item.InstanceId))
		{
			return IconType.None;
		}
		if (item.ItemType == kServer.TYPE_FARM_PLOTS)
		{
			if (!IsFarmPlotRegistered(item))
			{
				return IconType.None;
			}
			if (Singleton<cFarming>.Instance.IsFarmPlotEmpty(item))
			{
				return IconType.Plant;
			}
			if (Singleton<cFarming>.Instance.IsFarmPlotGrown(item))
			{
				return IconType.Harvest;
			}
			if (Singleton<cFarming>.Instance.IsFarmPlotWilted(item))
			{
				return IconType.Clear;
			}
		}
		else if (item.Income > 0 && item.MaturityTime > 0 && Singleton<cIncome>.Instance.IsReadyForCollection(item))
		{
			return IconType.Harvest;
		}
		return item == giftHolder ? IconType.Gift : IconType.None;
	}

	private void SetIcon(mIsoObjectExt item, IconType iconType)
	{
		if (item.InstanceId == null)
		{
			return;
		}
		mIsoIcon icon;
		icons.TryGetValue(item.InstanceId, out icon);
		if (icon != null && icon.IconType == iconType)
		{
			return;
		}
		if (icon != null)
		{
			if (icon.IconSprite != null)
			{
				Object.Destroy(icon.IconSprite.gameObject);
			}
			icons.Remove(item.InstanceId);
		}
		if (iconType == IconType.None)
		{
			return;
		}

		icon = new mIsoIcon(item);
		icon.IconType = iconType;
		IsoObject isoObject = item.IsoUserData as IsoObject;
		if (isoObject != null && isoObject.sprite != null)
		{
			IconViewModel iconData = kIsoIcons.IconDictionary[iconType];
			icon.IconSprite = CCSprite.spriteWithCollectionData(kIso.ISO_DESIGN_BTN_COLLECTION_DATA, iconData.imageName, false);
			if (icon.IconSprite != null)
			{
				icon.IconSprite.transform.parent = isoObject.sprite.transform;
				icon.IconSprite.transform.localPosition = new Vector3(iconData.positionX, isoObject.sprite.contentSize.height / iconData.positionY, 0);
			}
		}
		icons[item.InstanceId] = icon;
	}
	#endregion

	#region Taps and selection
	/// <summary>
	/// A tap on the map tile (x, y), handed on by the gesture controller. While an object is being
	/// placed it moves there; a tap on the object under the gift icon opens the gift shop; otherwise
	/// the object on the tile is selected (an income building that is ready is cashed in), and a tap
	/// on free ground drops the selection.
	/// </summary>
	public void TileTapped(int x, int y)
	{
		if (isUIOpen || isoLib == null)
		{
			return;
		}
		IsoView isoView = isoLib.theIsoView;
		if (addingObject != null)
		{
			isoView.moveObject(addingObject.IsoUserData as IsoObject, x, y);
			return;
		}

		IsoObject tapped = isoView.getObjectAt(x, y);
		if (tapped == null)
		{
			ResetModes();
			return;
		}
		mIsoObjectExt item = tapped.userData as mIsoObjectExt;
		mIsoIcon icon;
		if (item.InstanceId != null && icons.TryGetValue(item.InstanceId, out icon) && icon.IconType == IconType.Gift)
		{
			Singleton<cHUD>.Instance.giftClicked();
			return;
		}
		isoView.selectObject(tapped);
		if (Singleton<cData>.Instance.GameData.IsSpyMode)
		{
			Singleton<cIsoUI>.Instance.ScoutInfoTapped(item);
			return;
		}
		if (item.ItemType != kServer.TYPE_FARM_PLOTS && item.Income > 0 && item.MaturityTime > 0
			&& Singleton<cIncome>.Instance.IsReadyForCollection(item) && !Singleton<cIsoUI>.Instance.IsBusy(item.InstanceId))
		{
			Singleton<cIncome>.Instance.CollectIncome(item);
			return;
		}
		Singleton<cIsoUI>.Instance.ObjectTapped(item);
	}

	/// <summary>
	/// Drags the selected object to the tile (x, y); the move is kept for the next flush.
	/// </summary>
	public void MoveSelectedObject(int x, int y)
	{
		if (isoLib == null || isoLib.theIsoView.selectedObject == null || Singleton<cData>.Instance.GameData.IsSpyMode)
		{
			return;
		}
		IsoObject selected = isoLib.theIsoView.selectedObject;
		if (isoLib.theIsoView.moveObject(selected, x, y) && addingObject == null)
		{
			MarkEdited(selected.userData as mIsoObjectExt);
		}
	}

	/// <summary>
	/// Drops the selection and any object being placed, as every HUD button does before it opens
	/// its screen.
	/// </summary>
	public void ResetModes()
	{
		if (addingObject != null)
		{
			CancelObjectAdding();
		}
		if (isoLib != null && isoLib.theIsoView.selectedObject != null)
		{
			Singleton<cIsoUI>.Instance.ObjectUnselected();
			isoLib.theIsoView.unselectObject();
		}
	}

	/// <summary>
	/// Before a farm action starts on a plot its icon and ghost go, as the progress bar takes
	/// their place.
	/// </summary>
	public void PrepareFarmPlotForAction(mIsoObjectExt isoObject)
	{
		SetIcon(isoObject, IconType.None);
		if (isoLib != null && isoLib.getSelectedObject() == isoObject)
		{
			isoLib.theIsoView.RemoveSelectedObjectGhost();
		}
	}

	public void RotateObject()
	{
		if (isoLib == null || isoLib.theIsoView.selectedObject == null)
		{
			return;
		}
		IsoObject selected = isoLib.theIsoView.selectedObject;
		if (isoLib.theIsoView.rotateObject(selected) && addingObject == null)
		{
			MarkEdited(selected.userData as mIsoObjectExt);
		}
	}

	public void UpgradeObject()
	{
		mIsoObjectExt selected = isoLib == null ? null : isoLib.getSelectedObject();
		if (selected != null)
		{
			Singleton<cUpgrade>.Instance.Open(selected);
		}
	}
	#endregion

	#region Placing objects
	/// <summary>
	/// Puts a bought or restored object on the first free place from the middle of the map and
	/// opens the place / rotate / cancel dialog. Taps move it; ConfirmObjectAddingClicked hands it
	/// to onPlaced, CancelObjectAdding takes it off the map again.
	/// </summary>
	public void AddObjectForPlacement(mIsoObjectExt isoObject, System.Action<mIsoObjectExt> onPlaced)
	{
		ResetModes();
		IsoMap isoMap = isoLib.theIsoView.theIsoMap;
		isoObject.RegionID = Singleton<cData>.Instance.GameData.CurrentRegion;

		// Rings of growing size around the middle tile, nearest first.
		int centreX = isoMap.columns / 2;
		int centreY = isoMap.rows / 2;
		IsoObject probe = new IsoObject(isoObject);
		for (int ring = 0; ring < Mathf.Max(isoMap.rows, isoMap.columns); ring++)
		{
			for (int dy = -ring; dy <= ring; dy++)
			{
				for (int dx = -ring; dx <= ring; dx++)
				{
					if (Mathf.Max(Mathf.Abs(dx), Mathf.Abs(dy)) != ring || !isoMap.canPlaceObject(probe, centreX + dx, centreY + dy))
					{
						continue;
					}
					if (AddObjectToWorld(isoObject, centreX + dx, centreY + dy, 0, false))
					{
						addingObject = isoObject;
						objectAddingConfirmed = onPlaced;
						isoLib.theIsoView.selectObject(isoObject.IsoUserData as IsoObject);
						Singleton<cIsoUI>.Instance.PrePurchase(isoObject);
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Takes a stored object out of the inventory and places it; once the player confirms its
	/// place it is restored through cIsoServer.
	/// </summary>
	public void RestoreObject(mIsoObjectExt isoObject)
	{
		AddObjectForPlacement(isoObject, RestorePlacedObject);
	}

	private void RestorePlacedObject(mIsoObjectExt isoObject)
	{
		Singleton<cIsoUI>.Instance.UnstoreStart(isoObject);
		Singleton<cIsoServer>.Instance.RestoreItem(isoObject);
	}

	public void ConfirmObjectAddingClicked()
	{
		if (addingObject == null)
		{
			return;
		}
		mIsoObjectExt placed = addingObject;
		System.Action<mIsoObjectExt> onPlaced = objectAddingConfirmed;
		addingObject = null;
		objectAddingConfirmed = null;
		isoLib.theIsoView.unselectObject();
		Singleton<cHUD>.Instance.EnableHud();
		if (onPlaced != null)
		{
			onPlaced(placed);
		}
	}

	public void CancelObjectAdding()
	{
		if (addingObject == null)
		{
			return;
		}
		mIsoObjectExt cancelled = addingObject;
		addingObject = null;
		objectAddingConfirmed = null;
		RemoveObjectFromWorld(cancelled);
		Singleton<cIsoUI>.Instance.PurchaseCancel();
	}
	#endregion

	#region Sell, store, restore
	/// <summary>
	/// Asks the player to confirm the sale of the selected object; SellObjectConfirmed sells it.
	/// </summary>
	public void SellItem()
	{
		sellingObject = isoLib == null ? null : isoLib.getSelectedObject();
		if (sellingObject == null)
		{
			return;
		}
		Singleton<cSellObjectDlg>.Instance.Show(sellingObject, Singleton<cLocale>.Instance.GetString("KEY_SELL"), string.Empty);
	}

	public void SellObjectConfirmed()
	{
		if (sellingObject == null)
		{
			return;
		}
		mIsoObjectExt item = sellingObject;
		sellingObject = null;
		mTransaction transaction = new mTransaction().Init(item, 1);
		Singleton<cIsoUI>.Instance.SellStart(item);
		Singleton<cIsoServer>.Instance.SellObject(transaction);
	}

	/// <summary>
	/// The server sold count items of the object, whose OwnedCount it has already set. An object
	/// with nothing left leaves the map and the inventory.
	/// </summary>
	public void SellingCompleteOnServer(mIsoObjectExt isoObject, int count)
	{
		bool onMap = objectsArray != null && objectsArray.Contains(isoObject);
		if (onMap)
		{
			Singleton<cIsoUI>.Instance.SellComplete(isoObject);
		}
		Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(isoObject.ItemID, -count);

		if (isoObject.OwnedCount > 0 && GenericHelper.IsStackableobject(isoObject))
		{
			addToCurrentPlayerInventory(isoObject);
			return;
		}
		if (onMap)
		{
			RemoveObjectFromWorld(isoObject);
		}
		if (isoObject.ItemType == kServer.TYPE_FARM_PLOTS)
		{
			UnregisterFarmPlot(isoObject);
		}
		Singleton<cInventory>.Instance.RemoveItemFromInventoryObjectsDict(isoObject);
	}

	public void StoreObject()
	{
		mIsoObjectExt selected = isoLib == null ? null : isoLib.getSelectedObject();
		if (selected == null)
		{
			return;
		}
		Singleton<cIsoUI>.Instance.StoreStart(selected);
		Singleton<cIsoServer>.Instance.StoreObject(selected);
	}

	/// <summary>
	/// The stored object leaves the map for the storage tab of the inventory.
	/// </summary>
	public void storingObjectCompleteOnServer(mIsoObjectExt isoObject)
	{
		Singleton<cIsoUI>.Instance.StoreComplete(isoObject);
		RemoveObjectFromWorld(isoObject);
		isoObject.IsStored = true;
		if (isoObject.ItemType == kServer.TYPE_FARM_PLOTS)
		{
			// Registered again so the plot is known with the stored (invalid) phase.
			UnregisterFarmPlot(isoObject);
			RegisterFarmPlot(isoObject);
		}
		Singleton<cInventory>.Instance.AddItemToInventoryObjectsDict(isoObject);
		addToCurrentPlayerInventory(isoObject);
	}

	/// <summary>
	/// The server restored the placed object, possibly under a new instance id; it now stands on
	/// the map for good. unstackedUniqueId names the vehicle it was taken from, if it was stacked.
	/// </summary>
	public void RestoreObjectCompleteOnServer(mIsoObjectExt isoObject, string unstackedUniqueId)
	{
		Singleton<cIsoUI>.Instance.UnstoreComplete(isoObject);
		isoObject.IsStored = false;

		Dictionary<string, object> inventory = Singleton<cData>.Instance.GameData.CurrentPlayerInventory;
		string storedId = FindStoredInstanceId(isoObject);
		if (isoObject.ItemType == kServer.TYPE_FARM_PLOTS && storedId != null)
		{
			// Known to cFarming under the id it was stored with, with the stored phase.
			mIsoObjectExt storedPlot = new mIsoObjectExt();
			storedPlot.ItemType = isoObject.ItemType;
			storedPlot.InstanceId = storedId;
			UnregisterFarmPlot(storedPlot);
		}
		if (storedId != null && storedId != isoObject.InstanceId)
		{
			inventory.Remove(storedId);
		}
		Singleton<cInventory>.Instance.RemoveItemFromInventoryObjectsDict(isoObject);
		if (isoObject.ItemType == kServer.TYPE_FARM_PLOTS)
		{
			UnregisterFarmPlot(isoObject);
			RegisterFarmPlot(isoObject);
		}
		addToCurrentPlayerInventory(isoObject);
		Tick();
		Singleton<cHUD>.Instance.EnableHud();
	}

	/// <summary>
	/// The instance id the object was stored under in the inventory screen's dictionary.
	/// </summary>
	private string FindStoredInstanceId(mIsoObjectExt isoObject)
	{
		Dictionary<string, object> holder = GenericHelper.GetDictionary(isoObject.ItemID.ToString(), Singleton<cInventory>.Instance.inventoryObjectsDictionary);
		if (holder == null)
		{
			return null;
		}
		foreach (KeyValuePair<string, object> kvp in holder)
		{
			if (kvp.Value == isoObject)
			{
				holder.Remove(kvp.Key);
				return kvp.Key;
			}
		}
		return null;
	}

	/// <summary>
	/// After a layout flush the server reports vehicles it merged: stackDictionary gives the new
	/// owned count of each stack by instance id, unstackedVehicleData the vehicles that went into
	/// a stack and leave the map.
	/// </summary>
	public void VehicleStackingCompleteOnServer(Dictionary<string, object> unstackedVehicleData, Dictionary<string, object> stackDictionary)
	{
		foreach (KeyValuePair<string, object> kvp in stackDictionary)
		{
			mIsoObjectExt stack = FindObject(kvp.Key);
			if (stack == null)
			{
				continue;
			}
			Dictionary<string, object> stackInfo = kvp.Value as Dictionary<string, object>;
			stack.OwnedCount = stackInfo != null ? GenericHelper.GetInt("i67", stackInfo) : GenericHelper.IntValue(kvp.Value);
			addToCurrentPlayerInventory(stack);
		}
		foreach (KeyValuePair<string, object> kvp in unstackedVehicleData)
		{
			mIsoObjectExt vehicle = FindObject(kvp.Key);
			if (vehicle != null)
			{
				RemoveObjectFromWorld(vehicle);
			}
			Singleton<cData>.Instance.GameData.CurrentPlayerInventory.Remove(kvp.Key);
		}
	}
	#endregion

	#region Spying
	/// <summary>
	/// Asks the server for another player's base. The layout edits are flushed first, since the
	/// player's own world is taken down for the visit.
	/// </summary>
	public void GetUserInventory(string userName)
	{
		EditPlistWithObject();
		if (Singleton<cInbox>.Instance.IsOpen)
		{
			spyState = Singleton<cInbox>.Instance.GetType();
		}
		else if (Singleton<cLeaderboard>.Instance.IsOpen)
		{
			spyState = Singleton<cLeaderboard>.Instance.GetType();
		}
		else if (Singleton<cRaids>.Instance.isOpen)
		{
			spyState = Singleton<cRaids>.Instance.GetType();
		}
		else
		{
			spyState = Singleton<cChat>.Instance.GetType();
		}
		Singleton<SNSLoader>.Instance.Show(false);
		Singleton<cIsoServer>.Instance.GetUserInventory(userName);
	}

	/// <summary>
	/// Switches to the spied player's base: their inventory (i62, read as cLoading reads the
	/// player's own), user data (i4) and champions (i2008 by the formation in i2007).
	/// </summary>
	public void GetUserInventoryCompleteOnServer(Dictionary<string, object> responseDict, Dictionary<string, object> responseData)
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;

		Dictionary<string, object> ownInventory = gameData.CurrentPlayerInventory;
		gameData.CurrentPlayerInventory = new Dictionary<string, object>();
		Singleton<cLoading>.Instance.LoadPlayerInventory(responseData);
		spyInventory = gameData.CurrentPlayerInventory;
		gameData.CurrentPlayerInventory = ownInventory;

		gameData.SpyUserData = GenericHelper.GetDictionary("i4", responseDict);
		gameData.EnemyHeroDictionary = new Dictionary<string, mHero>();
		Dictionary<string, object> heroes = GenericHelper.GetDictionary("i2008", responseDict);
		Dictionary<string, object> formation = GenericHelper.GetDictionary("i2007", responseDict);
		if (heroes != null && formation != null)
		{
			foreach (KeyValuePair<string, object> slot in formation)
			{
				Dictionary<string, object> heroDict = GenericHelper.GetDictionary(slot.Value.ToString(), heroes);
				if (heroDict == null)
				{
					continue;
				}
				mHeroBase heroBase = gameData.HeroBaseItems.GetValue(GenericHelper.GetString("i57", heroDict));
				gameData.EnemyHeroDictionary[slot.Key] = new mHero(heroDict, heroBase, slot.Value.ToString());
			}
		}

		ResetModes();
		if (!gameData.IsSpyMode)
		{
			ownRegion = gameData.CurrentRegion;
		}
		gameData.CurrentRegion = 0;
		gameData.IsSpyMode = true;
		Singleton<cGame>.Instance.CreateAndDestroyIsoWorld();
	}

	public void BackToBaseFromSpying()
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		ResetModes();
		gameData.IsSpyMode = false;
		gameData.CurrentRegion = ownRegion;
		gameData.EnemyHeroDictionary.Clear();
		spyInventory = null;
		Singleton<cGame>.Instance.CreateAndDestroyIsoWorld();
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cHUD>.Instance.EnableHud();
	}
	#endregion
}
