// Stands in for Unity's Rect (the real player is not rebuilt): x, y from the top left in GUI space,
// width, height, and the edges and centre derived from them.
using System;

namespace UnityEngine
{
	public struct Rect
	{
		float m_x, m_y, m_w, m_h;

		public Rect( float x, float y, float width, float height )
		{
			m_x = x;
			m_y = y;
			m_w = width;
			m_h = height;
		}

		public Rect( Rect source ) : this( source.x, source.y, source.width, source.height )
		{
		}

		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_w; } set { m_w = value; } }
		public float height { get { return m_h; } set { m_h = value; } }

		public Vector2 position { get { return new Vector2( m_x, m_y ); } set { m_x = value.x; m_y = value.y; } }
		public Vector2 center
		{
			get { return new Vector2( m_x + m_w / 2, m_y + m_h / 2 ); }
			set { m_x = value.x - m_w / 2; m_y = value.y - m_h / 2; }
		}

		public float xMin { get { return Math.Min( m_x, m_x + m_w ); } set { float xmax = xMax; m_x = value; m_w = xmax - m_x; } }
		public float yMin { get { return Math.Min( m_y, m_y + m_h ); } set { float ymax = yMax; m_y = value; m_h = ymax - m_y; } }
		public float xMax { get { return Math.Max( m_x, m_x + m_w ); } set { m_w = value - m_x; } }
		public float yMax { get { return Math.Max( m_y, m_y + m_h ); } set { m_h = value - m_y; } }

		public bool Contains( Vector2 point )
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public bool Contains( Vector3 point )
		{
			return Contains( (Vector2)point );
		}

		public static bool operator ==( Rect a, Rect b ) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=( Rect a, Rect b ) { return !( a == b ); }

		public override bool Equals( object other ) { return other is Rect r && this == r; }
		public override int GetHashCode() { return HashCode.Combine( m_x, m_y, m_w, m_h ); }
	}
}
