using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Helpers shared by the whole game. This part: the typed readers of server dictionaries, plain
/// formatting, image scaling and a few extension methods. GenericHelper.UI.cs, .Mask.cs, .Locale.cs,
/// .Items.cs, .Inbox.cs and .Gifts.cs hold the helpers tied to widgets, texts and game models.
/// </summary>
public static partial class GenericHelper
{
	private const string SPECIAL_CHARACTERS = " ~`!@#$%^&*()-+={}[]|\\/:;\"'<>,.?";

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
	/// Numbers and numeric strings as int; null and other strings (the catalog's named lists) give 0.
	/// </summary>
	public static int IntValue(object value)
	{
		int number;
		if (value is string) return int.TryParse((string)value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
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

	/// <summary>
	/// Sorts the dynamic rank settings in place, highest war-point requirement ("i494") first, as
	/// the rank lookups that take the first reached requirement expect.
	/// </summary>
	public static void SortDynamicRankListByWarPoints(List<object> ranks)
	{
		ranks.Sort((a, b) => GetInt("i494", b as Dictionary<string, object>).CompareTo(GetInt("i494", a as Dictionary<string, object>)));
	}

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
}
