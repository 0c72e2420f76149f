// Stand-in for UnityEngine.Time (Unity 5.x), advanced by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Step(float dt)
		{
			unscaledDeltaTime = dt;
			// Unlike Unity's real clock, this grows only by each step's dt.
			realtimeSinceStartup += dt;
			deltaTime = dt * scale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			scale = 1f;
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
		}
	}
}
