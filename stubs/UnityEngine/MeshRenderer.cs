// Stands in for Unity's MeshRenderer (the real player is not rebuilt): the renderer of a MeshFilter's mesh.
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
