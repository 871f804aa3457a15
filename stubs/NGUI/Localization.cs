// Stand-in for NGUI's Localization: a table of texts read from a CSV whose first row is KEY,<language>,...; Get reads the column of the selected language.
using System;
using System.Collections.Generic;
using System.Text;

public static class Localization
{
	// Every row of the CSV by its first field (the KEY row included), holding the fields after it.
	static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();
	static string[] mLanguages = new string[0];
	static string mLanguage;
	static int mLanguageIndex = -1;

	public static Dictionary<string, string[]> dictionary
	{
		get { return mDictionary; }
	}

	public static string[] knownLanguages
	{
		get { return mLanguages; }
	}

	public static string language
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			mLanguageIndex = Array.IndexOf(mLanguages, value);
		}
	}

	// Without merge the table is replaced. The language stays selected if the CSV has it, else the first one is.
	public static bool LoadCSV(byte[] bytes, bool merge)
	{
		List<string[]> rows = ReadCSV(bytes);
		if (rows.Count == 0 || rows[0].Length < 2) return false;
		if (!merge) mDictionary.Clear();
		foreach (string[] row in rows)
		{
			if (row[0].Length == 0) continue;
			string[] values = new string[row.Length - 1];
			Array.Copy(row, 1, values, 0, values.Length);
			mDictionary[row[0]] = values;
		}
		mLanguages = mDictionary[rows[0][0]];
		language = Array.IndexOf(mLanguages, mLanguage) < 0 ? mLanguages[0] : mLanguage;
		return true;
	}

	// An unknown key gives the key itself; an empty text falls back to the first language's.
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key)) return null;
		string[] values;
		if (!mDictionary.TryGetValue(key, out values) || values.Length == 0) return key;
		if (mLanguageIndex >= 0 && mLanguageIndex < values.Length && values[mLanguageIndex].Length > 0) return values[mLanguageIndex];
		return values[0];
	}

	public static bool Exists(string key)
	{
		return mDictionary.ContainsKey(key);
	}

	// Fields may be quoted ("" is a quote inside them), so they can hold commas and line breaks; a written \n is a line break.
	static List<string[]> ReadCSV(byte[] bytes)
	{
		string text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
		List<string[]> rows = new List<string[]>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\r') continue;
			if (quoted)
			{
				if (c != '"') field.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') row.Add(TakeField(field));
			else if (c == '\n')
			{
				row.Add(TakeField(field));
				rows.Add(row.ToArray());
				row.Clear();
			}
			else field.Append(c);
		}
		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(TakeField(field));
			rows.Add(row.ToArray());
		}
		return rows;
	}

	static string TakeField(StringBuilder field)
	{
		string s = field.ToString().Replace("\\n", "\n");
		field.Length = 0;
		return s;
	}
}
