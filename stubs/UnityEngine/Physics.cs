// Stand-in for UnityEngine.Physics and colliders (Unity can't run here): there is no renderer or physics world,
// so a raycast hits the active object with an enabled collider that the host says is under the pointer (a ray from a
// camera only if the object is on a layer in the camera's cullingMask, as a HUD camera misses the 3D scene).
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
	public class Rigidbody : Component { }

	public struct RaycastHit
	{
		internal Collider hitCollider;
		public Collider collider { get { return hitCollider; } }
		public Transform transform { get { return hitCollider?.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Pick(out hitInfo, ray.camera); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Pick(out hitInfo, ray.camera); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Pick(out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Pick(out hitInfo); }

		static bool Pick(out RaycastHit hitInfo, Camera from = null)
		{
			hitInfo = new RaycastHit();
			GameObject g = Host.Pointed;
			if (g == null || !g.activeInHierarchy) return false;
			if (from != null && (from.cullingMask & (1 << g.layer)) == 0) return false;
			Collider c = null;
			foreach (Component k in g.components) if (k is Collider kc && !k.destroyed && kc.enabled) { c = kc; break; }
			if (c == null) return false;
			hitInfo.hitCollider = c;
			return true;
		}
	}
}
