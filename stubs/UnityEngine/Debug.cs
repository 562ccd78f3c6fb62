// Stands in for Unity's Debug (the real player is not rebuilt): each message is one printed line (warnings and
// errors marked so), through Engine.Output and into Engine.Log.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log( object message ) { Print( Text( message ) ); }
		public static void LogWarning( object message ) { Print( "Warning: " + Text( message ) ); }
		public static void LogError( object message ) { Print( "Error: " + Text( message ) ); }

		// As Unity's console shows an exception: its type, message and the scripts' stack (not the reflection calling them).
		public static void LogException( Exception exception )
		{
			Print( string.Join( "\n", exception.ToString().Split( '\n' ).Where( l => !l.Contains( " System.Reflection." ) && !l.Contains( "InvokeStub_" ) ) ) );
		}

		static string Text( object message )
		{
			return message == null ? "Null" : message.ToString();
		}

		internal static void Print( string line )
		{
			Engine.Log.Add( line );
			Engine.Output?.Invoke( line );
		}
	}
}
