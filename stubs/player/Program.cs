// The host's part: stands in for Unity's player executable. Boots the scene named on the command line
// (default zeroscene) and runs the commands read from standard input, one a line, until the end of the input,
// `quit` or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

const string Usage = "usage: frames N | seconds S | key NAME | hold NAME | release NAME | type TEXT | click X Y | "
	+ "touch X Y [X Y ...] | press TEXT | gui | scene | send TYPE METHOD | quit";

Engine.Boot( args.Length > 0 ? args[ 0 ] : "zeroscene" );
string line;
while( !Engine.QuitRequested && ( line = Console.ReadLine() ) != null && line.Trim() != "quit" )
{
	try
	{
		Run( line.Trim() );
	}
	catch( Exception e ) when( e is FormatException || e is IndexOutOfRangeException || e is ArgumentException )
	{
		Console.WriteLine( Usage );
	}
}
return 0;

static float F( string s )
{
	return float.Parse( s, CultureInfo.InvariantCulture );
}

static void Run( string line )
{
	string[] w = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
	string rest = w.Length > 1 ? line.Substring( w[ 0 ].Length + 1 ) : "";
	switch( w.FirstOrDefault() )
	{
	case null:
		break;
	case "frames":
		Engine.Frames( int.Parse( w[ 1 ] ) );
		break;
	case "seconds":
		Engine.Seconds( F( w[ 1 ] ) );
		break;
	case "key":
		Engine.Key( Enum.Parse<KeyCode>( w[ 1 ] ) );
		break;
	case "hold":
		Engine.Hold( Enum.Parse<KeyCode>( w[ 1 ] ) );
		break;
	case "release":
		Engine.Release( Enum.Parse<KeyCode>( w[ 1 ] ) );
		break;
	case "type":
		Engine.Type( rest );
		break;
	case "click":
		Engine.Click( F( w[ 1 ] ), F( w[ 2 ] ) );
		break;
	case "touch":
		Engine.Touch( Enumerable.Range( 0, w.Length / 2 ).Select( i => new Vector2( F( w[ 1 + i * 2 ] ), F( w[ 2 + i * 2 ] ) ) ).ToArray() );
		break;
	case "press":
		if( !Engine.Press( rest ) )
			Console.WriteLine( "press: nothing shows '" + rest + "'" );
		break;
	case "gui":
		foreach( var call in Engine.LastGui )
			Console.WriteLine( call );
		foreach( string text in Engine.UITexts() )
			Console.WriteLine( "Text: " + text );
		break;
	case "scene":
		Console.WriteLine( Engine.ActiveScene );
		break;
	case "send":
		var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault( c => c.GetType().Name == w[ 1 ] );
		var method = target?.GetType().GetMethod( w[ 2 ], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null );
		if( method == null )
		{
			Console.WriteLine( "send: no live " + w[ 1 ] + " with " + w[ 2 ] + "()" );
			break;
		}
		try
		{
			method.Invoke( target, null );
		}
		catch( TargetInvocationException e )
		{
			Debug.LogException( e.InnerException );
		}
		break;
	default:
		Console.WriteLine( Usage );
		break;
	}
}
