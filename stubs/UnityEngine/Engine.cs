// Part of the stand-in for Unity's player (not a Unity type): the host's side, shared by stubs/player and tests.
// Boot a scene, run frames of 1/60 s, put input down, read what the GUI showed and what was printed.
// Settings default from the environment (UNITY_SCREEN=WxH, UNITY_PLATFORM, UNITY_PLAYERPREFS, UNITY_WWW_BASE,
// UNITY_AUDIO_OUT) at first use; tests may set them before Boot.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		static int[] screen;
		static RuntimePlatform? platform;
		static string prefsPath;

		static string Env( string name )
		{
			string s = Environment.GetEnvironmentVariable( name );
			return string.IsNullOrEmpty( s ) ? null : s;
		}

		static int[] ScreenSize { get { return screen ??= Array.ConvertAll( ( Env( "UNITY_SCREEN" ) ?? "1280x720" ).Split( 'x' ), int.Parse ); } }

		public static int ScreenWidth { get { return ScreenSize[ 0 ]; } set { ScreenSize[ 0 ] = value; } }
		public static int ScreenHeight { get { return ScreenSize[ 1 ]; } set { ScreenSize[ 1 ] = value; } }

		public static RuntimePlatform Platform
		{
			get { return platform ??= Enum.Parse<RuntimePlatform>( Env( "UNITY_PLATFORM" ) ?? "LinuxPlayer" ); }
			set { platform = value; }
		}

		public static string PlayerPrefsPath
		{
			get { return prefsPath ??= Env( "UNITY_PLAYERPREFS" ) ?? Path.Combine( Path.GetTempPath(), "kurtmaster2d-playerprefs.txt" ); }
			set { prefsPath = value; }
		}

		// null: WWW goes to the URL's own host.
		public static string WwwBase { get; set; } = Env( "UNITY_WWW_BASE" );

		// null: the audio mix is not written.
		public static string AudioOutPath { get; set; } = Env( "UNITY_AUDIO_OUT" );

		public static List<string> Log { get; } = new List<string>();
		public static Action<string> Output { get; set; } = Console.WriteLine;
		public static bool QuitRequested { get; set; }
		public static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }
		public static IReadOnlyList<GuiCall> LastGui { get { return GUI.last; } }

		// Everything goes (DontDestroyOnLoad objects too), input, GUI and Time start over; then scene, one frame.
		public static void Boot( string scene )
		{
			PlayerLoop.Unload( true );
			Input.Reset();
			GUI.Reset();
			Time.Reset();
			SceneManager.Reset();
			Log.Clear();
			QuitRequested = false;
			PlayerPrefs.Load();
			AudioEngine.Reset();
			SceneManager.Load( scene );
			Frame();
		}

		public static void Frame()
		{
			PlayerLoop.Frame();
		}

		public static void Frames( int n )
		{
			for( int i = 0; i < n; i++ )
				Frame();
		}

		public static void Seconds( float s )
		{
			Frames( (int)Math.Round( s * 60 ) );
		}

		// Down for the next frame only.
		public static void Key( KeyCode k ) { Input.Tap( k ); }
		public static void Hold( KeyCode k ) { Input.Hold( k ); }
		public static void Release( KeyCode k ) { Input.Release( k ); }

		// One character of Input.inputString a frame, from the next frame on.
		public static void Type( string text ) { Input.Type( text ); }

		// Mouse button 0 down at this GUI point (top-left origin) for the next frame.
		public static void Click( float x, float y ) { Input.Click( new Vector2( x, y ) ); }

		// These fingers (GUI points) down together for the next frame, up the frame after.
		public static void Touch( params Vector2[] guiPoints ) { Input.Touch( guiPoints ); }

		// Clicks the middle of the last frame's button, else label, showing text (the whole text rather than a part).
		public static bool Press( string text )
		{
			GuiCall c = Showing( "Button", text ) ?? Showing( "Label", text );
			if( c != null )
				Click( c.Rect.center.x, c.Rect.center.y );
			return c != null;
		}

		static GuiCall Showing( string kind, string text )
		{
			GuiCall[] all = LastGui.Where( c => c.Kind == kind && c.Text != null && c.Text.Contains( text ) ).ToArray();
			return all.FirstOrDefault( c => c.Text.Trim() == text.Trim() ) ?? all.FirstOrDefault();
		}

		public static IEnumerable<string> UITexts()
		{
			return PlayerLoop.Components<Text>().Select( t => t.text ).ToArray();
		}
	}
}
