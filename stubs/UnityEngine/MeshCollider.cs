// Stands in for Unity's MeshCollider (the real player is not rebuilt): Physics.Raycast takes its mesh to be a quad,
// 1x1 in the local XY plane (the only kind src makes).
namespace UnityEngine
{
	public class MeshCollider : Collider
	{
	}
}
