// Stands in for Unity's GUIStyle (the real player is not rebuilt): how a control's text is laid out. Nothing is
// drawn, so CalcSize measures plainly: 0.6 x fontSize wide per character, 1.2 x fontSize high per line.
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle( GUIStyle other )
		{
			name = other.name;
			fontSize = other.fontSize;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			normal = new GUIStyleState { textColor = other.normal.textColor };
		}

		// A style named in Unity's skin; the stand-in's skin gives every name a plain style.
		public static implicit operator GUIStyle( string name )
		{
			return new GUIStyle { name = name };
		}

		public Vector2 CalcSize( GUIContent content )
		{
			float size = fontSize > 0 ? fontSize : 12;
			string[] lines = ( content.text ?? "" ).Split( '\n' );
			return new Vector2( 0.6f * size * lines.Max( l => l.Length ), 1.2f * size * lines.Length );
		}
	}
}
