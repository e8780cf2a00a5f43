// Stand-in for UnityEngine.Debug (Unity can't run here): messages go to the Host's log (and the console when the
// player echoes it); lines are not drawn.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Host.Write("", message); }
		public static void LogWarning(object message) { Host.Write("Warning", message); }
		public static void LogError(object message) { Host.Write("Error", message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
