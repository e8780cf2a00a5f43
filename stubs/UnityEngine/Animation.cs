// Stand-in for UnityEngine's animation types (Unity can't run here): they keep the values they are given and answer with them.
using System;
using System.Collections.Generic;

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
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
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
		public void ResetTrigger(string name) { Triggers.Remove(name); }
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
		public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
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
		public bool IsPlaying(string name) => Playing == name;
	}
}
