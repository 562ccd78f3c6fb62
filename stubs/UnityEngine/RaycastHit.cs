// Stands in for Unity's RaycastHit (the real player is not rebuilt): what Physics.Raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}
}
