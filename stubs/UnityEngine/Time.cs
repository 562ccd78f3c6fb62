// Stands in for Unity's Time (the real player is not rebuilt): frames of 1/60 s, counted by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		const double Step = 1.0 / 60;
		static double scaled, unscaled;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get { return (float)Step * timeScale; } }
		public static float time { get { return (float)scaled; } }
		public static float unscaledTime { get { return (float)unscaled; } }
		public static int frameCount { get; private set; }

		internal static void Reset()
		{
			scaled = unscaled = 0;
			frameCount = 0;
			timeScale = 1f;
		}

		internal static void Advance()
		{
			scaled += deltaTime;
			unscaled += Step;
			frameCount++;
		}
	}
}
