// Stands in for Unity's PlayerPrefs (the real player is not rebuilt): kept in a plain text file at
// Engine.PlayerPrefsPath, one "type<TAB>key<TAB>value" a line, written on each Set and Save.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string path;		// the file Load read: what the world unloaded by a new Boot sets still goes there

		internal static void Load()
		{
			path = Engine.PlayerPrefsPath;
			prefs.Clear();
			if( !File.Exists( Engine.PlayerPrefsPath ) )
				return;
			foreach( string line in File.ReadAllLines( Engine.PlayerPrefsPath ) )
			{
				string[] p = line.Split( '\t' );
				if( p.Length != 3 )
					continue;
				string key = Unescape( p[ 1 ] ), v = Unescape( p[ 2 ] );
				if( p[ 0 ] == "i" )
					prefs[ key ] = int.Parse( v, CultureInfo.InvariantCulture );
				else if( p[ 0 ] == "f" )
					prefs[ key ] = float.Parse( v, CultureInfo.InvariantCulture );
				else
					prefs[ key ] = v;
			}
		}

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach( var kv in prefs )
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString( "R", CultureInfo.InvariantCulture ) : System.Convert.ToString( kv.Value, CultureInfo.InvariantCulture );
				sb.Append( type ).Append( '\t' ).Append( Escape( kv.Key ) ).Append( '\t' ).Append( Escape( v ) ).Append( '\n' );
			}
			File.WriteAllText( path ?? Engine.PlayerPrefsPath, sb.ToString() );
		}

		static string Escape( string s )
		{
			return s.Replace( "\\", "\\\\" ).Replace( "\t", "\\t" ).Replace( "\n", "\\n" ).Replace( "\r", "\\r" );
		}

		static string Unescape( string s )
		{
			var sb = new StringBuilder();
			for( int i = 0; i < s.Length; i++ )
			{
				char c = s[ i ];
				if( c == '\\' && i + 1 < s.Length )
				{
					c = s[ ++i ];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append( c );
			}
			return sb.ToString();
		}

		static void Set( string key, object value )
		{
			prefs[ key ] = value;
			Save();
		}

		static T Get<T>( string key, T defaultValue )
		{
			return prefs.TryGetValue( key, out object v ) && v is T t ? t : defaultValue;
		}

		public static int GetInt( string key, int defaultValue = 0 ) { return Get( key, defaultValue ); }
		public static float GetFloat( string key, float defaultValue = 0f ) { return Get( key, defaultValue ); }
		public static string GetString( string key, string defaultValue = "" ) { return Get( key, defaultValue ); }
		public static void SetInt( string key, int value ) { Set( key, value ); }
		public static void SetFloat( string key, float value ) { Set( key, value ); }
		public static void SetString( string key, string value ) { Set( key, value ); }

		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}
	}
}
