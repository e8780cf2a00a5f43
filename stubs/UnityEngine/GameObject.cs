// Stand-in for UnityEngine.GameObject (Unity can't run here): the object tree, its components and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool isAsset;
		readonly Transform transformValue;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			// Every object here is given a RectTransform as its transform, unlike Unity, where a
			// new GameObject gets a plain Transform and only UI objects carry a RectTransform.
			transformValue = new RectTransform();
			transformValue.gameObjectRef = this;
			components.Add(transformValue);
			if (addToScene) Host.AddRoot(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public int layer;
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset || !activeSelfValue) return false;
				Transform p = transformValue.parentRef;
				return p == null ? Host.IsInScene(this) : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			if (!value)
			{
				bool was = activeInHierarchy;
				if (was) DisableTree();
				activeSelfValue = false;
			}
			else
			{
				activeSelfValue = true;
				if (activeInHierarchy) ActivateTree();
			}
		}

		internal void ActivateTree()
		{
			if (!activeInHierarchy || Host.Deferring) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					mb.RunAwake();
					if (mb.enabled && !mb.onEnableCalled) { mb.onEnableCalled = true; mb.CallMessage("OnEnable"); }
				}
			foreach (Transform child in transformValue.children.ToArray()) child.gameObject.ActivateTree();
		}

		internal void DisableTree()
		{
			foreach (Transform child in transformValue.children.ToArray())
				if (child.gameObject.activeSelfValue) child.gameObject.DisableTree();
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && mb.onEnableCalled && !mb.destroyed)
				{
					mb.onEnableCalled = false;
					if (mb.enabled) mb.CallMessage("OnDisable");
				}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			if (c is Transform) return transformValue;
			c.gameObjectRef = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !Host.Deferring)
			{
				mb.RunAwake();
				if (mb.enabled && !mb.destroyed && activeInHierarchy) { mb.onEnableCalled = true; mb.CallMessage("OnEnable"); }
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split('/');
				foreach (GameObject root in Host.Roots())
					if (root.name == parts[0] && root.activeInHierarchy)
					{
						Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in Host.AllObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed)
						received |= mb.CallMessage(methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in transformValue.children.ToArray())
				foreach (GameObject g in child.gameObject.SelfAndDescendants()) yield return g;
		}
	}
}
