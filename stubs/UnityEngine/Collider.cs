// Stands in for Unity's Collider (the real player is not rebuilt): what Physics.Raycast can hit.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
}
