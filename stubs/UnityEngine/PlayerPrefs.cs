// Stand-in for the Unity engine (not Unity's code): PlayerPrefs, kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Small key-value store. Values are read from the file PlayerPrefs.txt in
	/// Application.persistentDataPath on first use, and written back by Save. A file line: "int" or "string", key,
	/// value; tab separated, with backslash escapes.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, object> sValues;

		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues == null)
					Reload();
				return sValues;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		/// <summary>Writes the values to the file.</summary>
		public static void Save()
		{
			if (sValues == null)
				return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in sValues)
			{
				string type = pair.Value is int ? "int" : "string";
				string value = pair.Value is int ? ((int)pair.Value).ToString(CultureInfo.InvariantCulture) : (string)pair.Value;
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, text.ToString());
		}

		/// <summary>Forgets the values in memory and reads them again from the file (EngineHost.SetFolders calls it).</summary>
		internal static void Reload()
		{
			sValues = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				if (parts[0] == "int")
					sValues[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else
					sValues[key] = value;
			}
		}

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, FileName); }
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					char c = s[i];
					result.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
				{
					result.Append(s[i]);
				}
			}
			return result.ToString();
		}
	}
}
