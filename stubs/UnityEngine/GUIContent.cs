// Stands in for Unity's GUIContent (the real player is not rebuilt): what a GUI control shows.
namespace UnityEngine
{
	public class GUIContent
	{
		public string text;

		public GUIContent( string text )
		{
			this.text = text;
		}
	}
}
