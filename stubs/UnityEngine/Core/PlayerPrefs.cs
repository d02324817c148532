// Stand-in for Unity's PlayerPrefs: typed settings kept in PlayerPrefs.txt under persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static partial class PlayerPrefs
	{
		/// <summary>int, float or string per key; null until first read from the file.</summary>
		private static Dictionary<string, object> values;

		private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							Read(line);
						}
					}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) => Values[key] = value;

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;

		public static void SetFloat(string key, float value) => Values[key] = value;

		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;

		public static void SetString(string key, string value) => Values[key] = value;

		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static void DeleteKey(string key) => Values.Remove(key);

		public static void DeleteAll() => Values.Clear();

		/// <summary>Writes every setting to the file.</summary>
		public static void Save()
		{
			// Only this method writes the file; Unity also writes PlayerPrefs when the application
			// quits, which this stub never does.
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> entry in Values)
			{
				string type = entry.Value is int ? "i" : entry.Value is float ? "f" : "s";
				string value = entry.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : entry.Value.ToString();
				text.Append(type).Append('\t').Append(Escape(entry.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, text.ToString());
		}

		/// <summary>Tests: the next read comes from the file again.</summary>
		internal static void ForgetCache()
		{
			values = null;
		}

		private static void Read(string line)
		{
			string[] parts = line.Split('\t');
			if (parts.Length != 3)
			{
				return;
			}
			string key = Unescape(parts[1]);
			string value = Unescape(parts[2]);
			switch (parts[0])
			{
				case "i":
					values[key] = int.Parse(value, CultureInfo.InvariantCulture);
					break;
				case "f":
					values[key] = float.Parse(value, CultureInfo.InvariantCulture);
					break;
				default:
					values[key] = value;
					break;
			}
		}

		private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");

		private static string Unescape(string s)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					result.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]);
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
