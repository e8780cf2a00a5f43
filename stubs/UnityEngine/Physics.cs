// Stand-in for UnityEngine.Physics and colliders (Unity can't run here): there is no renderer or physics world,
// so a raycast hits the active object with an enabled collider that the host says is under the pointer.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
	public class CapsuleCollider : Collider { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = Vector2.one;
	}
	public class Rigidbody : Component { }

	public struct RaycastHit
	{
		internal Collider hitCollider;
		public Collider collider { get { return hitCollider; } }
		public Transform transform { get { return hitCollider?.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Pick(out hitInfo); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Pick(out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Pick(out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Pick(out hitInfo); }

		static bool Pick(out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			GameObject g = Host.Pointed;
			if (g == null || !g.activeInHierarchy) return false;
			Collider c = null;
			foreach (Component k in g.components) if (k is Collider kc && !k.destroyed && kc.enabled) { c = kc; break; }
			if (c == null) return false;
			hitInfo.hitCollider = c;
			return true;
		}
	}

	// 2D triggers: each frame after FixedUpdate, two active box colliders that start to overlap (boxes at their
	// objects' positions, sized by their scale) get OnTriggerEnter2D on each side's scripts, as Unity sends it.
	internal static class Triggers2D
	{
		static readonly System.Collections.Generic.HashSet<(BoxCollider2D, BoxCollider2D)> touching = new System.Collections.Generic.HashSet<(BoxCollider2D, BoxCollider2D)>();

		internal static void Reset() { touching.Clear(); }

		internal static void Step()
		{
			var all = new System.Collections.Generic.List<BoxCollider2D>();
			foreach (GameObject g in Host.AllObjects())
				if (g.activeInHierarchy && g.GetComponent<BoxCollider2D>() is BoxCollider2D c && c.enabled && !c.destroyed) all.Add(c);
			var now = new System.Collections.Generic.HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach (var (a, b) in now)
				if (!touching.Contains((a, b)))
				{
					Send(a, b);
					Send(b, a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			float dx = System.Math.Abs(pa.x + a.offset.x - pb.x - b.offset.x), dy = System.Math.Abs(pa.y + a.offset.y - pb.y - b.offset.y);
			return dx * 2 < a.size.x * System.Math.Abs(sa.x) + b.size.x * System.Math.Abs(sb.x)
				&& dy * 2 < a.size.y * System.Math.Abs(sa.y) + b.size.y * System.Math.Abs(sb.y);
		}

		static void Send(BoxCollider2D to, BoxCollider2D other)
		{
			if (to.gameObject == null || to.gameObject.destroyed || !to.gameObject.activeInHierarchy) return;
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) mb.CallMessage("OnTriggerEnter2D", other, true);
		}
	}
}
