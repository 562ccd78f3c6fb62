// Stands in for Unity's Shader (the real player is not rebuilt): only a name, as nothing is drawn.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public static Shader Find( string name )
		{
			return new Shader { name = name };
		}
	}
}
