// Stand-in for UnityEngine.Camera (Unity can't run here): no renderer; one plain mapping between the screen
// (pixels, origin at the bottom left) and the world (100 pixels a unit, centred on the camera).
using System.Collections.Generic;
using System.Linq;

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

		/// <summary>Where the object is on the screen, as the camera that shows it sees it: of the cameras whose
		/// cullingMask holds its layer (the main one first), the first that has it on the screen, else the first.</summary>
		internal static Vector3 ScreenOf(GameObject g)
		{
			Vector3 w = g.transform.position;
			Camera[] seeing = allCameras.Where(c => (c.cullingMask & 1 << g.layer) != 0).OrderBy(c => c != main).ToArray();
			Camera shows = seeing.FirstOrDefault(c => OnScreen(c.WorldToScreenPoint(w))) ?? seeing.FirstOrDefault();
			return shows != null ? shows.WorldToScreenPoint(w) : new Vector3(w.x * PixelsPerUnit + Screen.width / 2f, w.y * PixelsPerUnit + Screen.height / 2f, 0f);
		}
		static bool OnScreen(Vector3 p) { return p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height; }
	}
}
