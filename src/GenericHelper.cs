using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Helpers shared by the whole game: typed readers of server dictionaries, sorters, time and
/// colour formatting, tab colours, image scaling and a few extension methods.
/// </summary>
public static class GenericHelper
{
	private const string SPECIAL_CHARACTERS = " ~`!@#$%^&*()-+={}[]|\\/:;\"'<>,.?";

	private static readonly Color SELECTED_TAB_TEXT_COLOR = Color.white;
	private static readonly Color UNSELECTED_TAB_TEXT_COLOR = new Color(0.6f, 0.6f, 0.6f);
	private static readonly Color LESS_CURRENCY_TEXT_COLOR = Color.red;

	private const string SELECTED_TAB_SPRITE = "tabSelected";
	private const string UNSELECTED_TAB_SPRITE = "tabUnselected";

	#region Dictionary readers

	/// <summary>
	/// The value stored under key, or default (null for reference types) when the key or the
	/// dictionary itself is missing. Also called as dict.GetValue(key).
	/// </summary>
	public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
	{
		TValue value;
		if (dictionary != null && key != null && dictionary.TryGetValue(key, out value))
		{
			return value;
		}
		return default(TValue);
	}

	public static object GetObject(string key, Dictionary<string, object> dictionary)
	{
		return GetValue(dictionary, key);
	}

	/// <summary>
	/// Returns -1 for a missing key or a null value; numbers and numeric strings are converted.
	/// </summary>
	public static int GetInt(string key, Dictionary<string, object> dictionary)
	{
		object val = GetValue(dictionary, key);
		if (val != null)
			return IntValue(val);
		return -1;
	}

	/// <summary>
	/// Returns -1 for a missing key, like GetInt.
	/// </summary>
	public static float GetFloat(string key, Dictionary<string, object> dictionary)
	{
		object val = GetValue(dictionary, key);
		if (val != null)
			return FloatValue(val);
		return -1f;
	}

	/// <summary>
	/// Returns null for a missing key; any other value is given as text.
	/// </summary>
	public static string GetString(string key, Dictionary<string, object> dictionary)
	{
		object val = GetValue(dictionary, key);
		if (val != null)
			return Convert.ToString(val, CultureInfo.InvariantCulture);
		return null;
	}

	/// <summary>
	/// GetString with the arguments the other way round, as the language lookups call it.
	/// </summary>
	public static string GetStringFromDictionary(Dictionary<string, object> dictionary, string key)
	{
		return GetString(key, dictionary);
	}

	/// <summary>
	/// Returns false for a missing key. Besides true/false and numbers, the server's "5002" (TRUE)
	/// and "5003" (FALSE) codes are read.
	/// </summary>
	public static bool GetBool(string key, Dictionary<string, object> dictionary)
	{
		object val = GetValue(dictionary, key);
		if (val == null)
			return false;

		string text = val as string;
		if (text != null)
		{
			if (text == "5002")
				return true;
			if (text == "5003")
				return false;
		}
		return Convert.ToBoolean(val, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Returns null for a missing key or a value that is not a dictionary.
	/// </summary>
	public static Dictionary<string, object> GetDictionary(string key, Dictionary<string, object> dictionary)
	{
		return GetValue(dictionary, key) as Dictionary<string, object>;
	}

	/// <summary>
	/// Returns null for a missing key or a value that is not a list.
	/// </summary>
	public static List<object> GetList(string key, Dictionary<string, object> dictionary)
	{
		return GetValue(dictionary, key) as List<object>;
	}

	/// <summary>
	/// dict.GetDictionary(key): GetDictionary with the dictionary first.
	/// </summary>
	public static Dictionary<string, object> GetDictionary(this Dictionary<string, object> dictionary, string key)
	{
		return GetDictionary(key, dictionary);
	}

	/// <summary>
	/// dict.GetAsString(key): GetString with the dictionary first; null for a missing key.
	/// </summary>
	public static string GetAsString(this Dictionary<string, object> dictionary, string key)
	{
		return GetString(key, dictionary);
	}

	/// <summary>
	/// Numbers and numeric strings as int; null gives 0.
	/// </summary>
	public static int IntValue(object value)
	{
		return Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Numbers and numeric strings as float; null gives 0.
	/// </summary>
	public static float FloatValue(object value)
	{
		return Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}

	public static string ConvertDictionaryToJSON(Dictionary<string, object> dictionary)
	{
		return fastJSON.JSON.ToJSON(dictionary);
	}

	#endregion

	#region Game data

	/// <summary>
	/// Weapons (6), armour (7), boosts (12) and vehicles (20) are kept as a count per item rather
	/// than as objects placed in the world.
	/// </summary>
	public static bool IsStackableobject(mIsoObjectExt isoObject)
	{
		if (isoObject == null)
			return false;

		int itemType = isoObject.ItemType;
		return (itemType == 6 || itemType == 7 || itemType == 12 || itemType == 20);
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
	/// The player's reputation as a share of the reputation cap, given as a localized grade.
	/// </summary>
	public static string GetUserReputationGrade()
	{
		mPlayer player = Singleton<cData>.Instance.PlayerData;
		float percentage = 0f;
		if (player.ReputationCap > 0)
		{
			percentage = player.Reputation * 100f / player.ReputationCap;
		}
		return percentage.GetReputationGradeForPercentage();
	}

	/// <summary>
	/// Twelve grades from A+ down to D-, each covering an equal band of 0 to 100 percent; for
	/// example 95 gives A+ and 30 gives C-.
	/// </summary>
	public static string GetReputationGradeForPercentage(this float percentage)
	{
		string[] grades = {
			gLocale.KEY_GRADE_A_PLUS, gLocale.KEY_GRADE_A, gLocale.KEY_GRADE_A_MINUS,
			gLocale.KEY_GRADE_B_PLUS, gLocale.KEY_GRADE_B, gLocale.KEY_GRADE_B_MINUS,
			gLocale.KEY_GRADE_C_PLUS, gLocale.KEY_GRADE_C, gLocale.KEY_GRADE_C_MINUS,
			gLocale.KEY_GRADE_D_PLUS, gLocale.KEY_GRADE_D, gLocale.KEY_GRADE_D_MINUS };

		float band = 100f / grades.Length;
		int index = Mathf.FloorToInt((100f - Mathf.Clamp(percentage, 0f, 100f)) / band);
		index = Mathf.Clamp(index, 0, grades.Length - 1);
		return Singleton<cLocale>.Instance.GetString(grades[index]);
	}

	#endregion

	#region Sorting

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

	/// <summary>
	/// Gifts and supplies by quality, best first, then by expiry, soonest first.
	/// </summary>
	public static List<mGiftSupply> SortOnQualityExpiry(Dictionary<string, object> giftSupplies)
	{
		List<mGiftSupply> list = GiftSupplyList(giftSupplies);
		list.Sort((a, b) => {
			int result = ToInt(b.Quality).CompareTo(ToInt(a.Quality));
			if (result == 0)
				result = ToInt(a.Expiry).CompareTo(ToInt(b.Expiry));
			return result;
		});
		return list;
	}

	/// <summary>
	/// VIP gifts by tier, lowest first.
	/// </summary>
	public static List<mGiftSupply> SortOnVipTier(Dictionary<string, object> giftSupplies)
	{
		List<mGiftSupply> list = GiftSupplyList(giftSupplies);
		list.Sort((a, b) => a.VipTier.CompareTo(b.VipTier));
		return list;
	}

	private static List<mGiftSupply> GiftSupplyList(Dictionary<string, object> giftSupplies)
	{
		List<mGiftSupply> list = new List<mGiftSupply>();
		if (giftSupplies != null)
		{
			foreach (KeyValuePair<string, object> kvp in giftSupplies)
			{
				mGiftSupply giftSupply = kvp.Value as mGiftSupply;
				if (giftSupply != null)
					list.Add(giftSupply);
			}
		}
		return list;
	}

	private static int ToInt(string text)
	{
		int value;
		int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		return value;
	}

	/// <summary>
	/// The private messages of the dictionary, latest message id first (cInbox.SortBasedOnJalvonorId).
	/// </summary>
	public static List<mMessage> SortOnMessageId(Dictionary<string, object> messages)
	{
		ArrayList sorted = new ArrayList();
		if (messages != null)
		{
			foreach (KeyValuePair<string, object> kvp in messages)
			{
				if (kvp.Value is mMessage)
					sorted.Add(kvp.Value);
			}
		}
		sorted.Sort(new cInbox.SortBasedOnJalvonorId());

		List<mMessage> list = new List<mMessage>();
		foreach (mMessage message in sorted)
			list.Add(message);
		return list;
	}

	/// <summary>
	/// News, latest timestamp first (cInbox.SortBasedOnTimestamp).
	/// </summary>
	public static List<mNews> SortOnTimestamp(List<mNews> news)
	{
		ArrayList sorted = new ArrayList(news);
		sorted.Sort(new cInbox.SortBasedOnTimestamp());

		List<mNews> list = new List<mNews>();
		foreach (mNews newsItem in sorted)
			list.Add(newsItem);
		return list;
	}

	/// <summary>
	/// Sorts the dynamic rank settings in place, highest war-point requirement ("i494") first, as
	/// the rank lookups that take the first reached requirement expect.
	/// </summary>
	public static void SortDynamicRankListByWarPoints(List<object> ranks)
	{
		ranks.Sort((a, b) => GetInt("i494", b as Dictionary<string, object>).CompareTo(GetInt("i494", a as Dictionary<string, object>)));
	}

	#endregion

	#region Time formatting

	/// <summary>
	/// A countdown as minutes and seconds, e.g. 125 gives "02:05"; hours are added when there
	/// are any, e.g. "1:02:05".
	/// </summary>
	public static string getTimerStringValue(int seconds)
	{
		if (seconds < 0)
			seconds = 0;
		int hours = seconds / 3600;
		int minutes = (seconds % 3600) / 60;
		int secs = seconds % 60;
		if (hours > 0)
			return string.Format("{0}:{1:00}:{2:00}", hours, minutes, secs);
		return string.Format("{0:00}:{1:00}", minutes, secs);
	}

	/// <summary>
	/// A remaining time as hours, minutes and seconds, e.g. 3725 gives "01:02:05".
	/// </summary>
	public static string GetFormatedTime(int seconds)
	{
		if (seconds < 0)
			seconds = 0;
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds % 3600) / 60, seconds % 60);
	}

	/// <summary>
	/// A duration in its largest whole unit, localized, e.g. 7200 gives "2 Hours" and 90 gives
	/// "1 Min".
	/// </summary>
	public static string GetTimeFormat(int seconds)
	{
		if (seconds >= 86400)
			return UnitString(seconds / 86400, gLocale.KEY_DAY, gLocale.KEY_DAYS);
		if (seconds >= 3600)
			return UnitString(seconds / 3600, gLocale.KEY_HOUR, gLocale.KEY_HOURS);
		if (seconds >= 60)
			return UnitString(seconds / 60, gLocale.KEY_MIN, gLocale.KEY_MINS);
		return UnitString(Math.Max(seconds, 0), gLocale.KEY_SECOND, gLocale.KEY_SECONDS);
	}

	/// <summary>
	/// With sinceTimestamp the value is a server timestamp and the text tells the time passed
	/// since it on the game clock; otherwise the value is itself the duration.
	/// </summary>
	public static string GetTimeString(int time, bool sinceTimestamp)
	{
		int seconds = time;
		if (sinceTimestamp)
			seconds = Singleton<cData>.Instance.GameData.GameTimer - time;
		return GetTimeFormat(seconds);
	}

	/// <summary>
	/// Seconds as whole minutes with the localized minute word, e.g. 300 gives "5 Minute".
	/// </summary>
	public static string ConvertAndLocalizedSecondsToMinute(int seconds)
	{
		return (seconds / 60) + " " + Singleton<cLocale>.Instance.GetString(gLocale.KEY_MINUTE);
	}

	private static string UnitString(int count, string singularKey, string pluralKey)
	{
		return count + " " + Singleton<cLocale>.Instance.GetString(count == 1 ? singularKey : pluralKey);
	}

	#endregion

	#region Text

	/// <summary>
	/// Confirmation text for ignoring a player in chat for GameData.ChatIgnoreTime minutes, given
	/// in hours when that is a whole number of hours.
	/// </summary>
	public static string FormatIgnoreConfirmationString(string username)
	{
		int ignoreMinutes = Singleton<cData>.Instance.GameData.ChatIgnoreTime;
		Dictionary<string, string> format = new Dictionary<string, string>();
		format.Add("FMT_NAME", username);
		if (ignoreMinutes >= 60 && ignoreMinutes % 60 == 0)
		{
			format.Add("FMT_HOURS", (ignoreMinutes / 60).ToString());
			return Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_IGNORE_COMFIRM_HOURS, format);
		}
		format.Add("FMT_MINUTES", ignoreMinutes.ToString());
		return Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_IGNORE_COMFIRM_MINUTES, format);
	}

	public static string FormatReportConfirmationString(string username)
	{
		Dictionary<string, string> format = new Dictionary<string, string>();
		format.Add("FMT_NAME", username);
		return Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_CONFIRM_REPORT, format);
	}

	/// <summary>
	/// Characters that a player name may not hold: names travel unescaped in request paths.
	/// </summary>
	public static string GetSpecialCharacters()
	{
		return SPECIAL_CHARACTERS;
	}

	public static bool IsEmailAddressValid(string email)
	{
		if (string.IsNullOrEmpty(email))
			return false;
		return Regex.IsMatch(email, @"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}$");
	}

	/// <summary>
	/// The colour as RRGGBB, as NGUI's [RRGGBB] colour tags take it.
	/// </summary>
	public static string ColorToHex(Color32 color)
	{
		return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
	}

	public static string ColorToHex(Color color)
	{
		return ColorToHex(new Color32(ColorByte(color.r), ColorByte(color.g), ColorByte(color.b), ColorByte(color.a)));
	}

	private static byte ColorByte(float value)
	{
		return (byte)Mathf.RoundToInt(Mathf.Clamp01(value) * 255f);
	}

	#endregion

	#region UI

	public static void SetSelectedTabTextColor(UILabel label)
	{
		label.color = SELECTED_TAB_TEXT_COLOR;
	}

	public static void SetUnselectedTabTextColor(UILabel label)
	{
		label.color = UNSELECTED_TAB_TEXT_COLOR;
	}

	/// <summary>
	/// Marks a price the player cannot pay; callers set the colour back themselves.
	/// </summary>
	public static void SetLessCurrencyTextColor(UILabel label)
	{
		label.color = LESS_CURRENCY_TEXT_COLOR;
	}

	public static void SelectTab(UIButton tab, UILabel label)
	{
		tab.normalSprite = SELECTED_TAB_SPRITE;
		SetSelectedTabTextColor(label);
	}

	public static void UnSelectTab(UIButton tab, UILabel label)
	{
		tab.normalSprite = UNSELECTED_TAB_SPRITE;
		SetUnselectedTabTextColor(label);
	}

	/// <summary>
	/// The factor that fits a width x height image into a boxWidth x boxHeight box keeping its
	/// proportions. Without canScaleUp an image that already fits keeps its size (factor 1).
	/// </summary>
	public static float GetImageScale(float boxWidth, float boxHeight, float width, float height, bool canScaleUp = false)
	{
		if (width <= 0f || height <= 0f)
			return 1f;

		float scale = Mathf.Min(boxWidth / width, boxHeight / height);
		if (!canScaleUp && scale > 1f)
			scale = 1f;
		return scale;
	}

	/// <summary>
	/// Draws the texture through the mask with the masking shader; offset moves the picture
	/// inside the mask, in pixels of the picture.
	/// </summary>
	public static void MaskTexture(UITexture texture, UITexture mask, Vector2 offset, Shader shader)
	{
		Texture picture = texture.mainTexture;
		Material material = new Material(shader);
		material.mainTexture = picture;
		material.SetTexture("_Mask", mask.mainTexture);
		if (picture != null && picture.width > 0 && picture.height > 0)
		{
			material.SetTextureOffset("_MainTex", new Vector2(offset.x / picture.width, offset.y / picture.height));
		}
		texture.material = material;
	}

	public static void SetLocalPositionX(this Transform transform, float x)
	{
		Vector3 position = transform.localPosition;
		position.x = x;
		transform.localPosition = position;
	}

	public static void SetLocalPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}

	/// <summary>
	/// Takes the object out of its parent at once (callers count the children right after) and
	/// destroys it.
	/// </summary>
	public static void Recycle(this GameObject gameObject)
	{
		gameObject.transform.parent = null;
		gameObject.SetActive(false);
		UnityEngine.Object.Destroy(gameObject);
	}

	#endregion

	#region System

	public static string DirectoryPath(string directory, string fileName)
	{
		return Path.Combine(directory, fileName);
	}

	/// <summary>
	/// Releases assets no longer referenced after a large view closes.
	/// </summary>
	public static void FreeMemory()
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	#endregion
}
