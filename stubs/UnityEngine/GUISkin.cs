// Stands in for Unity's GUISkin (the real player is not rebuilt): the default styles of the GUI controls.
namespace UnityEngine
{
	public sealed class GUISkin
	{
		public GUIStyle button { get; } = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter, normal = { textColor = new Color( 0.9f, 0.9f, 0.9f ) } };
	}
}
