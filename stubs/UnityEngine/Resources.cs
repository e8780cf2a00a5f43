// Stand-in for UnityEngine.Resources and TextAsset (Unity can't run here): a TextAsset is read from the files of
// the src/**/Resources folders copied beside the program; art the repository doesn't hold (sprites, textures,
// materials, sounds, prefabs) comes back as a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset() : this("") { }
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public static class Resources
	{
		static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes", ".csv" };
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		/// <summary>Where the copied Resources folders are (beside the program).</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Lets a scene builder give a prefab the content its scripts expect.</summary>
		public static void SetPrefab(string path, GameObject prefab)
		{
			prefabs[path] = Host.Prefab(prefab);
		}

		static TextAsset LoadText(string path)
		{
			foreach (string ext in textExtensions)
			{
				string file = Path.Combine(Root, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}

		// A folder that ships text files holds no art: what isn't there is missing, as in Unity.
		static bool IsTextFolder(string path)
		{
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			return dir != null && Directory.Exists(dir);
		}

		public static Object Load(string path)
		{
			if (prefabs.TryGetValue(path, out Object p)) return p;
			TextAsset text = LoadText(path);
			if (text != null) return text;
			if (IsTextFolder(path)) return null;
			return new Texture2D(2, 2) { name = Path.GetFileName(path) };
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			if (prefabs.TryGetValue(path, out Object p)) return type.IsInstanceOfType(p) ? p : null;
			if (type == typeof(TextAsset) || type == typeof(Object)) return type == typeof(TextAsset) ? LoadText(path) : Load(path);
			Object placeholder;
			if (type == typeof(GameObject)) placeholder = new GameObject(Path.GetFileName(path), false) { isAsset = true };
			else if (type == typeof(Sprite)) placeholder = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
			else if (type == typeof(Texture2D) || type == typeof(Texture)) placeholder = new Texture2D(2, 2);
			else placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = Path.GetFileName(path);
			return placeholder;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}
}
