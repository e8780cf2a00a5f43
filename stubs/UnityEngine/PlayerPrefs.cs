// Stand-in for UnityEngine.PlayerPrefs (Unity can't run here): typed values kept in memory and written to
// playerprefs.txt under Application.persistentDataPath on Save and on quit, read back at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Keeps all values in one dictionary that is filled lazily from a tab-separated file on first
	/// access and written back whole by Save. Keys and string values are stored as Base64, so tabs
	/// or newlines in them can't break a line. Reload drops the dictionary so that the next access
	/// reads the file again.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Encoding.UTF8.GetString(Convert.FromBase64String(p[1]));
						if (p[0] == "i") values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[0] == "f") values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else values[key] = Encoding.UTF8.GetString(Convert.FromBase64String(p[2]));
					}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		/// <summary>Every key and value, for the host to print.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return new Dictionary<string, object>(Values); }

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Values)
			{
				string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(kv.Key));
				if (kv.Value is int i) sb.Append("i\t").Append(key).Append('\t').Append(i.ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float f) sb.Append("f\t").Append(key).Append('\t').Append(f.ToString("R", CultureInfo.InvariantCulture));
				else sb.Append("s\t").Append(key).Append('\t').Append(Convert.ToBase64String(Encoding.UTF8.GetBytes((string)kv.Value)));
				sb.Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}
}
