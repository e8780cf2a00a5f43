// The host side of the engine stand-in (Unity can't run here): what the Unity player would do around the game's
// scripts. The start (player/) and the tests use it to register scene builders, step frames, point, tap, drag, type,
// press keys, pause, quit and reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly object Failed = new object();
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly Dictionary<int, (string name, Action build)> builders = new Dictionary<int, (string, Action)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static int deferDepth;
		static (int index, AsyncOperation op)? pendingScene;

		/// <summary>Every message, warning and error the game logged, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>The errors and exceptions the game logged (Unity logs them and goes on).</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Echo the log to the console (the player turns this on).</summary>
		public static bool Echo;
		public static bool QuitRequested { get; private set; }
		public static GameObject Pointed { get; private set; }
		public static float FrameTime = 1f / 30f;

		/// <summary>Starts afresh: destroys every object, forgets builders, time, input and PlayerPrefs in memory,
		/// and points persistentDataPath at the given folder.</summary>
		public static void Reset(string dataPath)
		{
			roots.Clear(); builders.Clear(); clicks.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			deferDepth = 0; pendingScene = null; Log.Clear(); Errors.Clear(); QuitRequested = false; Pointed = null;
			Application.Reset(dataPath);
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
			SceneManagement.SceneManager.Reset();
			AudioListener.volume = 1f;
			AndroidJavaObject.Calls.Clear();
			Triggers2D.Reset();
		}

		public static void RegisterScene(int buildIndex, string name, Action build) { builders[buildIndex] = (name, build); }
		internal static bool HasScene(int index) { return builders.ContainsKey(index); }
		internal static int SceneIndex(string name)
		{
			foreach (var b in builders) if (b.Value.name == name) return b.Key;
			return -1;
		}
		internal static string SceneName(int index) { return builders.TryGetValue(index, out var b) ? b.name : "Scene" + index; }

		/// <summary>Builds scene objects: their Awake and OnEnable run once the builder is done, as after a scene load.</summary>
		public static void Build(Action build)
		{
			deferDepth++;
			try { build(); }
			finally { deferDepth--; }
			if (deferDepth == 0) foreach (GameObject root in roots.ToArray()) root.ActivateTree();
		}
		internal static bool Deferring { get { return deferDepth > 0; } }

		/// <summary>Makes a builder's object a prefab asset: out of the scene, copied as it is by Instantiate.</summary>
		public static GameObject Prefab(GameObject prefab) { prefab.isAsset = true; RemoveRoot(prefab); return prefab; }

		/// <summary>Loads the scene with this build index now, as the first scene of the player.</summary>
		public static void LoadFirstScene(int index) { LoadNow(index); }

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static bool IsInScene(GameObject go) { return roots.Contains(go); }
		internal static IEnumerable<GameObject> Roots() { return roots.ToArray(); }
		internal static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject r in roots.ToArray())
				foreach (GameObject g in r.SelfAndDescendants()) yield return g;
		}

		/// <summary>Finds an object by name or path, active or not (the host sees the whole scene).</summary>
		public static GameObject Find(string name)
		{
			GameObject any = null;
			foreach (GameObject g in AllObjects())
				if (g.name == name || Path(g) == name || Path(g).EndsWith("/" + name))
				{
					if (g.activeInHierarchy) return g;
					any ??= g;
				}
			return any;
		}
		public static string Path(GameObject g)
		{
			return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
		}
		/// <summary>The active objects of the scene, as paths, each that shows text (UI Text, TextMesh, InputField)
		/// followed by its text in double quotes.</summary>
		public static IEnumerable<string> ActiveObjects()
		{
			return AllObjects().Where(g => g.activeInHierarchy).Select(g => Path(g) + Shown(g));
		}
		static string Shown(GameObject g)
		{
			string text = g.GetComponent<UI.Text>()?.text ?? g.GetComponent<TextMesh>()?.text ?? g.GetComponent<UI.InputField>()?.text;
			return text == null ? "" : " \"" + text + "\"";
		}

		internal static object Run(MonoBehaviour owner, Func<object> action)
		{
			try { return action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + owner?.GetType().Name + ")\n" + e.StackTrace);
				return Failed;
			}
		}

		internal static void Write(string kind, object message)
		{
			string line = (kind == "" ? "" : kind + ": ") + message;
			Log.Add(line);
			if (kind == "Error") Errors.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		// ---- frames ----

		/// <summary>Runs n frames of FrameTime seconds each.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames && !QuitRequested; i++) Frame(FrameTime);
		}
		/// <summary>Runs frames until the given game time in seconds has passed (real time while the game is paused).</summary>
		public static void Wait(float seconds)
		{
			float end = Time.time + seconds;
			float realEnd = Time.realtimeSinceStartup + seconds / (Time.timeScale > 0 ? Time.timeScale : 1f);
			while (Time.time < end - 1e-4f && Time.realtimeSinceStartup < realEnd - 1e-4f && !QuitRequested) Frame(FrameTime);
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in AllObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) list.Add(mb);
			return list;
		}

		static void Frame(float dt)
		{
			if (pendingScene is var ps && ps != null && ps.Value.op.isDone == false && --ps.Value.op.framesLeft <= 0)
			{
				pendingScene = null;
				LoadNow(ps.Value.index);
				ps.Value.op.isDone = true;
			}
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (!mb.started && Live(mb)) { mb.started = true; mb.CallMessage("Start"); }
			foreach (MonoBehaviour mb in LiveBehaviours()) if (Live(mb)) mb.CallMessage("FixedUpdate");
			Resume("fixed");
			Triggers2D.Step();
			foreach (MonoBehaviour mb in LiveBehaviours()) if (Live(mb) && mb.started) mb.CallMessage("Update");
			RunInvokes();
			Resume("update");
			foreach (GameObject g in AllObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is Animator a && a.enabled && !a.destroyed) a.UpdateStates();
			foreach (MonoBehaviour mb in LiveBehaviours()) if (Live(mb) && mb.started) mb.CallMessage("LateUpdate");
			Resume("end");
			RunDestroys();
			Input.EndFrame();
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject != null && mb.gameObject.activeInHierarchy; }

		static void Resume(string phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (c.owner.destroyed || c.owner.gameObject == null || !c.owner.gameObject.activeInHierarchy)) c.done = true;
				if (c.Ready(phase)) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)owner && which(c)) c.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add((owner, method, Time.time + Math.Max(0f, delay), repeat));
		}
		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (var inv in invokes.OrderBy(i => i.at).ToArray())
			{
				if (inv.at > Time.time + 1e-5f || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.owner.destroyed) continue;
				if (inv.repeat > 0f) invokes.Add((inv.owner, inv.method, inv.at + inv.repeat, inv.repeat));
				if (!inv.owner.CallMessage(inv.method))
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }
		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray())
				if (d.at <= Time.time + 1e-5f) { destroys.Remove(d); DestroyNow(d.obj); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) go.DisableTree();
				foreach (GameObject g in go.SelfAndDescendants().Reverse().ToArray())
				{
					foreach (Component c in g.components.ToArray())
					{
						if (c is MonoBehaviour mb && mb.awoken) mb.CallMessage("OnDestroy");
						c.destroyed = true;
					}
					g.destroyed = true;
				}
				if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
				roots.Remove(go);
				if (Pointed == go) Pointed = null;
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.onEnableCalled && mb.enabled) mb.CallMessage("OnDisable");
					if (mb.awoken) mb.CallMessage("OnDestroy");
				}
				c.destroyed = true;
				c.gameObject?.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---- scenes ----

		internal static void QueueScene(int index, AsyncOperation op) { pendingScene = (index, op); }

		internal static void LoadNow(int index)
		{
			foreach (GameObject root in roots.ToArray())
				if (!root.keepOnLoad) DestroyNow(root);
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			SceneManagement.SceneManager.SetActive(index, SceneName(index));
			if (builders.TryGetValue(index, out var b)) Build(b.build);
			SceneManagement.SceneManager.RaiseLoaded();
		}

		// ---- input ----

		/// <summary>Says which object is under the pointer: Physics.Raycast hits it while it is active and has a collider.</summary>
		public static void PointAt(GameObject target)
		{
			Pointed = target;
			if (target != null) Input.mousePositionValue = Camera.ScreenOf(target);
		}
		public static void PointAt(Vector3 screenPosition, GameObject target = null)
		{
			Pointed = target;
			Input.mousePositionValue = screenPosition;
		}
		public static void MouseDown() { Input.Press(); }
		public static void MouseUp() { Input.Release(); }
		public static void KeyDown(KeyCode key) { Input.PressKey(key); }
		public static void KeyUp(KeyCode key) { Input.ReleaseKey(key); }

		/// <summary>Wires a UI button as its scene's onClick would: a tap on it calls the action while it is active.</summary>
		public static void OnClick(GameObject button, Action action) { clicks[button] = action; }
		static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

		/// <summary>Clicks a named object: a wired UI button runs its onClick; anything else is pointed at, pressed for
		/// one frame and released on the next (the scripts raycast it).</summary>
		public static void Tap(GameObject target)
		{
			if (clicks.TryGetValue(target, out Action click))
			{
				if (target.activeInHierarchy) Run(null, () => { click(); return null; });
				Step();
				return;
			}
			PointAt(target);
			MouseDown(); Step();
			MouseUp(); Step();
		}
		public static void Tap(string name) { Tap(Need(name)); }
		static GameObject Need(string name) { return Find(name) ?? throw new ArgumentException("no object " + name); }

		/// <summary>Presses on one object, moves the pointer to another (over 6 frames, or the first half of the seconds
		/// given), rubs it for the second half with it under the pointer, and releases over it where the camera that
		/// shows it sees it. Held on one object, the finger rubs it all the time.</summary>
		public static void Drag(GameObject from, GameObject to, float seconds = 0f)
		{
			PointAt(from);
			MouseDown(); Step();
			Vector3 a = Input.mousePositionValue, b = Camera.ScreenOf(to);
			int frames = Math.Max(6, (int)Math.Round(seconds / FrameTime));
			int moving = seconds > 0f && from != to ? frames / 2 : frames;
			for (int i = 1; i <= frames; i++)
			{
				Vector3 rub = (from == to || i > moving) && i < frames ? new Vector3(Mathf.Cos(i), Mathf.Sin(i), 0f) * 3f : Vector3.zero;
				Input.mousePositionValue = Vector3.Lerp(a, b, Math.Min(1f, i / (float)moving)) + rub;
				if (i >= moving) Pointed = to;
				Step();
			}
			MouseUp(); Step();
		}
		public static void Drag(string from, string to, float seconds = 0f) { Drag(Need(from), Need(to), seconds); }

		/// <summary>Types into a named object's InputField, as a user does (the scripts read its text).</summary>
		public static void Type(string name, string text)
		{
			(Need(name).GetComponent<UI.InputField>() ?? throw new ArgumentException("no InputField on " + name)).text = text;
			Step();
		}

		/// <summary>Presses a key for one frame and releases it on the next.</summary>
		public static void Key(KeyCode key)
		{
			KeyDown(key); Step();
			KeyUp(key); Step();
		}

		/// <summary>Calls a method by name on a named object, as the Android side's UnitySendMessage does.</summary>
		public static void Send(string objectName, string method, string argument)
		{
			GameObject g = GameObject.Find(objectName);
			if (g == null) { Debug.LogWarning("UnitySendMessage: no object " + objectName); return; }
			g.SendMessage(method, argument);
		}

		// ---- application ----

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in LiveBehaviours()) mb.CallMessage("OnApplicationPause", paused, true);
		}
		/// <summary>The user leaves the app and comes back: paused for a frame, then resumed.</summary>
		public static void PauseAndResume()
		{
			Pause(true); Step();
			Pause(false); Step();
		}
		/// <summary>Quits as Unity does: OnApplicationQuit, then every live behaviour is disabled (OnDisable).</summary>
		public static void Quit()
		{
			if (QuitRequested) return;
			foreach (MonoBehaviour mb in LiveBehaviours()) mb.CallMessage("OnApplicationQuit");
			foreach (GameObject root in roots.ToArray()) if (root.activeInHierarchy) root.DisableTree();
			PlayerPrefs.Save();
			QuitRequested = true;
		}
	}
}
