// Stands in for Unity's ScreenCapture (the real player is not rebuilt): nothing is drawn, so there is no picture to
// save; the request is printed as a warning.
namespace UnityEngine
{
	public static class ScreenCapture
	{
		public static void CaptureScreenshot( string filename )
		{
			Debug.LogWarning( "ScreenCapture: nothing is drawn here; " + filename + " not written" );
		}
	}
}
