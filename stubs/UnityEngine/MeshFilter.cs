// Stands in for Unity's MeshFilter (the real player is not rebuilt): mesh is this filter's own copy, made on first
// use (a new empty mesh when there is none); sharedMesh is the one it was given.
namespace UnityEngine
{
	public sealed class MeshFilter : Component
	{
		bool own;

		public Mesh sharedMesh { get; set; }

		public Mesh mesh
		{
			get
			{
				if( !own )
				{
					sharedMesh = sharedMesh == null ? new Mesh() : sharedMesh.Copy();
					own = true;
				}
				return sharedMesh;
			}
			set
			{
				sharedMesh = value;
				own = true;
			}
		}

		internal override void CopyFrom( Component source )
		{
			base.CopyFrom( source );
			own = false;
		}
	}
}
