// Stands in for Unity's GUIStyleState (the real player is not rebuilt): a GUIStyle's look in one state.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}
}
