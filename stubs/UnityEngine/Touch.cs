// Stands in for Unity's Touch (the real player is not rebuilt): one finger this frame, in screen pixels from the
// bottom left.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}
}
