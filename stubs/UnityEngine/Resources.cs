// Stands in for Unity's Resources (the real player is not rebuilt): assets read from the files under
// AppContext.BaseDirectory/Resources (the build copies src/Assets/Resources there): .txt -> TextAsset,
// .png -> a white Texture2D of the PNG's size, .wav (16-bit PCM) -> AudioClip, .mat -> Material.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] extensions = { ".txt", ".png", ".wav", ".mat" };
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine( AppContext.BaseDirectory, "Resources" ); } }

		public static Object Load( string path )
		{
			return Load<Object>( path );
		}

		public static T Load<T>( string path ) where T : Object
		{
			foreach( string ext in extensions )
			{
				if( LoadFile( Path.Combine( Root, path + ext ) ) is T t )
					return t;
			}
			return null;
		}

		public static T[] LoadAll<T>( string path ) where T : Object
		{
			string dir = Path.Combine( Root, path );
			if( !Directory.Exists( dir ) )
				return new T[ 0 ];
			return Directory.GetFiles( dir, "*", SearchOption.AllDirectories ).OrderBy( f => f, StringComparer.Ordinal )
				.Select( LoadFile ).OfType<T>().ToArray();
		}

		static Object LoadFile( string file )
		{
			if( cache.TryGetValue( file, out Object o ) )
				return o;
			if( !File.Exists( file ) )
				return null;
			string name = Path.GetFileNameWithoutExtension( file );
			switch( Path.GetExtension( file ) )
			{
			case ".txt":
				o = new TextAsset( name, File.ReadAllText( file ) );
				break;
			case ".png":
				o = Png( File.ReadAllBytes( file ), name );
				break;
			case ".wav":
				o = Wav( File.ReadAllBytes( file ), name );
				break;
			case ".mat":
				o = new Material( Shader.Find( "Standard" ) ) { name = name };
				break;
			}
			return cache[ file ] = o;
		}

		// A white texture of the size in the PNG's header (IHDR); null when the bytes are no PNG.
		internal static Texture2D Png( byte[] b, string name )
		{
			if( b == null || b.Length < 24 || b[ 1 ] != 'P' || b[ 2 ] != 'N' || b[ 3 ] != 'G' )
				return null;
			int w = b[ 16 ] << 24 | b[ 17 ] << 16 | b[ 18 ] << 8 | b[ 19 ];
			int h = b[ 20 ] << 24 | b[ 21 ] << 16 | b[ 22 ] << 8 | b[ 23 ];
			var t = new Texture2D( w, h ) { name = name };
			t.SetPixels32( Enumerable.Repeat( new Color32( 255, 255, 255, 255 ), w * h ).ToArray() );
			t.Apply();
			return t;
		}

		// 16-bit PCM RIFF WAVE, mono or stereo.
		static AudioClip Wav( byte[] b, string name )
		{
			int channels = 1, rate = 44100;
			for( int p = 12; p + 8 <= b.Length; )
			{
				string id = Encoding.ASCII.GetString( b, p, 4 );
				int size = BitConverter.ToInt32( b, p + 4 );
				if( id == "fmt " )
				{
					channels = BitConverter.ToInt16( b, p + 10 );
					rate = BitConverter.ToInt32( b, p + 12 );
				}
				else if( id == "data" )
				{
					var data = new float[ Math.Min( size, b.Length - p - 8 ) / 2 ];
					for( int i = 0; i < data.Length; i++ )
						data[ i ] = BitConverter.ToInt16( b, p + 8 + i * 2 ) / 32768f;
					return new AudioClip( name, data, channels, rate );
				}
				p += 8 + size + ( size & 1 );
			}
			return null;
		}
	}
}
