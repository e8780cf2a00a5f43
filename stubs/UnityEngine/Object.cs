// Stand-in for UnityEngine.Object (Unity can't run here): names, copies and destruction of engine objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName = "";

		public string name
		{
			get { return this is Component c && c.gameObject is GameObject g && !ReferenceEquals(g, this) ? g.name : ownName; }
			set { if (this is Component c && c.gameObject is GameObject g && !ReferenceEquals(g, this)) g.name = value; else ownName = value ?? ""; }
		}

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			Host.DestroyNow(obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			// A child marks its whole root as kept, while Unity keeps only root objects and warns
			// when given a child.
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Host.AllObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && !c.destroyed) return t;
			return null;
		}

		public static Object Instantiate(Object original) { return Copy(original, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Copy(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Copy(original, parent); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Copy(original, null);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		static Object Copy(Object original, Transform parent)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component comp) Remap(comp, map);
			if (parent != null) copy.transform.SetParent(parent, false);
			else Host.AddRoot(copy);
			copy.ActivateTree();
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name, false);
			go.activeSelfValue = source.activeSelf;
			go.layer = source.layer;
			map[source] = go;
			Transform t = go.transform;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			t.sizeDeltaValue = source.transform.sizeDeltaValue;
			map[source.transform] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, unlike
				// Unity's Instantiate, which copies only serialized fields.
				var clone = (Component)c.MemberwiseClone();
				clone.gameObjectRef = go;
				if (clone is MonoBehaviour mb) mb.ResetLife();
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.parentRef = t;
				t.children.Add(cc.transform);
			}
			return go;
		}

		static void Remap(Component comp, Dictionary<object, object> map)
		{
			for (Type type = comp.GetType(); type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
			{
				if (type.Assembly == typeof(Object).Assembly && type != comp.GetType()) continue;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(comp);
					if (v == null) continue;
					if (v is Object && map.TryGetValue(v, out object nv)) f.SetValue(comp, nv);
					else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						var copyArr = (Array)arr.Clone();
						for (int i = 0; i < copyArr.Length; i++)
							if (copyArr.GetValue(i) is object e && map.TryGetValue(e, out object ne)) copyArr.SetValue(ne, i);
						f.SetValue(comp, copyArr);
					}
				}
			}
		}
	}
}
