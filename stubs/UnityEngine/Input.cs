// Stands in for Unity's Input (the real player is not rebuilt): what Engine's Key/Hold/Release/Type/Click/Touch
// put down, turned into this frame's states at the start of each frame. Mouse buttons are KeyCode.Mouse0...;
// mousePosition is in screen pixels from the bottom left. On a touch platform (Android, IPhonePlayer) mouse
// button 0 is also finger 0.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> holds = new HashSet<KeyCode>(), taps = new HashSet<KeyCode>();
		static readonly Queue<char> typed = new Queue<char>();
		static Vector2[] fingers, lastFingers;

		public static string inputString { get; private set; } = "";
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[ 0 ];

		public static bool GetKey( KeyCode key ) { return held.Contains( key ); }
		public static bool GetKeyDown( KeyCode key ) { return down.Contains( key ); }
		public static bool GetKeyUp( KeyCode key ) { return up.Contains( key ); }
		public static bool GetMouseButton( int button ) { return GetKey( KeyCode.Mouse0 + button ); }
		public static bool GetMouseButtonDown( int button ) { return GetKeyDown( KeyCode.Mouse0 + button ); }
		public static bool GetMouseButtonUp( int button ) { return GetKeyUp( KeyCode.Mouse0 + button ); }

		internal static void Tap( KeyCode key ) { taps.Add( key ); }
		internal static void Hold( KeyCode key ) { holds.Add( key ); }
		internal static void Release( KeyCode key ) { holds.Remove( key ); }

		internal static void Type( string text )
		{
			foreach( char c in text )
				typed.Enqueue( c );
		}

		internal static void Click( Vector2 guiPoint )
		{
			mousePosition = new Vector3( guiPoint.x, Screen.height - guiPoint.y );
			taps.Add( KeyCode.Mouse0 );
		}

		internal static void Touch( Vector2[] guiPoints )
		{
			fingers = guiPoints.Select( p => new Vector2( p.x, Screen.height - p.y ) ).ToArray();
		}

		internal static void Reset()
		{
			held.Clear();
			down.Clear();
			up.Clear();
			holds.Clear();
			taps.Clear();
			typed.Clear();
			fingers = lastFingers = null;
			inputString = "";
			mousePosition = Vector3.zero;
			touches = new Touch[ 0 ];
		}

		internal static void BeginFrame()
		{
			var now = new HashSet<KeyCode>( holds );
			now.UnionWith( taps );
			down = new HashSet<KeyCode>( now.Except( held ).Union( taps ) );	// a tap is a new press even straight after one
			taps.Clear();
			up = new HashSet<KeyCode>( held.Except( now ) );
			held = now;
			inputString = typed.Count > 0 ? typed.Dequeue().ToString() : "";

			var list = new List<Touch>();
			if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
			{
				TouchPhase? mouse = GetMouseButtonDown( 0 ) ? TouchPhase.Began : GetMouseButton( 0 ) ? TouchPhase.Stationary
					: GetMouseButtonUp( 0 ) ? TouchPhase.Ended : (TouchPhase?)null;
				if( mouse != null )
					list.Add( new Touch { fingerId = 0, position = mousePosition, phase = mouse.Value } );
			}
			for( int i = 0; lastFingers != null && i < lastFingers.Length; i++ )
				list.Add( new Touch { fingerId = i, position = lastFingers[ i ], phase = TouchPhase.Ended } );
			for( int i = 0; fingers != null && i < fingers.Length; i++ )
				list.Add( new Touch { fingerId = i, position = fingers[ i ], phase = TouchPhase.Began } );
			lastFingers = fingers;
			fingers = null;
			touches = list.ToArray();
		}
	}
}
