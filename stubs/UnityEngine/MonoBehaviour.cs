// Stand-in for UnityEngine.MonoBehaviour (Unity can't run here): the script life cycle, Invoke and coroutines,
// driven by the frames of the Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs Unity's script messages, Invoke and coroutines by reflection on frames the Host drives.
	/// CallMessage looks up methods by name, cached per type and name, and starts a coroutine from
	/// any IEnumerator result. Each Coroutine keeps a stack of nested enumerators and steps once as
	/// soon as it starts. It then waits on its yielded value, and Ready says in which phase
	/// ("update", "fixed" or "end") it may go on.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		internal void ResetLife() { awoken = started = onEnableCalled = false; }

		internal void RunAwake()
		{
			if (awoken) return;
			awoken = true;
			CallMessage("Awake");
		}

		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return methodCache[(type, name)] = list.ToArray();
		}

		// Calls a method by name as Unity's messages do; answers whether there was one.
		internal bool CallMessage(string name, object arg = null, bool hasArg = false)
		{
			MethodInfo[] ms = Methods(GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = Array.Find(ms, x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
			object[] args = m.GetParameters().Length == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			object result = Host.Run(this, () => m.Invoke(this, args));
			if (result is IEnumerator e) StartCoroutine(e);
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			return type.IsInstanceOfType(arg) ? arg : System.Convert.ChangeType(arg, type);
		}

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { Host.CancelInvokes(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return StartRoutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo[] ms = Methods(GetType(), methodName);
			MethodInfo m = Array.Find(ms, x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType));
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 0 ? null : new[] { Convert(value, m.GetParameters()[0].ParameterType) };
			return StartRoutine((IEnumerator)m.Invoke(this, args), methodName);
		}

		Coroutine StartRoutine(IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (gameObject == null || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine, methodName);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, c => c.root == routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this, c => true); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal int framesLeft = 2;
		public bool isDone { get; internal set; }
		/// <summary>
		/// Unlike Unity, where progress follows real loading, progress here depends only on
		/// framesLeft: 0 at 2, 0.45 at 1, 0.9 at 0, and 1 once isDone is set.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f * (2 - framesLeft) / 2f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner; root = routine; this.methodName = methodName;
			stack.Push(routine);
		}

		// Which kind of wait this coroutine is in: null (next frame), "end", "fixed", or the time or operation it waits for.
		internal bool Ready(string phase)
		{
			if (done) return false;
			switch (waitingFor)
			{
				case null: return phase == "update";
				case WaitForSeconds _: return phase == "update" && Time.time >= resumeAt;
				case WaitForEndOfFrame _: return phase == "end";
				case WaitForFixedUpdate _: return phase == "fixed";
				case AsyncOperation op: return phase == "update" && op.isDone;
				case Coroutine c: return phase == "update" && c.done;
				default: return phase == "update";
			}
		}

		internal void Step()
		{
			while (!done)
			{
				if (owner.destroyed || owner.gameObject == null || !owner.gameObject.activeInHierarchy) { done = true; return; }
				IEnumerator top = stack.Peek();
				bool more = false;
				if (Host.Run(owner, () => { more = top.MoveNext(); return null; }) == Host.Failed) { done = true; return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				waitingFor = y;
				if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
		}
	}
}
