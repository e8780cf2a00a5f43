// Stand-in for UnityEngine.Input (Unity can't run here): the host sets the pointer, its button and keys for the
// next frame; "down" and "up" hold for the one frame after the change.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only these keys exist here, unlike Unity's KeyCode, which has many more; the values shown
	/// match Unity's.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, B = 98, D = 100, F = 102, L = 108, Q = 113, S = 115, X = 120, Y = 121, Z = 122 }

	public static class Input
	{
		internal static Vector3 mousePositionValue;
		static bool held, pressQueued, releaseQueued, down, up;
		static readonly HashSet<KeyCode> keysDownQueued = new HashSet<KeyCode>(), keysUpQueued = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mousePositionValue; } }
		/// <summary>
		/// Only button 0 is simulated, so buttons 1 and 2 always read false here, unlike Unity,
		/// which reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void Press() { pressQueued = true; }
		internal static void Release() { releaseQueued = true; }
		internal static void PressKey(KeyCode k) { keysDownQueued.Add(k); }
		internal static void ReleaseKey(KeyCode k) { keysUpQueued.Add(k); }

		internal static void BeginFrame()
		{
			down = pressQueued && !held; if (pressQueued) held = true;
			up = releaseQueued && held; if (releaseQueued) held = false;
			pressQueued = releaseQueued = false;
			keysDown.UnionWith(keysDownQueued); keysUp.UnionWith(keysUpQueued);
			keysDownQueued.Clear(); keysUpQueued.Clear();
		}
		internal static void EndFrame() { down = up = false; keysDown.Clear(); keysUp.Clear(); }
		internal static void Reset()
		{
			mousePositionValue = Vector3.zero; held = pressQueued = releaseQueued = down = up = false;
			keysDownQueued.Clear(); keysUpQueued.Clear(); keysDown.Clear(); keysUp.Clear();
		}
	}
}
