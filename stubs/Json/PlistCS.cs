// Stands in for PlistCS (PlistCS.Plist.readPlist / writeXml); the reading and writing are handed on
// to the plist-cil package. A plist is given and taken as Dictionary<string, object>,
// List<object>, string, int (long when it doesn't fit), double, bool, DateTime and byte[].
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Claunia.PropertyList;

namespace PlistCS
{
	public static class Plist
	{
		public static object readPlist(string path)
		{
			return ToObject(PropertyListParser.Parse(path));
		}

		public static void writeXml(object value, string path)
		{
			PropertyListParser.SaveAsXml(ToPlist(value), new FileInfo(path));
		}

		private static object ToObject(NSObject plist)
		{
			if (plist is NSDictionary)
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (KeyValuePair<string, NSObject> entry in (NSDictionary)plist)
				{
					dict[entry.Key] = ToObject(entry.Value);
				}
				return dict;
			}
			if (plist is NSArray)
			{
				List<object> list = new List<object>();
				foreach (NSObject item in (NSArray)plist)
				{
					list.Add(ToObject(item));
				}
				return list;
			}
			if (plist is NSSet)
			{
				List<object> list = new List<object>();
				foreach (NSObject item in ((NSSet)plist).AllObjects())
				{
					list.Add(ToObject(item));
				}
				return list;
			}
			if (plist is NSString)
			{
				return ((NSString)plist).Content;
			}
			if (plist is NSNumber)
			{
				NSNumber number = (NSNumber)plist;
				if (number.isBoolean())
				{
					return number.ToBool();
				}
				if (number.isInteger())
				{
					long l = number.ToLong();
					if (l >= int.MinValue && l <= int.MaxValue)
					{
						return (int)l;
					}
					// An integer outside the int range comes back as a long here, where PlistCS,
					// reading an XML plist, throws an overflow error on it.
					return l;
				}
				return number.ToDouble();
			}
			if (plist is NSDate)
			{
				return ((NSDate)plist).Date;
			}
			if (plist is NSData)
			{
				return ((NSData)plist).Bytes;
			}
			throw new NotSupportedException("Plist value of type " + plist.GetType().Name);
		}

		private static NSObject ToPlist(object value)
		{
			if (value is IDictionary)
			{
				NSDictionary dict = new NSDictionary();
				foreach (DictionaryEntry entry in (IDictionary)value)
				{
					// A plist holds no null, so a key without a value is left out.
					if (entry.Value != null)
					{
						dict.Add(Convert.ToString(entry.Key), ToPlist(entry.Value));
					}
				}
				return dict;
			}
			if (value is string)
			{
				return new NSString((string)value);
			}
			if (value is byte[])
			{
				return new NSData((byte[])value);
			}
			if (value is IEnumerable)
			{
				List<NSObject> items = new List<NSObject>();
				foreach (object item in (IEnumerable)value)
				{
					items.Add(ToPlist(item));
				}
				return new NSArray(items.ToArray());
			}
			if (value is bool)
			{
				return new NSNumber((bool)value);
			}
			if (value is int || value is long || value is short || value is sbyte || value is byte || value is ushort || value is uint)
			{
				return new NSNumber(Convert.ToInt64(value));
			}
			if (value is float || value is double || value is decimal)
			{
				return new NSNumber(Convert.ToDouble(value));
			}
			if (value is DateTime)
			{
				return new NSDate((DateTime)value);
			}
			throw new NotSupportedException("No plist form for a value of type " + (value == null ? "null" : value.GetType().Name));
		}
	}
}
