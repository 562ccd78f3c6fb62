using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Boots a scene through the stand-in's frame loop as the player does, each test on fresh PlayerPrefs and
// with the program's own static state back where a new start leaves it.
static class Harness
{
	public static void Boot( string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer,
		int width = 1280, int height = 720, string wwwBase = null )
	{
		Engine.Output = s => { };
		Engine.Boot( "none" );		// the last test's world goes first: its OnDestroy reads the state reset below
		Engine.Platform = platform;
		Engine.ScreenWidth = width;
		Engine.ScreenHeight = height;
		Engine.WwwBase = wwwBase ?? "http://127.0.0.1:9";		// nothing listens there: the maker's servers are away
		Engine.AudioOutPath = null;
		Engine.PlayerPrefsPath = Path.Combine( Path.GetTempPath(), "km2d-test-" + Guid.NewGuid().ToString( "N" ) + ".txt" );
		STATE.DebugModeEnabled = false;
		STATE.running = false;
		STATE.playing = false;
		STATE.hardkeys = 0;
		test1.temporarilyDeactivateTouches = 0f;
		ConfigurationReader.CheckAndResetUpdated();
		AttractMode.Terminate();
		AUDIO.sources = null;
		SETTINGS.DetailsType = DetailsType.ATTRACT;
		ProductConfiguration.DisplayErrorMessages = false;
		ProductConfiguration.SetEnableAndUnlockAllApps( false );
		const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
		typeof( SETTINGS ).GetField( "_MainmenuCursorPosition", Static ).SetValue( null, -1 );
		typeof( AppEventHelper ).GetField( "launched", Static ).SetValue( null, false );
		typeof( AppEventHelper ).GetField( "GameCountReported", Static ).SetValue( null, 0 );
		typeof( GlobalHighScoreTable ).GetField( "_Bests", Static ).SetValue( null, null );
		Engine.Boot( scene );
	}

	// The last frame's GUI calls and UI texts, one a line.
	public static string Gui()
	{
		return string.Join( "\n", Engine.LastGui.Select( c => c.ToString() ).Concat( Engine.UITexts() ) );
	}

	public static string Log()
	{
		return string.Join( "\n", Engine.Log );
	}

	// Presses the button (else label) showing text and runs a few frames.
	public static void Press( string text, int frames = 4 )
	{
		if( !Engine.Press( text ) )
			throw new InvalidOperationException( "Nothing shows '" + text + "':\n" + Gui() );
		Engine.Frames( frames );
	}

	public static void Key( KeyCode k, int frames = 4 )
	{
		Engine.Key( k );
		Engine.Frames( frames );
	}
}
