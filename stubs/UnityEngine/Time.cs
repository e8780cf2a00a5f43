// Stand-in for UnityEngine.Time (Unity can't run here): game time advanced by the Host's frames, not the wall clock.
namespace UnityEngine
{
	public static class Time
	{
		static float timeScaleValue = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale
		{
			get { return timeScaleValue; }
			set { timeScaleValue = value < 0 ? 0 : value; }
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScaleValue;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0f; frameCount = 0; timeScaleValue = 1f; }
	}
}
