// Stands in for Unity's Mesh (the real player is not rebuilt): the arrays, copied in and out as Unity does.
// Nothing is lit, so there are no normals to keep.
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[ 0 ];
		int[] m_triangles = new int[ 0 ];
		Vector2[] m_uv = new Vector2[ 0 ];
		Color[] m_colors = new Color[ 0 ];

		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
		public int[] triangles { get { return (int[])m_triangles.Clone(); } set { m_triangles = (int[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = (Vector2[])value.Clone(); } }
		public Color[] colors { get { return (Color[])m_colors.Clone(); } set { m_colors = (Color[])value.Clone(); } }

		public void RecalculateNormals()
		{
		}

		internal Mesh Copy()
		{
			return new Mesh { name = name + " Instance", m_vertices = m_vertices, m_triangles = m_triangles, m_uv = m_uv, m_colors = m_colors };
		}

		// Unity's built-in Quad.
		internal static Mesh Quad()
		{
			return new Mesh
			{
				name = "Quad",
				m_vertices = new[] { new Vector3( -0.5f, -0.5f ), new Vector3( 0.5f, 0.5f ), new Vector3( 0.5f, -0.5f ), new Vector3( -0.5f, 0.5f ) },
				m_uv = new[] { new Vector2( 0, 0 ), new Vector2( 1, 1 ), new Vector2( 1, 0 ), new Vector2( 0, 1 ) },
				m_triangles = new[] { 0, 1, 2, 1, 0, 3 }
			};
		}
	}
}
