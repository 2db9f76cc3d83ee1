// Stands in for PreviewLabs.PlayerPrefs (a file-backed replacement of the engine's PlayerPrefs):
// GetBool / SetBool, GetInt / SetInt, GetString / SetString and Flush. Values are kept in memory and
// written by Flush to a file under PlayerPrefs.directory, which is Application.persistentDataPath
// unless set. As with the engine's PlayerPrefs, a key that holds a value of another type reads as
// the default.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public const string FileName = "PreviewLabsPlayerPrefs.json";

		private static string directoryOverride;
		private static string loadedPath;
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static string directory
		{
			get { return directoryOverride ?? UnityEngine.Application.persistentDataPath; }
			set { directoryOverride = value; }
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is bool ? (bool)value : defaultValue;
		}

		public static void SetBool(string key, bool value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Flush()
		{
			Dictionary<string, object> current = Values;
			Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
			File.WriteAllText(loadedPath, JsonSerializer.Serialize(current));
		}

		private static string FilePath
		{
			get { return Path.Combine(directory, FileName); }
		}

		// The values of the current directory's file, read on first use after the directory changes.
		private static Dictionary<string, object> Values
		{
			get
			{
				string path = FilePath;
				if (path != loadedPath)
				{
					values = Load(path);
					loadedPath = path;
				}
				return values;
			}
		}

		private static Dictionary<string, object> Load(string path)
		{
			Dictionary<string, object> loaded = new Dictionary<string, object>();
			if (!File.Exists(path))
			{
				return loaded;
			}

			using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path)))
			{
				foreach (JsonProperty property in document.RootElement.EnumerateObject())
				{
					switch (property.Value.ValueKind)
					{
						case JsonValueKind.True:
						case JsonValueKind.False:
							loaded[property.Name] = property.Value.GetBoolean();
							break;
						case JsonValueKind.Number:
							loaded[property.Name] = property.Value.GetInt32();
							break;
						case JsonValueKind.String:
							loaded[property.Name] = property.Value.GetString();
							break;
					}
				}
			}
			return loaded;
		}
	}
}
