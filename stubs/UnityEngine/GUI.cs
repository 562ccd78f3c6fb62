// Stands in for Unity's immediate-mode GUI (the real player is not rebuilt): nothing is drawn; each call of the
// frame's OnGUI passes is recorded (Engine.LastGui) with its on-screen rect: after the scroll views' offsets, cut
// to them, then through GUI.matrix. In the frame mouse button 0 goes down, the first Button under it returns true.
// Each script's OnGUI starts with Unity's defaults: white, depth 0, the identity matrix.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static List<GuiCall> calls = new List<GuiCall>();
		static readonly Stack<(Vector2 offset, Rect clip)> views = new Stack<(Vector2, Rect)>();
		static Vector2? click;
		internal static IReadOnlyList<GuiCall> last = new GuiCall[ 0 ];

		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static GUISkin skin { get; } = new GUISkin();

		internal static void BeginFrame()
		{
			calls = new List<GuiCall>();
			click = null;
			if( Input.GetMouseButtonDown( 0 ) )
				click = new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y );
		}

		internal static void BeginOnGUI()
		{
			color = Color.white;
			depth = 0;
			matrix = Matrix4x4.identity;
			views.Clear();
		}

		internal static void EndFrame()
		{
			last = calls;
		}

		internal static void Reset()
		{
			calls = new List<GuiCall>();
			last = new GuiCall[ 0 ];
		}

		public static void Label( Rect position, string text, GUIStyle style ) { Record( "Label", position, text, null ); }
		public static void Label( Rect position, GUIContent content, GUIStyle style ) { Record( "Label", position, content.text, null ); }
		public static bool Button( Rect position, string text, GUIStyle style ) { return Record( "Button", position, text, null ); }
		public static bool Button( Rect position, Texture image ) { return Record( "Button", position, null, image ); }
		public static void DrawTexture( Rect position, Texture image ) { Record( "Texture", position, null, image ); }
		public static void DrawTextureWithTexCoords( Rect position, Texture image, Rect texCoords ) { Record( "Texture", position, null, image ); }

		// The scroll position is kept within the view, as Unity's.
		public static Vector2 BeginScrollView( Rect position, Vector2 scrollPosition, Rect viewRect )
		{
			scrollPosition.x = Mathf.Max( 0, Mathf.Min( scrollPosition.x, viewRect.width - position.width ) );
			scrollPosition.y = Mathf.Max( 0, Mathf.Min( scrollPosition.y, viewRect.height - position.height ) );
			Vector2 origin = Offset;
			Rect clip = new Rect( position.x + origin.x, position.y + origin.y, position.width, position.height );
			if( views.Count > 0 )
				clip = Cut( clip, views.Peek().clip );
			views.Push( ( origin + position.position - scrollPosition - viewRect.position, clip ) );
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			if( views.Count > 0 )
				views.Pop();
		}

		static Vector2 Offset { get { return views.Count > 0 ? views.Peek().offset : Vector2.zero; } }

		// A point in the current scroll view, in the space GUI.matrix applies to.
		internal static Vector2 Unclip( Vector2 p )
		{
			return p + Offset;
		}

		static bool Record( string kind, Rect r, string text, Texture image )
		{
			r.position = Unclip( r.position );
			if( views.Count > 0 )
			{
				r = Cut( r, views.Peek().clip );
				if( r.width <= 0 || r.height <= 0 )
					return false;
			}
			Rect screen = OnScreen( r );
			calls.Add( new GuiCall( kind, screen, text, image?.name ) );
			if( kind != "Button" || click == null || !screen.Contains( click.Value ) )
				return false;
			click = null;
			return true;
		}

		static Rect Cut( Rect a, Rect b )
		{
			float x = Mathf.Max( a.xMin, b.xMin ), y = Mathf.Max( a.yMin, b.yMin );
			return new Rect( x, y, Mathf.Max( 0, Mathf.Min( a.xMax, b.xMax ) - x ), Mathf.Max( 0, Mathf.Min( a.yMax, b.yMax ) - y ) );
		}

		// The bounds of the rect's corners through GUI.matrix.
		static Rect OnScreen( Rect r )
		{
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			foreach( Vector2 corner in new[] { r.position, new Vector2( r.xMax, r.y ), new Vector2( r.x, r.yMax ), new Vector2( r.xMax, r.yMax ) } )
			{
				Vector3 p = matrix.MultiplyPoint3x4( corner );
				x0 = Mathf.Min( x0, p.x );
				y0 = Mathf.Min( y0, p.y );
				x1 = Mathf.Max( x1, p.x );
				y1 = Mathf.Max( y1, p.y );
			}
			return new Rect( x0, y0, x1 - x0, y1 - y0 );
		}
	}
}
