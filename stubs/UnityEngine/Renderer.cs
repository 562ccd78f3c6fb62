// Stands in for Unity's Renderer (the real player is not rebuilt): state only, nothing is drawn. material is this
// renderer's own copy of sharedMaterial, made on first use.
namespace UnityEngine
{
	public class Renderer : Component
	{
		bool own;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }

		public Material material
		{
			get
			{
				if( !own && sharedMaterial != null )
				{
					sharedMaterial = new Material( sharedMaterial ) { name = sharedMaterial.name + " (Instance)" };
					own = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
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
