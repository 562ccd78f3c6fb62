using UnityEngine;

// Turns its quad's texture upside down by flipping the mesh UVs.
public class PlaneInvertedUVs : MonoBehaviour
{
	void Awake()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector2[] uv = mesh.uv;
		for( int i = 0; i < uv.Length; i++ )
		{
			uv[ i ].y = 1.0f - uv[ i ].y;
		}
		mesh.uv = uv;
	}
}
