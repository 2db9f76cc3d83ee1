// Stands in for the Crittercism crash-reporting plugins (CrittercismAndroid, CrittercismIOS).
// They keep what they are given and send nothing.
using System;
using System.Collections.Generic;

public static class CrittercismAndroid
{
	public static string username;
	public static readonly Dictionary<string, string> metadata = new Dictionary<string, string>();
	public static readonly List<Exception> handledExceptions = new List<Exception>();

	public static void SetUsername(string name)
	{
		username = name;
	}

	public static void SetMetadata(string[] keys, string[] values)
	{
		for (int i = 0; i < keys.Length && i < values.Length; i++)
		{
			metadata[keys[i]] = values[i];
		}
	}

	public static void LogHandledException(Exception e)
	{
		handledExceptions.Add(e);
	}
}

public static class CrittercismIOS
{
	public static string username;
	public static readonly Dictionary<string, string> metadata = new Dictionary<string, string>();
	public static readonly List<Exception> handledExceptions = new List<Exception>();

	public static void SetUsername(string name)
	{
		username = name;
	}

	public static void SetValue(string value, string key)
	{
		metadata[key] = value;
	}

	public static void LogHandledException(Exception e)
	{
		handledExceptions.Add(e);
	}
}
