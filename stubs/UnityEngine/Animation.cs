// Stand-in for UnityEngine's animation types (Unity can't run here): they keep the values they are given and answer with them.
// An Animator plays no clips; its controller's state machine behaviours are attached by the scene builder (below).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public ScriptableObject() { }
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	public struct AnimatorStateInfo
	{
		public float length { get; set; }
		public float normalizedTime { get; set; }
		public float speed { get; set; }
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public readonly List<string> Triggers = new List<string>();
		public float speed { get; set; } = 1f;
		public string LastTrigger => Triggers.Count > 0 ? Triggers[Triggers.Count - 1] : null;
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetTrigger(string name) { Triggers.Add(name); }
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
		public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;

		// The controller's states (its asset can't be had): the scripts pick a state by an int parameter's value, and a
		// new value leaves the state for another (the same value set again stays in it). Each state's clip lasts 1 s.
		readonly Dictionary<int, List<StateMachineBehaviour>> behaviours = new Dictionary<int, List<StateMachineBehaviour>>();
		string stateParameter;
		int state;

		/// <summary>Host: attaches a behaviour to the state that this value of the int parameter picks, as the controller
		/// asset would; its Awake runs now.</summary>
		public void AddBehaviour(string parameter, int value, StateMachineBehaviour behaviour)
		{
			stateParameter = parameter;
			if (!behaviours.TryGetValue(value, out var list)) behaviours[value] = list = new List<StateMachineBehaviour>();
			list.Add(behaviour);
			MethodInfo awake = behaviour.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null) Host.Run(null, () => awake.Invoke(behaviour, null));
		}

		// the animator's update, each frame after the scripts' Update while it is enabled and active
		internal void UpdateStates()
		{
			if (stateParameter == null) return;
			int value = GetInteger(stateParameter);
			var info = new AnimatorStateInfo { length = 1f };
			if (value == state) { InState(b => b.OnStateUpdate(this, info, 0)); return; }
			InState(b => b.OnStateExit(this, info, 0));
			state = value;
			InState(b => b.OnStateEnter(this, info, 0));
		}

		void InState(Action<StateMachineBehaviour> call)
		{
			if (behaviours.TryGetValue(state, out var list))
				foreach (StateMachineBehaviour b in list.ToArray()) Host.Run(null, () => { call(b); return null; });
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AnimationState
	{
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float normalizedTime { get; set; }
		public float length { get; set; } = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		public string Playing { get; private set; }
		public bool isPlaying => Playing != null;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play() { Playing = clip != null ? clip.name : "default"; return true; }
		public bool Play(string animation) { Playing = animation; return true; }
		public void Stop() { Playing = null; }
		public void Stop(string name) { if (Playing == name) Playing = null; }
	}
}
