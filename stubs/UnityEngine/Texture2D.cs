// Stands in for Unity's Texture2D (the real player is not rebuilt): the pixels, row 0 at the bottom, kept in a
// Color32[] (nothing is drawn, so Apply has nothing to upload).
using System;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D( int width, int height ) : this( width, height, TextureFormat.RGBA32, true )
		{
		}

		public Texture2D( int width, int height, TextureFormat textureFormat, bool mipChain )
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[ width * height ];
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])pixels.Clone();
		}

		public void SetPixels32( Color32[] colors )
		{
			if( colors.Length != pixels.Length )
				throw new ArgumentException( "Array size must be at least width*height" );
			colors.CopyTo( pixels, 0 );
		}

		public void Apply()
		{
		}
	}
}
