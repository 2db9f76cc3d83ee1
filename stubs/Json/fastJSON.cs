// Stands in for fastJSON (fastJSON.JSON.Parse / ToJSON); the reading and writing are handed on to
// System.Text.Json. Parse gives Dictionary<string, object>, List<object>, long, double, string, bool
// or null, and stops after the first complete value, so a text after it (the server's
// "signature=..." suffix) is not read. Text that is not JSON throws from JsonParser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace fastJSON
{
	public static class JSON
	{
		public static object Parse(string json)
		{
			return new JsonParser(json).Decode();
		}

		public static string ToJSON(object obj)
		{
			return new JsonSerializer().ConvertToJSON(obj);
		}
	}

	internal class JsonParser
	{
		private readonly byte[] utf8;

		public JsonParser(string json)
		{
			if (json == null)
			{
				throw new ArgumentNullException("json");
			}
			utf8 = Encoding.UTF8.GetBytes(json);
		}

		public object Decode()
		{
			Utf8JsonReader reader = new Utf8JsonReader(utf8, new JsonReaderOptions { AllowMultipleValues = true });
			Next(ref reader);
			return ParseValue(ref reader);
		}

		private static void Next(ref Utf8JsonReader reader)
		{
			if (!reader.Read())
			{
				throw new JsonException("The JSON text ends before its value is complete");
			}
		}

		private object ParseValue(ref Utf8JsonReader reader)
		{
			switch (reader.TokenType)
			{
				case JsonTokenType.StartObject:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					for (Next(ref reader); reader.TokenType != JsonTokenType.EndObject; Next(ref reader))
					{
						string key = reader.GetString();
						Next(ref reader);
						dict[key] = ParseValue(ref reader);
					}
					return dict;
				case JsonTokenType.StartArray:
					List<object> list = new List<object>();
					for (Next(ref reader); reader.TokenType != JsonTokenType.EndArray; Next(ref reader))
					{
						list.Add(ParseValue(ref reader));
					}
					return list;
				case JsonTokenType.String:
					return reader.GetString();
				case JsonTokenType.Number:
					long l;
					if (reader.TryGetInt64(out l))
					{
						return l;
					}
					return reader.GetDouble();
				case JsonTokenType.True:
					return true;
				case JsonTokenType.False:
					return false;
				case JsonTokenType.Null:
					return null;
				default:
					throw new JsonException("Unexpected JSON token " + reader.TokenType);
			}
		}
	}

	internal class JsonSerializer
	{
		private const int MaxDepth = 20;

		public string ConvertToJSON(object obj)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				{
					WriteValue(writer, obj, 0);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		private void WriteValue(Utf8JsonWriter writer, object obj, int depth)
		{
			if (obj == null)
			{
				writer.WriteNullValue();
			}
			else if (obj is string || obj is char || obj is Enum || obj is Guid)
			{
				writer.WriteStringValue(obj.ToString());
			}
			else if (obj is bool)
			{
				writer.WriteBooleanValue((bool)obj);
			}
			else if (obj is int || obj is long || obj is short || obj is sbyte || obj is byte || obj is ushort || obj is uint)
			{
				writer.WriteNumberValue(Convert.ToInt64(obj, CultureInfo.InvariantCulture));
			}
			else if (obj is ulong)
			{
				writer.WriteNumberValue((ulong)obj);
			}
			else if (obj is float)
			{
				writer.WriteNumberValue((float)obj);
			}
			else if (obj is double)
			{
				writer.WriteNumberValue((double)obj);
			}
			else if (obj is decimal)
			{
				writer.WriteNumberValue((decimal)obj);
			}
			else if (obj is DateTime)
			{
				// The time is written as it stands, with no zone mark, whereas fastJSON by default
				// turns it to UTC and appends Z.
				writer.WriteStringValue(((DateTime)obj).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
			}
			else if (depth >= MaxDepth)
			{
				throw new InvalidOperationException("The object nests deeper than " + MaxDepth + " levels");
			}
			else if (obj is IDictionary)
			{
				writer.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)obj)
				{
					writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
					WriteValue(writer, entry.Value, depth + 1);
				}
				writer.WriteEndObject();
			}
			else if (obj is IEnumerable)
			{
				// A byte[] reaches this branch and is written as an array of numbers, whereas
				// fastJSON writes it as a Base64 string.
				writer.WriteStartArray();
				foreach (object item in (IEnumerable)obj)
				{
					WriteValue(writer, item, depth + 1);
				}
				writer.WriteEndArray();
			}
			else
			{
				// Any other object is written as its public fields and readable properties.
				writer.WriteStartObject();
				// No $type entry naming the class is written, though fastJSON adds one by default.
				Type type = obj.GetType();
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					writer.WritePropertyName(field.Name);
					WriteValue(writer, field.GetValue(obj), depth + 1);
				}
				foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (property.CanRead && property.GetIndexParameters().Length == 0)
					{
						writer.WritePropertyName(property.Name);
						WriteValue(writer, property.GetValue(obj, null), depth + 1);
					}
				}
				writer.WriteEndObject();
			}
		}
	}
}
