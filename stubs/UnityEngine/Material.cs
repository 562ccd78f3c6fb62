// Stands in for Unity's Material (the real player is not rebuilt): the settings a renderer would draw with.
namespace UnityEngine
{
	public class Material : Object
	{
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2( 1, 1 );

		public Material( Shader shader )
		{
			this.shader = shader;
		}

		public Material( Material source )
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
		}
	}
}
