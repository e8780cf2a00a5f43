// Stand-in for the Firebase SDK (the Realtime Database can't be reached here): a small local database that keeps
// its values, by path, in a file under Application.persistentDataPath. Paths it doesn't hold have no value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Firebase
{
	static class FirebaseStandIn { }
}

namespace Firebase.Database
{
	public sealed class FirebaseDatabase
	{
		public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

		public DatabaseReference GetReference(string path) => new DatabaseReference(path.Trim('/'));

		static string FilePath => Path.Combine(UnityEngine.Application.persistentDataPath, "firebase-database.txt");

		internal static Dictionary<string, string> Read()
		{
			var data = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
				}
			return data;
		}

		internal static void Write(Dictionary<string, string> data)
		{
			var lines = new List<string>();
			foreach (var kv in data) lines.Add(kv.Key + "\t" + kv.Value.Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public sealed class DatabaseReference
	{
		readonly string path;
		internal DatabaseReference(string path) { this.path = path; }

		public string Key => path.Contains("/") ? path.Substring(path.LastIndexOf('/') + 1) : path;
		public DatabaseReference Child(string name) => new DatabaseReference(path.Length == 0 ? name.Trim('/') : path + "/" + name.Trim('/'));
		public DatabaseReference Push() => Child(DateTime.UtcNow.Ticks.ToString("x") + Guid.NewGuid().ToString("N").Substring(0, 6));

		public Task<DataSnapshot> GetValueAsync()
		{
			var data = FirebaseDatabase.Read();
			// Only the exact path is looked up, so a parent path here has no children and each
			// value comes back as a string. Real Firebase returns a node's children as a
			// dictionary, and numbers as long or double.
			data.TryGetValue(path, out string value);
			return Task.FromResult(new DataSnapshot(Key, value));
		}

		public Task SetValueAsync(object value)
		{
			var data = FirebaseDatabase.Read();
			if (value == null) data.Remove(path);
			else data[path] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			FirebaseDatabase.Write(data);
			return Task.CompletedTask;
		}
	}

	public sealed class DataSnapshot
	{
		internal DataSnapshot(string key, string value) { Key = key; Value = value; }
		public string Key { get; }
		public object Value { get; }
		public bool Exists => Value != null;
	}
}
