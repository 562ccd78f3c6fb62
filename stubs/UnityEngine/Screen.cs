// Stands in for Unity's Screen (the real player is not rebuilt): the size is Engine.ScreenWidth x ScreenHeight.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return Engine.ScreenWidth; } }
		public static int height { get { return Engine.ScreenHeight; } }
		public static float dpi { get { return 96f; } }
	}
}
