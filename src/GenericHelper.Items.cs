using System.Collections.Generic;

/// <summary>
/// GenericHelper: catalog items and skills.
/// </summary>
public static partial class GenericHelper
{
	/// <summary>
	/// Weapons (6), armour (7), boosts (12) and vehicles (20) are kept as a count per item rather
	/// than as objects placed in the world.
	/// </summary>
	public static bool IsStackableobject(mIsoObjectExt isoObject)
	{
		if (isoObject == null)
			return false;

		int itemType = isoObject.ItemType;
		return (itemType == kServer.TYPE_WEAPONS || itemType == kServer.TYPE_ARMOR || itemType == kServer.TYPE_BOOSTS || itemType == kServer.TYPE_VEHICLE);
	}

	/// <summary>
	/// The skill type of the catalog skill with this id, or -1 when the catalog has no such skill.
	/// </summary>
	public static int GetSkillType(int skillId)
	{
		mHeroSkill skill = GetValue(Singleton<cData>.Instance.GameData.SkillsDictionary, skillId.ToString());
		if (skill != null)
			return skill.SkillType;
		return -1;
	}

	/// <summary>
	/// The catalog items of the dictionary, by unlock level, then gems, then coins, lowest first.
	/// </summary>
	public static List<mIsoObjectExt> SortOnLevelsDiamondsCoins(Dictionary<string, object> items)
	{
		List<mIsoObjectExt> list = IsoObjectList(items);
		list.Sort((a, b) => {
			int result = a.UnlockLevel.CompareTo(b.UnlockLevel);
			if (result == 0)
				result = a.Diamonds.CompareTo(b.Diamonds);
			if (result == 0)
				result = a.Coins.CompareTo(b.Coins);
			return result;
		});
		return list;
	}

	/// <summary>
	/// By unlock level, then coins, then gems, lowest first.
	/// </summary>
	public static List<mIsoObjectExt> SortOnLevelsCoinsDiamonds(Dictionary<string, object> items)
	{
		List<mIsoObjectExt> list = IsoObjectList(items);
		list.Sort((a, b) => {
			int result = a.UnlockLevel.CompareTo(b.UnlockLevel);
			if (result == 0)
				result = a.Coins.CompareTo(b.Coins);
			if (result == 0)
				result = a.Diamonds.CompareTo(b.Diamonds);
			return result;
		});
		return list;
	}

	/// <summary>
	/// By unlock level, then coins, lowest first.
	/// </summary>
	public static List<mIsoObjectExt> SortOnLevelsCoins(Dictionary<string, object> items)
	{
		List<mIsoObjectExt> list = IsoObjectList(items);
		list.Sort((a, b) => {
			int result = a.UnlockLevel.CompareTo(b.UnlockLevel);
			if (result == 0)
				result = a.Coins.CompareTo(b.Coins);
			return result;
		});
		return list;
	}

	private static List<mIsoObjectExt> IsoObjectList(Dictionary<string, object> items)
	{
		List<mIsoObjectExt> list = new List<mIsoObjectExt>();
		if (items != null)
		{
			foreach (KeyValuePair<string, object> kvp in items)
			{
				mIsoObjectExt item = kvp.Value as mIsoObjectExt;
				if (item != null)
					list.Add(item);
			}
		}
		return list;
	}
}
