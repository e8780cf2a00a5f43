// Stand-in for UnityEngine.Transform and RectTransform (Unity can't run here): parents, children and placement.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPositionValue = Vector3.zero;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;
		internal Vector2 sizeDeltaValue;

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get
			{
				if (parentRef == null) return localScaleValue;
				Vector3 p = parentRef.lossyScale;
				return new Vector3(p.x * localScaleValue.x, p.y * localScaleValue.y, p.z * localScaleValue.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentRef == null ? localRotationValue : parentRef.rotation * localRotationValue; }
			set { localRotationValue = parentRef == null ? value : Inverse(parentRef.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get
			{
				if (parentRef == null) return localPositionValue;
				Vector3 s = parentRef.lossyScale;
				Vector3 l = localPositionValue;
				return parentRef.position + parentRef.rotation * new Vector3(l.x * s.x, l.y * s.y, l.z * s.z);
			}
			set
			{
				if (parentRef == null) { localPositionValue = value; return; }
				Vector3 s = parentRef.lossyScale;
				Vector3 l = Inverse(parentRef.rotation) * (value - parentRef.position);
				localPositionValue = new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
		public Transform root { get { return parentRef == null ? this : parentRef.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentRef) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentRef != null) parentRef.children.Remove(this);
			else Host.RemoveRoot(gameObject);
			parentRef = p;
			if (p != null) p.children.Add(this);
			else Host.AddRoot(gameObject);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool isActive = gameObject.activeInHierarchy;
			if (!wasActive && isActive) gameObject.ActivateTree();
			else if (wasActive && !isActive) gameObject.DisableTree();
		}

		public void SetAsFirstSibling()
		{
			// A root object keeps its place in this stub, while Unity moves it first among the
			// scene's root objects.
			if (parentRef == null) return;
			parentRef.children.Remove(this);
			parentRef.children.Insert(0, this);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulers) { localRotationValue = localRotationValue * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude < 1e-6f) return;
			d = d / d.magnitude;
			float yaw = (float)(System.Math.Atan2(d.x, d.z) * 180.0 / System.Math.PI);
			float pitch = (float)(-System.Math.Asin(System.Math.Max(-1f, System.Math.Min(1f, d.y))) * 180.0 / System.Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0f);
		}
	}

	// Every object's transform is a RectTransform here, so UI code finds one where Unity would give it.
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			// This is only the x and y of localPosition, since there are no anchors or pivot here;
			// in Unity anchoredPosition is measured from the anchor reference point.
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }
	}
}
