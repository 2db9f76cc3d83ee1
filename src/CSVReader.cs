using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Reads the localization table: comma-separated rows, one per key. The first cell is the key;
/// the others are the columns that cLocale indexes through gLocale.LANG_COLUMNS, a text column and
/// its font-size column for each language. Cells may be quoted ("...") to hold commas, line breaks
/// or doubled quotes (""). Blank lines are skipped; a header row is read like any other row.
/// </summary>
public class CSVReader
{
	/// <summary>
	/// The table shipped as the text asset fileName under Resources.
	/// </summary>
	public static Dictionary<string, string[]> GetLanguagesDictionary(string fileName)
	{
		TextAsset textAsset = Resources.Load(fileName) as TextAsset;
		if (textAsset == null)
		{
			Debug.LogError("CSVReader: no text asset " + fileName + " in Resources");
			return new Dictionary<string, string[]>();
		}
		return ReadTable(textAsset.text);
	}

	/// <summary>
	/// The table downloaded as UTF-8 bytes.
	/// </summary>
	public static Dictionary<string, string[]> UpdateLanguagesDictionary(byte[] data)
	{
		return ReadTable(Encoding.UTF8.GetString(data));
	}

	private static Dictionary<string, string[]> ReadTable(string text)
	{
		Dictionary<string, string[]> table = new Dictionary<string, string[]>();

		// A byte order mark at the start would otherwise become part of the first key.
		if (text.Length > 0 && text[0] == '\uFEFF')
		{
			text = text.Substring(1);
		}

		foreach (List<string> row in ReadRows(text))
		{
			if (row.Count == 0 || string.IsNullOrEmpty(row[0]))
			{
				continue;
			}
			string[] columns = new string[row.Count - 1];
			row.CopyTo(1, columns, 0, columns.Length);
			// A key that repeats takes the later row.
			table[row[0]] = columns;
		}
		return table;
	}

	private static List<List<string>> ReadRows(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool inQuotes = false;
		bool rowHasText = false;

		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (inQuotes)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"')
					{
						cell.Append('"');
						i++;
					}
					else
					{
						inQuotes = false;
					}
				}
				else
				{
					cell.Append(c);
				}
			}
			else if (c == '"')
			{
				inQuotes = true;
				rowHasText = true;
			}
			else if (c == ',')
			{
				row.Add(cell.ToString());
				cell.Length = 0;
				rowHasText = true;
			}
			else if (c == '\r' || c == '\n')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
				{
					i++;
				}
				if (rowHasText || cell.Length > 0)
				{
					row.Add(cell.ToString());
					rows.Add(row);
				}
				row = new List<string>();
				cell.Length = 0;
				rowHasText = false;
			}
			else
			{
				cell.Append(c);
				rowHasText = true;
			}
		}

		if (rowHasText || cell.Length > 0)
		{
			row.Add(cell.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
