/*
 * Gives each test a fresh game. The constructor makes a unique temporary data folder, resets the
 * game's writable static fields, resets the host on that folder, registers the scenes and clears
 * the saved-key list. Dispose deletes the folder, and the helpers load scenes, find components and
 * check the host's logged errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine, its own persistentDataPath, the player's scene builders, and the game's
// statics as they were before any test ran.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Stays null until the first test builds a GameTest; it is filled once per process.
	/// </summary>
	static List<(FieldInfo field, object value)> statics;
	protected readonly string dataPath;

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataPath);
		RestoreStatics();
		Host.Reset(dataPath);
		Scenes.RegisterAll();
		global::PlayerPrefs.listaItemaPrefs.Clear();
	}

	public void Dispose()
	{
		// An IOException during cleanup is ignored.
		try { Directory.Delete(dataPath, true); } catch (IOException) { }
	}

	static void RestoreStatics()
	{
		Assembly game = typeof(global::PlayerPrefs).Assembly;
		// The first call only records the values, and every later call writes copies of them back.
		if (statics == null)
		{
			statics = new List<(FieldInfo, object)>();
			foreach (Type t in game.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				// Constants and readonly fields are skipped because SetValue cannot restore them.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) statics.Add((f, Copy(f.GetValue(null))));
			}
			return;
		}
		foreach (var (f, v) in statics) f.SetValue(null, Copy(v));
	}

	static object Copy(object v)
	{
		// Arrays and generic lists are copied, so a test that changes their items leaves the
		// snapshot intact. Every other object is shared.
		if (v is Array a) return a.Clone();
		if (v is IList list && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), list);
		return v;
	}

	/// <summary>Loads a scene through the player's builder and runs its first frames.</summary>
	protected static void Load(int scene, int frames = 3)
	{
		Host.LoadFirstScene(scene);
		Host.Step(frames);
	}

	protected static T Find<T>(string name) where T : Component
	{
		GameObject g = Host.Find(name);
		Assert.True(g != null, "no object " + name);
		return g.GetComponent<T>();
	}

	protected static void AssertNoErrors()
	{
		Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
	}
}
