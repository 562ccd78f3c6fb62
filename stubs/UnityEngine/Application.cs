// Stands in for Unity's Application (the real player is not rebuilt): the platform is Engine.Platform,
// OpenURL prints the address, Quit sets Engine.QuitRequested.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static bool isEditor { get { return false; } }
		public static string identifier { get { return "com.example.kurtmaster2d"; } }

		public static void OpenURL( string url )
		{
			Debug.Print( "OpenURL: " + url );
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}
}
