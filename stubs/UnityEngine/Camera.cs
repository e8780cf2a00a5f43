// Stand-in for UnityEngine.Camera (Unity can't run here): no renderer; one plain mapping between the screen
// (pixels, origin at the bottom left) and the world (100 pixels a unit, centred on the camera).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float PixelsPerUnit = 100f;
		public float fieldOfView = 60f;
		/// <summary>The layers this camera sees; its rays pass through objects on the other layers.</summary>
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject g in Host.AllObjects())
					if (g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)
					{
						if (g.name == "Main Camera") return c;
						first ??= c;
					}
				return first;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				var list = new List<Camera>();
				foreach (GameObject g in Host.AllObjects())
					if (g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) list.Add(c);
				return list.ToArray();
			}
		}

		Vector3 Origin { get { return transform != null ? transform.position : Vector3.zero; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 o = Origin;
			return new Vector3(o.x + (p.x - Screen.width / 2f) / PixelsPerUnit, o.y + (p.y - Screen.height / 2f) / PixelsPerUnit, p.z + o.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 o = Origin;
			return new Vector3((w.x - o.x) * PixelsPerUnit + Screen.width / 2f, (w.y - o.y) * PixelsPerUnit + Screen.height / 2f, w.z - o.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward) { camera = this }; }

		internal static Vector3 ScreenOf(Vector3 world)
		{
			Camera c = main;
			return c != null ? c.WorldToScreenPoint(world) : new Vector3(world.x * PixelsPerUnit + Screen.width / 2f, world.y * PixelsPerUnit + Screen.height / 2f, 0f);
		}
	}
}
